using System;
using System.Text.RegularExpressions;

namespace GalbeRo.Business.Util
{
    public static class NumberUtil
    {
        /// <summary>
        /// Digits only, with no sign. The pattern also matches an empty string, so blank or
        /// all-space input counts as an int.
        /// </summary>
        public static readonly Regex INT_REG = new Regex("^[0-9]*$");
        public static bool IsInt(string value)
        {
            // Throws on a null value, because Trim is called before matching.
            return INT_REG.IsMatch(value.Trim());
        }
    }
}
