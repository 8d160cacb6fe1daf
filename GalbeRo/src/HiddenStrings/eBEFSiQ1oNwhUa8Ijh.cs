// Stand-in for the program's hidden-string start-up call of this name, made by the static
// constructors of some regional Tianditu sources before they read their addresses. It decodes
// nothing and does nothing.
namespace eBEFSiQ1oNwhUa8Ijh
{
    public static class eEUDWpgeHRwFyCfRQD
    {
        /// <summary>
        /// Start-up of the hidden strings: nothing to do here.
        /// </summary>
        public static void YiJSx1CzT7Q9Q()
        {
        }
    }
}
