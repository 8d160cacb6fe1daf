using System;
using System.IO;
using System.Net;
using System.Text;
using GalbeRo.MapProviders;

namespace GalbeRo.Business.Util
{
    /// <summary>
    /// 版本检查：向官网的版本服务询问最新版本号及其更新内容
    /// </summary>
    public static class VersionUtil
    {
        /// <summary>
        /// The latest version number, as plain text (e.g. "4.9").
        /// </summary>
        private const string VersionUrl = "http://www.mapdownloader.example/version.txt";

        /// <summary>
        /// What the latest version brings, as plain text, one change a line.
        /// </summary>
        private const string UpdateContentUrl = "http://www.mapdownloader.example/update.txt";

        /// <summary>
        /// 获取服务器上的最新版本号
        /// </summary>
        /// <returns>版本号，两端空白已去掉</returns>
        /// <exception cref="WebException">版本服务不可达时</exception>
        public static string CheckVersion()
        {
            return GetText(VersionUrl).Trim();
        }

        /// <summary>
        /// 获取最新版本的更新内容
        /// </summary>
        /// <exception cref="WebException">版本服务不可达时</exception>
        public static string GetUpdateContent()
        {
            return GetText(UpdateContentUrl);
        }

        /// <summary>
        /// Reads a text answer (UTF-8) through the program's proxy setting, with the map sources'
        /// timeout.
        /// </summary>
        private static string GetText(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            if (GalbeRoProvider.WebProxy != null)
            {
                request.Proxy = GalbeRoProvider.WebProxy;
            }
            if (GalbeRoProvider.TimeoutMs > 0)
            {
                request.Timeout = GalbeRoProvider.TimeoutMs;
                request.ReadWriteTimeout = GalbeRoProvider.TimeoutMs;
            }
            if (!string.IsNullOrEmpty(GalbeRoProvider.UserAgent))
            {
                request.UserAgent = GalbeRoProvider.UserAgent;
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
