/*
 * Supplies OpenStreetMap-style tiles through one shared instance created by the static
 * constructor. GetTileImage builds a tile URL from a template read from resources and fetches it
 * over HTTP. The URL carries a server index from GetServerNum, the zoom, and the tile's X and Y.
 */
using System;

using System.Globalization;


using GalbeRo.Properties;



namespace GalbeRo.MapProviders
{
   /// <summary>
   /// OpenStreetMaps map provider
   /// </summary>
   public class OpenStreetMapProvider : OpenStreetMapProviderBase
   {

      public static readonly OpenStreetMapProvider Instance;
      readonly Guid id = new Guid("E96D9228-58CB-47bd-8681-CA9130A93353");
      readonly string name = "OpenStreetMap";
      readonly string cnName = "地图(示例作者修改)";

      private GalbeRoProvider[] _overlays;

      OpenStreetMapProvider()
      {
      }

      static OpenStreetMapProvider()
      {            
         Instance = new OpenStreetMapProvider();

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

      public override GalbeRoProvider[] Overlays
      {
         get
         {           
            return _overlays;
         }
      }

      static readonly string UrlFormat =Resources.localMapServer;


      public override PureImage GetTileImage(GPoint pos, int zoom)
      {
         return GetTileImageUsingHttp(GetTileUrl(pos, zoom, LanguageStr));
      }

      string GetTileUrl(GPoint pos, int zoom, string language)
      {

         // Template slots: {0} is the server index (0 to 2), {1} the zoom, {2} X and {3} Y. The
         // invariant culture keeps the numbers free of locale separators.
         return string.Format(CultureInfo.InvariantCulture, UrlFormat, GetServerNum((pos), 3), zoom, (pos).X, (pos).Y);
      }
      #region UnmanagedCode
      static int GetServerNum(GPoint pos, int max)
      {
         // The cast applies before the modulo. For X=5, Y=3 and max=3, 5+6=11, and 11%3=2.
         return (int)(pos.X + 2 * pos.Y) % max;
      }

      #endregion
   }
}
