using GalbeRo.Projections;
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图沛县卫星图: the imagery under the Peixian hybrid source.
    /// </summary>
    public class TiandiTuPeiXianSatelliteMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuPeiXianSatelliteMapProvider Instance;
        /// <summary>
        /// {0} is the TileMatrix (zoom), {1} is TileCol and {2} is TileRow; {3} is the host
        /// number.
        /// </summary>
        public static string UrlFormat = @"http://t{3}.tianditu.cn/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&LAYER=img&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}&tk=YOUR_TIANDITU_KEY";

        static TiandiTuPeiXianSatelliteMapProvider()
        {
            Instance = new TiandiTuPeiXianSatelliteMapProvider();
        }

        readonly Guid id = new Guid("E985A15E-90EE-4FEE-AAB5-E334CA089C9C");
        public override Guid Id => id;

        /// <summary>
        /// Tiles are placed using the WGS84 projection, as in the Peixian hybrid source.
        /// </summary>
        public override PureProjection Projection => WGS84Projection.Instance;

        readonly string name = "TiandiTuPeiXianSatelliteMap";
        public override string Name => name;

        readonly string cnName = "天地图沛县卫星图";
        public override string CnName => cnName;

        private GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // Only this source is drawn, with no extra overlay layers.
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));

            return GetTileImageUsingHttp(url, "");
        }
    }
}
