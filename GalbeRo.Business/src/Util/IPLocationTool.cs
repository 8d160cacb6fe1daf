/*
 * Finds the machine's public IP address by reading it from a web page, then asks an IP location
 * service where that address is. The raw JSON reply is cached for thirty days. An address text and
 * a BD09 point are taken from the reply, and the point is converted to WGS84. A missing IP, an
 * empty reply or absent fields leave the Placemark at its default.
 */
using GalbeRo.Internals;
using GalbeRo.Util;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace GalbeRo.Business.Util
{
    /// <summary>
    /// IP定位服务工具类
    /// </summary>
    public class IPLocationTool
    {
        /// <summary>
        /// 百度IP地址定位
        /// </summary>
        private const string BAIDU_IP_URL = @"http://api.map.baidu.com/location/ip?ak={0}&ip={1}&coor=bd09ll";

        /// <summary>
        /// 百度IP地址定位
        /// </summary>
        /// <returns>定位结果</returns>
        /// <remarks>http://developer.baidu.com/map/ip-location-api.htm</remarks>
        public static Placemark BaiduIpLocation()
        {
            string ipAddress = GetAddressIP();

            if (string.IsNullOrEmpty(ipAddress))
            {
                return default(Placemark);
            }

            string url = string.Format(BAIDU_IP_URL, HttpUtility.UrlEncode(ipAddress), "YOUR_BAIDU_AK");
            // The cache is checked first, and the service is called only on a miss.
            string response = Singleton<Cache>.Instance.GetContent(url, CacheType.NetworkFile,
                TimeSpan.FromDays(30d));

            if (string.IsNullOrEmpty(response))
            {
                string targetUrl = string.Format(BAIDU_IP_URL, "YOUR_BAIDU_AK", HttpUtility.UrlEncode(ipAddress));

                response = HttpUtil.Request(targetUrl, "GET", "", "utf-8");

                // Empty replies are not cached, so the next call tries the network again.
                if (!string.IsNullOrEmpty(response))
                {
                    Singleton<Cache>.Instance.SaveContent(url, CacheType.NetworkFile, response);
                }
            }

            Placemark address = default(Placemark);
            if (!string.IsNullOrEmpty(response))
            {
                JObject obj = JObject.Parse(response);
                obj = (JObject)obj["content"];

                if (obj != null)
                {
                    if (obj["address"] != null)
                    {
                        address.Address = obj["address"].ToString();
                    }

                    if (obj["point"] != null)
                    {
                        JObject objPoint = (JObject)obj["point"];
                        // The point is built with y as the first argument and x as the second,
                        // then converted from BD09 to WGS84.
                        address.Point = RectifyTool.Instance.BD09ToWGS84(new PointLatLng(double.Parse(objPoint["y"].ToString()), double.Parse(objPoint["x"].ToString())));
                    }
                }
            }
            return address;
        }

        /// <summary>
        /// 获取您的IP
        /// </summary>
        /// <returns>IP地址</returns>
        private static string GetAddressIP()
        {
            string AddressIP = "";
            try
            {
                WebRequest request = WebRequest.Create(@"http://www.whois.sc/whois/ip.php");

                Stream streamReceive = request.GetResponse().GetResponseStream();
                StreamReader reader = new StreamReader(streamReceive, Encoding.Default);
                string result = reader.ReadToEnd();
                // The +8 skips the opening tag. If the tag is absent, start becomes 7 and
                // Substring fails, and the catch below then leaves an empty string.
                int start = result.IndexOf("<strong>") + 8;
                int end = result.IndexOf("</strong>", start);
                AddressIP = result.Substring(start, end - start);
                reader.Close();
                streamReceive.Close();
            }
            catch { }
            return AddressIP;
        }
    }
}
