/*
 * Wraps two web geocoding services, Tencent Maps and AMap, each with an address-to-location call
 * and a location-to-address call. Every method loops: it waits until LimitManager allows a request
 * to that service, then builds the request URL. It passes the URL, the original input and a
 * CacheType to the matching GetInfoBy helper. It returns the resulting Placemark unless the helper
 * reports LimitError, in which case it tries again.
 */
using GalbeRo.Internals;
using GalbeRo.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace GalbeRo.Util
{
    /// <summary>
    /// 地址解析工具
    /// </summary>
    public partial class GeocodingTool
    {
        #region 腾讯
        ///<summary>
        ///腾讯      地址解析
        ///</summary>
        public static Placemark TencentMapGeo(string address, string key = "")
        {
            while (true)
            {
                // There is no pause here: the loop re-checks CanVisitTenct continuously until it
                // returns true.
                if (!LimitManager.CanVisitTenct())
                    continue;
                // Only the address is URL-encoded; the key is inserted as given.
                var url = $"http://apis.map.qq.com/ws/geocoder/v1/?address={System.Web.HttpUtility.UrlEncode(address)}&key={key}&output=json";
                Placemark place = null;
                var feedback = GetInfoByTencent(url, address, CacheType.Location, ref place);
                // Only LimitError triggers a retry; any other result returns place, which stays
                // null if the helper did not assign it.
                if (feedback != GetPointResult.LimitError)
                    return place;
            }
        }
        /// <summary>
        /// 腾讯      坐标逆解析
        /// </summary>
        public static Placemark TencentMapReGeo(PointLatLng location, string key = "")
        {
            while (true)
            {
                if (!LimitManager.CanVisitTenct())
                    continue;
                // Tencent takes latitude first, e.g. location=39.9,116.4 for Lat 39.9, Lng 116.4.
                var url = $"http://apis.map.qq.com/ws/geocoder/v1/?location={location.Lat},{location.Lng}&key={key}&get_poi=0";
                Placemark place = null;
                // CacheType.Address marks a reverse lookup and CacheType.Location a forward one;
                // the point or address itself is passed along with the URL.
                var feedback = GetInfoByTencent(url, location, CacheType.Address, ref place);
                if (feedback != GetPointResult.LimitError)
                    return place;
            }
        }
        #endregion
        #region 高德
        /// <summary>
        /// 高德      地址解析
        /// </summary>
        public static Placemark AMapGeo(string address, string key = "")
        {
            while (true)
            {
                // As with Tencent, this check repeats without waiting until CanVisitAmap returns
                // true.
                if (!LimitManager.CanVisitAmap())
                    continue;
                var url =
                    $"http://restapi.amap.com/v3/geocode/geo?key={key}&address={System.Web.HttpUtility.UrlEncode(address)}";
                Placemark place = null;
                var feedback = GetInfoByAmap(url, address, CacheType.Location, ref place);
                if (feedback != GetPointResult.LimitError)
                    return place;
            }
        }
        /// <summary>
        /// 高德      坐标逆解析
        /// </summary>
        public static Placemark AMapReGeo(PointLatLng location, string key = "")
        {
            while (true)
            {
                if (!LimitManager.CanVisitAmap())
                    continue;
                // AMap expects longitude first, the reverse of Tencent, e.g. location=116.4,39.9
                // for the same point.
                var url = $"http://restapi.amap.com/v3/geocode/regeo?key={key}&location={location.Lng},{location.Lat}";
                Placemark place = null;
                var feedback = GetInfoByAmap(url, location, CacheType.Address, ref place);
                if (feedback != GetPointResult.LimitError)
                    return place;
            }
        }

        #endregion
    }
}
