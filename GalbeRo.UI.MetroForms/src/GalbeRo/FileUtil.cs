using System.Globalization;
using System.IO;

namespace GalbeRo
{
    /// <summary>
    /// File names and sizes as the screens show them.
    /// </summary>
    public static class FileUtil
    {
        public static string GetFileNameNoSuffix(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// A byte count in the largest unit that keeps it at 1 or more, e.g. "1.50 MB".
        /// </summary>
        public static string GetSizeString(double bytes)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            int unit = 0;
            while (bytes >= 1024 && unit < units.Length - 1)
            {
                bytes /= 1024;
                unit++;
            }
            return bytes.ToString("0.##", CultureInfo.InvariantCulture) + " " + units[unit];
        }
    }
}
