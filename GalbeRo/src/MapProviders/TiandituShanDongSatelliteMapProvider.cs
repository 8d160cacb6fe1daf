/*
 * Fetches satellite image tiles from a single ArcGIS REST tile service, using the TiandituShanDong
 * projection. The static constructor sets the one address template and then creates the shared
 * Instance. GetTileImage applies that template at every zoom level with no branching, and Overlays
 * returns a cached one-element array that holds only this provider.
 */
using GalbeRo;
using GalbeRo.Projections;
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 山东省卫星地图（ArcGIS格式）
    /// </summary>
    public class TiandituShanDongSatelliteMapProvider : GalbeRoProvider
    {
        public static readonly TiandituShanDongSatelliteMapProvider Instance;

        public static string UrlFormat;

        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;


        static TiandituShanDongSatelliteMapProvider()
        {
            // Format index {0} lands in the level slot, {2} in the row slot and {1} in the column slot. GetTileImage
            // passes zoom as {0}, pos.X as {1} and pos.Y as {2}, so the path comes out as
            // zoom/pos.Y/pos.X.
            UrlFormat = "http://222.132.6.100:90/arcgis/rest/services/SDLocalImage/MapServer/tile/{0}/{2}/{1}";

            Instance = new TiandituShanDongSatelliteMapProvider();
        }


        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override PureProjection Projection
        {
            get
            {
                // Every read returns the same shared projection object rather than a new one.
                return TiandituShanDongProjection.Instance;
            }
        }
        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                // Filled on the first read only; later reads return the same array.
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // This local copies the static template reference and hides the field of the same
            // name, so the field has to be qualified with its class name here.
            string UrlFormat = TiandituShanDongSatelliteMapProvider.UrlFormat;

            // For zoom 5 at X=20, Y=9 the address ends in tile/5/9/20, because the row comes
            // before the column in the path.
            string url = string.Format(UrlFormat, zoom,
               pos.X, pos.Y);

            return GetTileImageUsingHttp(url, "");
        }
    }
}
