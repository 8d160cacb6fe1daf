// Stand-in for the program's hidden strings of this name (texts and names in the UI's forms). It
// decodes nothing: each string comes back as its number, as text.
namespace tN6Zi5XF3XZoicCQnj
{
    using System.Globalization;

    public static class yr3N6As04UGFJZROHK
    {
        public static string ayrX3N6A0(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
