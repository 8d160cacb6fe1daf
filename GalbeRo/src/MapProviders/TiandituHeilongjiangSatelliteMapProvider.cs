/*
 * Serves Heilongjiang satellite tiles by fetching zoom 15 to 17 from an ArcGIS REST tile service.
 * Every other zoom is left to the inherited TiandituSatelliteMapProvider4326 behaviour, and so is
 * the projection, which is not overridden here. The shared Instance is created once by the static
 * constructor.
 */
using System; 
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// The Tianditu Heilongjiang satellite provider
    /// </summary>
    public class TiandituHeilongjiangSatelliteMapProvider : TiandituSatelliteMapProvider4326
    {
        public static readonly TiandituHeilongjiangSatelliteMapProvider Instance;

        /// <summary>
        /// The path order is tile/zoom/row/column: {0} is zoom, {2} is pos.Y and {1} is pos.X. So
        /// zoom 16 with X 300 and Y 500 requests .../tile/16/500/300.
        /// </summary>
        public static string SecureUrlFormat1 = "http://gis.hljswgc.gov.cn/arcgis/rest/services/xwhyx/MapServer/tile/{0}/{2}/{1}";
       
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;

        static TiandituHeilongjiangSatelliteMapProvider()
        {
            Instance = new TiandituHeilongjiangSatelliteMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }
 
      public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            if (zoom >= 15 && zoom <= 17)
            {
                string url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
                return GetTileImageUsingHttp(url, "");
            }

            // Zoom below 15 or above 17 falls through to the base class fetch.
            return base.GetTileImage(pos, zoom);
        }

    }

}
