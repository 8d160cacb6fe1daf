using GalbeRo.Projections;
using System;



namespace GalbeRo.MapProviders
{
    public class TiandiTuPiZhouSatelliteMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuPiZhouSatelliteMapProvider Instance;
        /// <summary>
        /// {0} is the server number, {1} is the TileMatrix (zoom), {2} is TileRow (Y) and {3} is
        /// TileCol (X).
        /// </summary>
        public static string UrlFormat = "http://t{0}.tianditu.com/img_c/wmts?tk=YOUR_TIANDITU_KEY&service=wmts&request=GetTile&version=1.0.0&LAYER=img&tileMatrixSet=c&TileMatrix={1}&TileRow={2}&TileCol={3}&style=default&format=tiles";

        public static string SecureUrlFormat1 = "http://t4.tianditu.gov.cn/DataServer?T=img_c&x={1}&y={2}&l={0}";
        public static string SecureUrlFormat2 = "http://t5.tianditu.gov.cn/DataServer?T=ibo_c&x={1}&y={2}&l={0}";

        static TiandiTuPiZhouSatelliteMapProvider()
        {
            Instance = new TiandiTuPiZhouSatelliteMapProvider();
        }

        readonly Guid id = new Guid("CA44B86D-94D4-4c80-9D77-6F12C459AB4A");
        public override Guid Id => id;

        /// <summary>
        /// Tiles are placed using the WGS84 projection, the geographic (_c) grid that every layer
        /// here asks for, as does the hybrid source that draws over this one.
        /// </summary>
        public override PureProjection Projection => WGS84Projection.Instance;

        readonly string name = "Tiandimap";
        public override string Name => name;

        readonly string cnName = "天地图(序展卫星)";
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
            // It stays null unless the non-secure branch assigns it.
            string url = null;

            if (!SecureProtocol)
            {
                // This is the default address for zooms outside 15 to 20. The server number fills
                // the host placeholder in UrlFormat.
                url = string.Format(UrlFormat, GalbeRoProvider.GetServerNum(pos, 7), zoom, pos.Y, pos.X);

                // Zooms 15 to 17 use the img_c DataServer layer, and zooms 18 to 20 use the ibo_c
                // layer.
                if (zoom >= 15 && zoom <= 17)
                {
                    url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
                }
                else if (zoom >= 18 && zoom <= 20)
                {
                    url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
                }
            }

            return GetTileImageUsingHttp(url, "");

        }
    }
}
