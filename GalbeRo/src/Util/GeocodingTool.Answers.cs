using System;
using System.Globalization;
using GalbeRo.Internals;
using GalbeRo.MapProviders;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalbeRo.Util
{
    /// <summary>
    /// The answers of the Tencent and AMap geocoders: fetched (or taken from the web answer
    /// cache) and read into a Placemark.
    /// </summary>
    public partial class GeocodingTool
    {
        /// <summary>
        /// How long a geocoder's answer is kept in the web answer cache.
        /// </summary>
        private static readonly TimeSpan AnswerStayInCache = TimeSpan.FromDays(30d);

        /// <summary>
        /// Tencent status of a key that sent more requests in a second than it may.
        /// </summary>
        private const int TencentStatusPerSecondLimit = 120;

        /// <summary>
        /// AMap info codes of a key or user that sent more requests in a time than it may.
        /// </summary>
        private static readonly string[] AmapPerSecondLimitCodes = { "10004", "10019", "10020", "10021" };

        /// <summary>
        /// Asks the Tencent geocoder at url. type says what is asked: CacheType.Location the place
        /// of the address query (a string), CacheType.Address the address of the point query (a
        /// PointLatLng). place is set only on Success.
        /// </summary>
        private static GetPointResult GetInfoByTencent(string url, object query, CacheType type, ref Placemark place)
        {
            string answer;
            bool cached;
            if (!GetAnswer(SoSoMapProvider.Instance, url, type, out answer, out cached))
            {
                return GetPointResult.Failed;
            }
            JObject json;
            if (!TryParse(answer, out json))
            {
                return GetPointResult.Failed;
            }
            int status = json.Value<int?>("status") ?? -1;
            if (status == TencentStatusPerSecondLimit)
            {
                return GetPointResult.LimitError;
            }
            JObject result = json["result"] as JObject;
            if (status != 0 || result == null)
            {
                return GetPointResult.Failed;
            }

            Placemark found = new Placemark();
            if (type == CacheType.Location)
            {
                // The address answer gives the place found and its title; the address is the one
                // asked for.
                JObject location = result["location"] as JObject;
                if (location == null)
                {
                    return GetPointResult.Failed;
                }
                found.Point = new PointLatLng(location.Value<double>("lat"), location.Value<double>("lng"));
                found.Name = result.Value<string>("title");
                found.Address = (string)query;
            }
            else
            {
                // The point answer gives the address; its recommended short form is the name.
                found.Point = (PointLatLng)query;
                found.Address = result.Value<string>("address");
                JObject formatted = result["formatted_addresses"] as JObject;
                found.Name = formatted != null ? formatted.Value<string>("recommend") : found.Address;
            }
            KeepAnswer(url, type, answer, cached);
            place = found;
            return GetPointResult.Success;
        }

        /// <summary>
        /// Asks the AMap geocoder at url, as GetInfoByTencent asks the Tencent one.
        /// </summary>
        private static GetPointResult GetInfoByAmap(string url, object query, CacheType type, ref Placemark place)
        {
            string answer;
            bool cached;
            if (!GetAnswer(AMapProvider.Instance, url, type, out answer, out cached))
            {
                return GetPointResult.Failed;
            }
            JObject json;
            if (!TryParse(answer, out json))
            {
                return GetPointResult.Failed;
            }
            // AMap writes its status and codes as text: "1" is a success.
            if (json.Value<string>("status") != "1")
            {
                return Array.IndexOf(AmapPerSecondLimitCodes, json.Value<string>("infocode")) >= 0 ? GetPointResult.LimitError : GetPointResult.Failed;
            }

            Placemark found = new Placemark();
            if (type == CacheType.Location)
            {
                // The first of the places found; its location is "longitude,latitude".
                JArray geocodes = json["geocodes"] as JArray;
                JObject geocode = geocodes != null && geocodes.Count > 0 ? geocodes[0] as JObject : null;
                string[] location = geocode != null ? (geocode.Value<string>("location") ?? string.Empty).Split(',') : new string[0];
                double lng, lat;
                if (location.Length != 2
                    || !double.TryParse(location[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lng)
                    || !double.TryParse(location[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lat))
                {
                    return GetPointResult.Failed;
                }
                found.Point = new PointLatLng(lat, lng);
                found.Name = TextOf(geocode["formatted_address"]);
                found.Address = (string)query;
            }
            else
            {
                JObject regeocode = json["regeocode"] as JObject;
                if (regeocode == null)
                {
                    return GetPointResult.Failed;
                }
                // A point with no address (e.g. at sea) has an empty list in place of the text.
                found.Point = (PointLatLng)query;
                found.Address = TextOf(regeocode["formatted_address"]);
                found.Name = found.Address;
            }
            KeepAnswer(url, type, answer, cached);
            place = found;
            return GetPointResult.Success;
        }

        /// <summary>
        /// The answer at url: the one kept in the web answer cache, else fetched with the web
        /// settings of source. False when the request failed.
        /// </summary>
        private static bool GetAnswer(GalbeRoProvider source, string url, CacheType type, out string answer, out bool cached)
        {
            answer = Singleton<Cache>.Instance.GetContent(url, type, AnswerStayInCache);
            cached = answer != null;
            if (cached)
            {
                return true;
            }
            try
            {
                answer = source.GetContentUsingHttp(url);
                return true;
            }
            catch (Exception ex)
            {
                LogUtil.Log("", ex);
                return false;
            }
        }

        /// <summary>
        /// The answer as a JSON object; false when it is not one.
        /// </summary>
        private static bool TryParse(string answer, out JObject json)
        {
            try
            {
                json = JObject.Parse(answer);
                return true;
            }
            catch (JsonException)
            {
                json = null;
                return false;
            }
        }

        /// <summary>
        /// Keeps an answer with a place in the web answer cache, unless it came from there.
        /// </summary>
        private static void KeepAnswer(string url, CacheType type, string answer, bool cached)
        {
            if (!cached)
            {
                Singleton<Cache>.Instance.SaveContent(url, type, answer);
            }
        }

        /// <summary>
        /// A text value of an AMap answer; empty for the empty list AMap writes when it has none.
        /// </summary>
        private static string TextOf(JToken token)
        {
            return token != null && token.Type == JTokenType.String ? (string)token : string.Empty;
        }
    }
}
