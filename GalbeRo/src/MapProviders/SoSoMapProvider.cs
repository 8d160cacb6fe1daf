using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;



using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalbeRo.MapProviders
{
   /// <summary>
   /// SoSoMap地图类
   /// </summary>
   public class SoSoMapProvider : SoSoMapProviderBase, GeocodingProvider
   {

      public static readonly SoSoMapProvider Instance;
      readonly Guid id = new Guid("E96D9228-58CB-47bd-8689-CA9130A93353");
      readonly string name = "SoSoMap";
      readonly string cnName = "搜搜地图";

      private GalbeRoProvider[] _overlays;

      /// <summary>
      /// Private, so Instance is the only object of this type.
      /// </summary>
      SoSoMapProvider()
      {
      }

      static SoSoMapProvider()
      {
            Instance = new SoSoMapProvider();
      }

      public override Guid Id
      {
         get
         {
            return this.id;
         }
      }

      public override string Name
      {
         get
         {
            return this.name;
         }
      }

      public override string CnName
      {
         get
         {
            return this.cnName;
         }
      }
     /// <summary>
     /// Placeholders: {0} zoom, {1} X, {2} Y. Public and writable, so changing it affects every
     /// use.
     /// </summary>
     public static string UrlFormat = "http://rt2.map.gtimg.com/realtimerender?z={0}&x={1}&y={2}";



      public override PureImage GetTileImage(GPoint pos,int zoom)
      {
         return null;
      }

      #region MyRegion

      /// <summary>
      /// The Tencent place suggestions of a text: {0} the text, {1} the key.
      /// </summary>
      static readonly string SuggestionUrlFormat = "http://apis.map.qq.com/ws/place/v1/suggestion?keyword={0}&key={1}";

      /// <summary>
      /// The Tencent address of a point with the places near it: {0} latitude, {1} longitude,
      /// {2} the key.
      /// </summary>
      static readonly string GeocoderUrlFormat = "http://apis.map.qq.com/ws/geocoder/v1/?location={0},{1}&key={2}&get_poi=1";

      /// <summary>
      /// Half the side, in degrees, of the box a place is shown in when the answer gives none
      /// (about a kilometre).
      /// </summary>
      const double DefaultBoundsHalfSize = 0.005;

      /// <summary>
      /// The points of the places found for a text, best first; null when the request failed.
      /// </summary>
      public GeoCoderStatusCode GetPoints(string keywords, out List<PointLatLng> pointList)
      {
         List<Placemark> placemarks;
         GeoCoderStatusCode status = GetPlacemarksByKeywords(keywords, out placemarks);
         pointList = placemarks != null ? placemarks.Select(p => p.Point).ToList() : null;
         return status;
      }

      public PointLatLng? GetPoint(string keywords, out GeoCoderStatusCode status)
      {
         List<PointLatLng> pointList;
         status = GetPoints(keywords, out pointList);
         return pointList != null && pointList.Count > 0 ? pointList[0] : (PointLatLng?)null;
      }

      /// <summary>
      /// The points of the places found for the placemark's address.
      /// </summary>
      public GeoCoderStatusCode GetPoints(Placemark placemark, out List<PointLatLng> pointList)
      {
         return GetPoints(placemark.Address, out pointList);
      }

      public PointLatLng? GetPoint(Placemark placemark, out GeoCoderStatusCode status)
      {
         return GetPoint(placemark.Address, out status);
      }

      /// <summary>
      /// The address of a point, then the places near it. Unlike the other lookups, this hands
      /// back an empty list rather than null when the request failed.
      /// </summary>
      public GeoCoderStatusCode GetPlacemarks(PointLatLng location, out List<Placemark> placemarkList)
      {
         List<Placemark> found = GetPlacemark(location);
         placemarkList = found ?? new List<Placemark>();
         return StatusOf(found);
      }

      public Placemark? GetPlacemark(PointLatLng location, out GeoCoderStatusCode status)
      {
         List<Placemark> placemarkList;
         status = GetPlacemarks(location, out placemarkList);
         return placemarkList.Count > 0 ? placemarkList[0] : null; 
      }

      /// <summary>
      /// The places the Tencent suggestions give for a text, best first; null when the request
      /// failed.
      /// </summary>
      public GeoCoderStatusCode GetPlacemarksByKeywords(string keywords, out List<Placemark> placemarkList)
      {
         placemarkList = Search(string.Format(SuggestionUrlFormat, GetUrlEncode(keywords), ConstVar.TENCENT_KEY_FOR_POI_1));
         return StatusOf(placemarkList);
      }

      static GeoCoderStatusCode StatusOf(List<Placemark> placemarks)
      {
         if (placemarks == null)
         {
            return GeoCoderStatusCode.Error;
         }
         return placemarks.Count > 0 ? GeoCoderStatusCode.Success : GeoCoderStatusCode.ZeroResults;
      }

      /// <summary>
      /// The places of a Tencent place answer (its "data"); null when the request failed or the
      /// service refused it.
      /// </summary>
      List<Placemark> Search(string url)
      {
         JObject answer = Ask(url);
         if (answer == null)
         {
            return null;
         }
         List<Placemark> placemarks = new List<Placemark>();
         JArray data = answer["data"] as JArray;
         if (data != null)
         {
            foreach (JObject item in data.OfType<JObject>())
            {
               placemarks.Add(ParsePlacemark(item));
            }
         }
         return placemarks;
      }

      /// <summary>
      /// A Tencent answer at url when its status is 0 (done), else null.
      /// </summary>
      JObject Ask(string url)
      {
         try
         {
            JObject answer = JObject.Parse(GetContentUsingHttp(url));
            return answer.Value<int?>("status") == 0 ? answer : null;
         }
         catch (Exception ex)
         {
            LogUtil.Log("", ex);
            return null;
         }
      }

      /// <summary>
      /// The address of a Tencent point answer's result.
      /// </summary>
      string ParseGeocoderJson(JObject po)
      {
         return po.Value<string>("address");
      }

      /// <summary>
      /// A place of a Tencent answer: title, address, telephone, category and location.
      /// Yields a Placemark, never null.
      /// </summary>
      Placemark ParsePlacemark(JObject jo)
      {
         Placemark placemark = new Placemark();
         placemark.Name = jo.Value<string>("title");
         placemark.Address = jo.Value<string>("address");
         placemark.Tel = jo.Value<string>("tel");
         placemark.Category = jo.Value<string>("category");
         JObject location = jo["location"] as JObject;
         if (location != null)
         {
            placemark.Point = new PointLatLng(location.Value<double>("lat"), location.Value<double>("lng"));
         }
         placemark.LatLonBox = GetGeoBounds(placemark.Point, jo["bounds"] as JObject);
         return placemark;
      }

      /// <summary>
      /// The address of a point (first), then the places near it; null when the request failed.
      /// </summary>
      List<Placemark> GetPlacemark(PointLatLng addr)
      {
         JObject answer = Ask(string.Format(CultureInfo.InvariantCulture, GeocoderUrlFormat, addr.Lat, addr.Lng, ConstVar.TENCENT_KEY_FOR_GEOCODING));
         JObject result = answer != null ? answer["result"] as JObject : null;
         if (result == null)
         {
            return null;
         }
         Placemark here = new Placemark();
         here.Address = ParseGeocoderJson(result);
         JObject formatted = result["formatted_addresses"] as JObject;
         here.Name = formatted != null ? formatted.Value<string>("recommend") : here.Address;
         here.Point = addr;
         here.LatLonBox = GetGeoBounds(addr, null);

         List<Placemark> placemarks = new List<Placemark> { here };
         JArray pois = result["pois"] as JArray;
         if (pois != null)
         {
            placemarks.AddRange(pois.OfType<JObject>().Select(ParsePlacemark));
         }
         return placemarks;
      }


      string GetUrlEncode(string keywords)
      {
         return HttpUtility.UrlEncode(keywords ?? string.Empty, Encoding.UTF8);
      }

      /// <summary>
      /// The box to show a place in: the one the answer gives (its northeast and southwest
      /// corners), else a box of about a kilometre around the place.
      /// </summary>
      RectLatLng GetGeoBounds(PointLatLng coord, JObject boundsInfo)
      {
         JObject northeast = boundsInfo != null ? boundsInfo["northeast"] as JObject : null;
         JObject southwest = boundsInfo != null ? boundsInfo["southwest"] as JObject : null;
         if (northeast != null && southwest != null)
         {
            return RectLatLng.FromLTRB(southwest.Value<double>("lng"), northeast.Value<double>("lat"), northeast.Value<double>("lng"), southwest.Value<double>("lat"));
         }
         return RectLatLng.FromLTRB(coord.Lng - DefaultBoundsHalfSize, coord.Lat + DefaultBoundsHalfSize, coord.Lng + DefaultBoundsHalfSize, coord.Lat - DefaultBoundsHalfSize);

      }

      #endregion

      #region UnmanagedCode

      static int GetServerNum(GPoint pos, int max)
      {
         // The sum is cast to int before the remainder; e.g. X=7, Y=1, max=4 gives 9%4 = 1.
         return (int)(pos.X + 2 * pos.Y) % max;
      }

      #endregion
   }
}
