/*
 * Serves hybrid map tiles by building a WMTS request URL for each tile and fetching it over HTTP.
 * The static constructor fills the three URL patterns before creating the shared Instance, so the
 * patterns are assigned before any tile is requested. GetTileImage picks a pattern from the zoom
 * level, and Overlays pairs the satellite provider's Instance with this provider.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Map provider of tiandi tu
    /// </summary>
    public class TiandiTuPeiXianHybridMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuPeiXianHybridMapProvider Instance;

        /// <summary>
        /// Base pattern, where {0} is the zoom, {1} the tile column, {2} the tile row and {3} the
        /// server number chosen in GetTileImage.
        /// </summary>
        public static string UrlFormat;
        public static string SecureUrlFormat1, SecureUrlFormat2;

        readonly Guid id = new Guid("F17FD8EF-A77D-492F-B222-25F7E362D6E9");
        readonly string name = "TiandiTuPeiXianHybridMap";
        readonly string cnName = "天地图沛县混合图";

        GalbeRoProvider[] overlays;

        static TiandiTuPeiXianHybridMapProvider()
        {
            UrlFormat = @"http://t{3}.tianditu.cn/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&LAYER=img&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}&tk=YOUR_TIANDITU_KEY";
            SecureUrlFormat1 = @"http://t0.tianditu.cn/cia_c/wmts?tk=YOUR_TIANDITU_KEY&Layer=point&style=default&tilematrixset=c&Service=WMTS&Request=GetTile&Version=1.0.0&Format=tiles&TileMatrix={0}&TileRow={2}&TileCol={1}";
            SecureUrlFormat2= @"http://t0.tianditu.cn/cia_c/wmts?tk=YOUR_TIANDITU_KEY&Layer=point&style=default&tilematrixset=c&Service=WMTS&Request=GetTile&Version=1.0.0&Format=tiles&TileMatrix={0}&TileRow={2}&TileCol={1}";
            Instance = new TiandiTuPeiXianHybridMapProvider();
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
                // Reading the satellite Instance here, not in the constructor, means that type's
                // static constructor has run by the time the value is read.
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { TiandiTuPeiXianSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = null;

            // The server number fills {3} in the base pattern's host t{3}; the secure patterns
            // have no {3}, so the number is ignored there.
            var serverNum = GalbeRoProvider.GetServerNum(pos, 7);
            // Built first as the result for zoom below 15, and overwritten by the branches below.
            // Example: zoom 10, column 800, row 150 gives TILEMATRIX=10, TILECOL=800, TILEROW=150.
            url = string.Format(UrlFormat, zoom, pos.X, pos.Y, serverNum);

            // Below 15 the base pattern applies. Zoom 15 to 17 uses the first tilematrixset c pattern,
            // and 18 and above uses the second tilematrixset c pattern. Both use layer point on host t0
            // and take {0} as the zoom, {1} as the column and {2} as the row.
            if (zoom >= 15 && zoom <= 17)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            else if (zoom >= 18)
            {
                url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(url);
        }
    }
}
