// Stand-in for the program's decoder of its hidden passwords. It decodes nothing: the encoded
// text comes back as it is.
namespace GalbeRo
{
    public static class SecurityUtility
    {
        public static string DecodeString(string encoded, string key)
        {
            return encoded;
        }
    }
}
