using System;
using System.Collections.Generic;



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
      /// Text lookups always report Unknown with a null list, so callers must check the status
      /// before touching the list.
      /// </summary>
      public GeoCoderStatusCode GetPoints(string keywords, out List<PointLatLng> pointList)
      {
         pointList = null;
         return GeoCoderStatusCode.Unknown;
      }

      public PointLatLng? GetPoint(string keywords, out GeoCoderStatusCode status)
      {
         status = GeoCoderStatusCode.Unknown;
         return null;
      }

      public GeoCoderStatusCode GetPoints(Placemark placemark, out List<PointLatLng> pointList)
      {
         pointList = null;
         return GeoCoderStatusCode.Unknown;
      }

      public PointLatLng? GetPoint(Placemark placemark, out GeoCoderStatusCode status)
      {
         status = GeoCoderStatusCode.Unknown;
         return null;
      }

      /// <summary>
      /// Unlike the other lookups, this hands back an empty list rather than null, still with
      /// Unknown status.
      /// </summary>
      public GeoCoderStatusCode GetPlacemarks(PointLatLng location, out List<Placemark> placemarkList)
      {
         placemarkList = new List<Placemark>();
         return GeoCoderStatusCode.Unknown;
      }

      public Placemark? GetPlacemark(PointLatLng location, out GeoCoderStatusCode status)
      {
         status = GeoCoderStatusCode.Unknown;
         return null; 
      }

      public GeoCoderStatusCode GetPlacemarksByKeywords(string keywords, out List<Placemark> placemarkList)
      {
         placemarkList = null;
         return GeoCoderStatusCode.Unknown;
      }

      List<Placemark> Search(string url)
      {
         return null;
      }

      string ParseGeocoderJson(JObject po)
      {

         return null;
      }

      /// <summary>
      /// Yields a default Placemark, never null.
      /// </summary>
      Placemark ParsePlacemark(JObject jo)
      {
         return new Placemark();
      }

      List<Placemark> GetPlacemark(PointLatLng addr)
      {
         return null;
      }


      string GetUrlEncode(string keywords)
      {
         return null;
      }

      RectLatLng GetGeoBounds(PointLatLng coord, JObject boundsInfo)
      {
         // A zero-size rectangle at 0,0 rather than a null or missing value.
         return RectLatLng.FromLTRB(0, 0, 0, 0);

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
