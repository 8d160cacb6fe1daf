/*
 * Finds an approximate map position for the public IP address through two web geolocation
 * services, and reads the machine's own IPv4 addresses. AMapIpLocation and BaiduIpLocation follow
 * the same path. Each gets the public IP and looks for a point cached under a key built from it.
 * On a miss it downloads and parses the JSON reply, fills a Placemark and caches the point for 24
 * hours. A cache hit restores only the look-from coordinates, so address details and the city name
 * are filled only when the reply is downloaded. GetNetIp tries three IP echo services in turn;
 * GetAddressIP and GetLocalIP read addresses from DNS and from the network interfaces.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Web;
using System.Text.RegularExpressions;
using System.Data;
using Newtonsoft.Json.Linq;
using GalbeRo.Internals;

namespace GalbeRo.Util
{
    public partial class IPLocationTool
    {
        /// <summary>
        /// 获得高德API提供的定位坐标
        /// </summary>
        /// <returns></returns>
        public static Placemark AMapIpLocation()
        {
            // The public address goes into the query and into the cache key, so each distinct
            // public IP gets its own cached point.
            string ip = Utilities.NetWorkUtil.GetNetIp();
            string sURL = "http://restapi.amap.com/v3/ip?ip=" + ip + "&output=json&key=YOUR_AMAP_API_KEY";

            Placemark pm = new Placemark();
            // The cache holds only a PointLatLng under this key; null means nothing is cached or
            // the entry has expired, and the reply is downloaded again.
            object jojo = AZCacheFactory.Instance.GetCacheObject(CacheType.IPLocation, $"AMap{ip}Ip");
            if (jojo == null)
            {
                // DownloadString throws on network or HTTP errors, and nothing in this method
                // catches them, so such failures reach the caller.
                var content = (new System.Net.WebClient()).DownloadString(sURL);
                JObject jo = JObject.Parse(content);
                if (jo != null)
                {
                    var v = jo.Value<string>("status");
                    // Status "1" marks success for this service; any other value returns pm
                    // without details or coordinates, and nothing is cached.
                    if (v == "1")
                    {
                        pm.AddressDetails = new AddressDetails();
                        pm.AddressDetails.Country = new Country();
                        //市
                        pm.AddressDetails.Country.Locality = new Locality();
                        jo = JObject.Parse(content);
                        pm.AddressDetails.Country.Locality.Name = jo.Value<string>("city");

                        //还没有DEtail.Country.Locality=CN的市
                        pm.CityName = pm.AddressDetails.Country.Locality.Name;
                        // The code reads rectangle as two corners separated by ';', each as
                        // "lng,lat", so index 1 of a pair is taken as latitude and index 0 as
                        // longitude.
                        var t = jo.Value<string>("rectangle");
                        var strs = t.Split(';');
                        var strp1 = strs[0].Split(',');
                        var strp2 = strs[1].Split(',');

                        // Parsing with the invariant culture keeps '.' as the decimal separator on
                        // machines whose locale uses a comma.
                        var p1 = new PointLatLng(double.Parse(strp1[1], System.Globalization.CultureInfo.InvariantCulture), double.Parse(strp1[0], System.Globalization.CultureInfo.InvariantCulture));
                        var p2 = new PointLatLng(double.Parse(strp2[1], System.Globalization.CultureInfo.InvariantCulture), double.Parse(strp2[0], System.Globalization.CultureInfo.InvariantCulture));

                        // The point is the centre of the rectangle: corners (lat 39.0, lng 116.0)
                        // and (lat 40.0, lng 117.0) give lat 39.5, lng 116.5.
                        var p = new PointLatLng((p1.Lat + p2.Lat) / 2, (p1.Lng + p2.Lng) / 2);
                        pm.SetLookFromLat(p.Lat);
                        pm.SetLookFromLon(p.Lng, true);
                        // 1440 minutes is 24 hours; only the centre point is stored, so the city
                        // name is not kept for later hits.
                        AZCacheFactory.Instance.AddCacheObject(p, CacheType.IPLocation, $"AMap{ip}Ip", TimeSpan.FromMinutes(1440));
                    }
                }
            }
            else
            {
                // On a cache hit the stored object is cast back to PointLatLng and only the
                // look-from latitude and longitude are set.
                var p = (PointLatLng)jojo;
                pm.SetLookFromLat(p.Lat);
                pm.SetLookFromLon(p.Lng, true);
            }

            return pm;
        }

        /// <summary>
        /// 获得百度API提供的定位坐标
        /// </summary>
        /// <returns></returns>
        public static Placemark BaiduIpLocation()
        {
            string ip = Utilities.NetWorkUtil.GetNetIp();

            // The request carries the configured key and asks for bd09ll coordinates; the public
            // IP appears only in the cache key below.
            string sURL = "http://api.map.baidu.com/location/ip?ak=" + GalbeRoConfiguration.Instance.BaiduAPIKey + "&coor=bd09ll";

            Placemark pm = new Placemark();
            // This key has no prefix, unlike the AMap one, so points from the two services are
            // cached under different keys.
            object jojo = AZCacheFactory.Instance.GetCacheObject(CacheType.IPLocation, $"{ ip}Ip");
            if (jojo == null)
            {
                var content = (new System.Net.WebClient()).DownloadString(sURL);
                JObject jo = JObject.Parse(content);
                if (jo != null)
                {
                    var v = jo.Value<string>("status");
                    // This service marks success with status "0", the opposite value from the AMap
                    // check.
                    if (v == "0")
                    {
                        // When the reply has a content object, jo is re-pointed at it, so city and
                        // point are read from inside it; otherwise they are read from the top
                        // level.
                        var obj = jo["content"];
                        if (obj != null)
                        {
                            content = obj.ToString();
                            jo = JObject.Parse(content);
                        }

                        pm.AddressDetails = new AddressDetails();
                        pm.AddressDetails.Country = new Country();
                        //市
                        pm.AddressDetails.Country.Locality = new Locality();
                        pm.AddressDetails.Country.Locality.Name = jo.Value<string>("city");
                        //还没有DEtail.Country.Locality=CN的市
                        pm.CityName = pm.AddressDetails.Country.Locality.Name;
                        //内容
                        var point = jo["point"];

                        // p starts at 0,0 and each coordinate is set only when its entry is found,
                        // so a missing x or y leaves that coordinate at zero.
                        PointLatLng p = new PointLatLng();
                        if (point != null)
                        {
                            // The entry keyed "x" supplies longitude and "y" latitude, both parsed
                            // with the invariant culture.
                            var o1 = point.FirstOrDefault(o => (string)o["key"] == "x");

                            if (o1 != null)
                                p.Lng = Convert.ToDouble(o1.Value<string>("value"), System.Globalization.CultureInfo.InvariantCulture);

                            var o2 = point.FirstOrDefault(o => (string)o["key"] == "y");

                            if (o2 != null)
                                p.Lat = Convert.ToDouble(o2.Value<string>("value"), System.Globalization.CultureInfo.InvariantCulture);
                        }

                        // The point passes through BD2WGS before it is used, and that result is
                        // what gets cached, so a cache hit needs no further step.
                        p = BD2WGS(p);
                        pm.SetLookFromLat(p.Lat);
                        pm.SetLookFromLon(p.Lng, true);

                        AZCacheFactory.Instance.AddCacheObject(p, CacheType.IPLocation, $"{ ip}Ip", TimeSpan.FromMinutes(1440));
                    }
                }
            }
            else
            {
                var p = (PointLatLng)jojo;
                pm.SetLookFromLat(p.Lat);
                pm.SetLookFromLon(p.Lng, true);
            }

            return pm;
        }

        /// <summary>
        /// 获取外网IP
        /// </summary>
        /// <returns></returns>
        static string GetNetIp()
        {
            // Stays empty and is returned only when all three sources fail or give no usable text.
            var tempip = "";
            try
            {
                // The first source returns HTML; the look-behind and look-ahead regex takes the
                // text between the h2 tags as the address.
                var str = (new System.Net.WebClient()).DownloadString("http://www.net.cn/static/customercare/yourip.asp");
                System.Text.RegularExpressions.Match re = System.Text.RegularExpressions.Regex.Match(str, @"(?<=\<h2\>).*(?=\</h2\>)");
                var result = re.Value;
                // An empty match or the literal "Nothing found" falls through to the next source,
                // and so does an exception, through the empty catch.
                if (!string.IsNullOrEmpty(result) && result != "Nothing found")
                    return result;
            }
            catch (Exception)
            {
            }

            try
            {
                // The second source is read whole as UTF-8 text, and that text is returned as the
                // address.
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create("https://api.ip.sb/ip");
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                if (httpWebResponse == null)
                {
                    return null;
                }
                string result = "";
                using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8))
                {
                    result = streamReader.ReadToEnd();
                }
                // Same acceptance test as the first source; if it fails, the third source is
                // tried.
                if (!string.IsNullOrEmpty(result) && result != "Nothing found")
                    return result;
            }
            catch (Exception)
            {
            }

            try
            {
                // Last fallback, read and checked the same way as the second source.
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create("http://members.3322.org/dyndns/getip");
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                if (httpWebResponse == null)
                {
                    return null;
                }
                string result = "";
                using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8))
                {
                    result = streamReader.ReadToEnd();
                }
                if (!string.IsNullOrEmpty(result) && result != "Nothing found")
                    return result;
            }
            catch (Exception)
            {
            }
            return tempip;
        }

        /// <summary>
        /// 获取网站地址IP
        /// </summary>
        /// <returns></returns>
        public static string GetAddressIP()
        {
            try
            {
                string AddressIP = string.Empty;
                // Each IPv4 entry overwrites AddressIP, so the last IPv4 address in the host
                // entry's order is returned, or an empty string when there is none.
                foreach (System.Net.IPAddress _IPAddress in System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList)
                {
                    if (_IPAddress.AddressFamily.ToString() == "InterNetwork")
                    {
                        AddressIP = _IPAddress.ToString();
                    }
                }
                return AddressIP;
            }
            catch (Exception err)
            {
                // On failure the exception message is returned in place of an address, so callers
                // receive text that is not an IP.
                return err.Message;
            }
        }
        /// <summary>
        /// 获取本机内网IP
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIP()
        {
            try
            {
                // The rows collect the name and IPv4 address of each Ethernet interface in
                // enumeration order, and the first row's address is the result.
                DataTable table = new DataTable();
                table.Columns.Add("ethernet", typeof(string));
                table.Columns.Add("ip", typeof(string));
                table.Columns.Add("subnetmask", typeof(string));
                table.Columns.Add("defaultgateway", typeof(string));
                System.Net.NetworkInformation.NetworkInterface[] fiAllNetInterface = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
                foreach (System.Net.NetworkInformation.NetworkInterface fiNetInterface in fiAllNetInterface)
                {
                    // Only Ethernet-type interfaces count, so addresses on wireless or loopback
                    // interfaces are never returned.
                    if (fiNetInterface.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet)
                    {
                        System.Net.NetworkInformation.IPInterfaceProperties fiInetProperties = fiNetInterface.GetIPProperties();
                        foreach (System.Net.NetworkInformation.IPAddressInformation siAddress in fiInetProperties.UnicastAddresses)
                        {
                            // InterNetwork limits the rows to IPv4; IPv6 unicast addresses on the
                            // same interface are skipped.
                            if (siAddress.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                DataRow newRow = table.NewRow();
                                newRow["ethernet"] = fiNetInterface.Name;
                                newRow["ip"] = siAddress.Address.ToString();
                                table.Rows.Add(newRow);
                            }
                        }
                    }
                }
                // With no match this throws and the catch returns an empty address.
                return table.Rows[0]["ip"].ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
