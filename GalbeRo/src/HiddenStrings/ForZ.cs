// Stand-in for the program's hidden strings of this name (the settings keys and statements of
// ApplicationConfig). It decodes nothing: the string member returns its argument as text, the
// other its type's default, so the settings database is never opened.
namespace GalbeRo
{
    using System.Globalization;

    internal static class ForZ
    {
        /// <summary>
        /// A hidden string: returns the number itself, as text.
        /// </summary>
        internal static object eFrc1fvW5c(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Opens the hidden settings database: returns the default, null.
        /// </summary>
        internal static object QlDkmjvXHA(string text)
        {
            return null;
        }
    }
}
