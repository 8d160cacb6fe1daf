using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GalbeRo.Internals
{
    /// <summary>
    /// Answers of web services (IP location, geocoding) kept as text files in the map manager's
    /// CacheLocation: one folder a CacheType, a file named after the MD5 of the address.
    /// </summary>
    public class Cache
    {
        /// <summary>
        /// The answer kept for url, or null when there is none or it was kept longer ago than
        /// stayInCache.
        /// </summary>
        public string GetContent(string url, CacheType type, TimeSpan stayInCache)
        {
            string file = FileOf(url, type);
            if (!File.Exists(file) || DateTime.Now - File.GetLastWriteTime(file) > stayInCache)
            {
                return null;
            }
            return File.ReadAllText(file, Encoding.UTF8);
        }

        /// <summary>
        /// Keeps content as the answer for url, replacing the one kept before.
        /// </summary>
        public void SaveContent(string url, CacheType type, string content)
        {
            string file = FileOf(url, type);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, content, Encoding.UTF8);
        }

        static string FileOf(string url, CacheType type)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(url));
                string name = BitConverter.ToString(hash).Replace("-", string.Empty);
                return Path.Combine(Singleton<AZMaps>.Instance.CacheLocation + type, name + ".txt");
            }
        }
    }
}
