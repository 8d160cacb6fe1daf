// Stand-in for the program's hidden strings of this name (tile addresses of the regional Tianditu
// sources, and the switches beside them). It decodes nothing: the string member returns its
// argument as text, the other its type's default, so a source whose address rests on it gets no
// tile.
namespace ef1Bjw6JxXAGX04dxe
{
    using System.Globalization;

    public static class eYgJk0MPml23SOq7Fh
    {
        /// <summary>
        /// A hidden string: returns the number itself, as text.
        /// </summary>
        public static string eyj01t0av(int n)
        {
            return n.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A hidden switch: returns the default, false.
        /// </summary>
        public static bool eiHO8S4Gj(int n)
        {
            return false;
        }
    }
}
