using System;
using System.Configuration;

namespace GalbeRo.CommonUtil
{
    /// <summary>
    /// Reads the server's switches from the appSettings of its .config file.
    /// </summary>
    public static class ConfigurationWrapper
    {
        /// <summary>
        /// The value of an appSettings key, or null when the key is absent.
        /// </summary>
        public static string AppSettingValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }

    public static class StringExtensions
    {
        /// <summary>
        /// "true" (any case, surrounding blanks ignored) or "1" is true; null and anything else is
        /// false, so an absent setting reads as off.
        /// </summary>
        public static bool ToBool(this string value)
        {
            if (value == null)
            {
                return false;
            }
            string text = value.Trim();
            return text.Equals("true", StringComparison.OrdinalIgnoreCase) || text == "1";
        }
    }
}
