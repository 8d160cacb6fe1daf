/*
 * Fetches hybrid map tiles over HTTP using a WMTS pattern filled with zoom, column, row and a
 * server number. The static constructor assigns only the base pattern before creating the shared
 * Instance, leaving both secure patterns null. Overlays lists the satellite provider's Instance
 * and then this provider.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Map provider of tiandi tu
    /// </summary>
    public class TiandiTuXuZhouHybridMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuXuZhouHybridMapProvider Instance;

        public static string UrlFormat;
        /// <summary>
        /// Public and not set by the static constructor; while they stay null, GetTileImage uses
        /// the base pattern at every zoom.
        /// </summary>
        public static string SecureUrlFormat1, SecureUrlFormat2;

        readonly Guid id = new Guid("16878A81-6DEA-42CC-84EC-15B7F4242E39");
        readonly string name = "TiandiTuXuZhouHybridMap";
        readonly string cnName = "天地图徐州混合图";

        GalbeRoProvider[] overlays;

        static TiandiTuXuZhouHybridMapProvider()
        {
            // Here {0}, {2} and {1} fill TileMatrix, TileRow and TileCol. Example: zoom 12, column
            // 6800, row 1300 gives TileMatrix=12&TileRow=1300&TileCol=6800.
            UrlFormat = @"http://t{3}.tianditu.cn/img_c/wmts?tk=YOUR_TIANDITU_KEY&Layer=img&style=default&tilematrixset=c&Service=WMTS&Request=GetTile&Version=1.0.0&Format=tiles&TileMatrix={0}&TileRow={2}&TileCol={1}";
            Instance = new TiandiTuXuZhouHybridMapProvider();
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override PureProjection Projection
        {
            get { return GalbeRo.Projections.WGS84Projection.Instance; }
        }

        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get { return cnName; }
        }

        public override GalbeRo.MapProviders.GalbeRoProvider[] Overlays
        {
            get
            {
                // Filled on first read and cached; reading the satellite Instance here defers it
                // until that type's static constructor has run.
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { TiandiTuXuZhouSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = null;

            var serverNum = GalbeRoProvider.GetServerNum(pos, 7);
            url = string.Format(UrlFormat, zoom, pos.X, pos.Y, serverNum);

            // Zoom picks the pattern. Below 15 the base pattern stays. Zoom 15 to 17 uses the
            // first secure pattern, and 18 and above uses the second, each only when it is set.
            // The secure patterns get no server number.
            if (zoom >= 15 && zoom <= 17 && SecureUrlFormat1 != null)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            else if (zoom >= 18 && SecureUrlFormat2 != null)
            {
                url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(url);
        }
    }
}
