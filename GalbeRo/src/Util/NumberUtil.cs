/*
 * Checks whether a string consists only of digits, with no sign, spaces or decimal point.
 */
using System.Text.RegularExpressions;

namespace GalbeRo.Util
{
    public static class NumberUtil
    {
        /// <summary>
        /// \d also matches non-ASCII Unicode digits, and $ also matches before a final newline; a
        /// null value makes IsMatch throw.
        /// </summary>
        public static readonly Regex INT_REG = new Regex(@"^\d+$");

        public static bool IsInt(string value)
        {
            return INT_REG.IsMatch(value);
        }
    }
}
