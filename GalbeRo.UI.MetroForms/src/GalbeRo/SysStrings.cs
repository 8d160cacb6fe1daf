// Stand-in for the program's hidden strings of this name (texts and names in the UI's forms). It
// decodes nothing: each string comes back as its number, as text.
namespace GalbeRo.SysMessage
{
    using System.Globalization;

    public static class SysStrings
    {
        /// <summary>
        /// A hidden string: returns the number itself, as text.
        /// </summary>
        public static string GetString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
