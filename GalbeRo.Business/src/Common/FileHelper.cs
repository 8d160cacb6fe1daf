using System.IO;

namespace GalbeRo.Business.Common
{
    public static class FileHelper
    {
        /// <summary>
        /// Whether a file of that path exists.
        /// </summary>
        public static bool IsExist(string path)
        {
            return File.Exists(path);
        }
    }
}
