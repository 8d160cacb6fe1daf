/*
 * Fetches hybrid map tiles over HTTP, choosing one of three URL patterns by zoom level and filling
 * it with the tile's zoom, column and row. The static constructor assigns the patterns and then
 * creates the shared Instance, and Overlays lists the satellite provider's Instance followed by
 * this provider.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Map provider of tiandi tu
    /// </summary>
    public class TiandiTuPiZhouHybridMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuPiZhouHybridMapProvider Instance;

        public static string UrlFormat;
        public static string SecureUrlFormat1, SecureUrlFormat2;

        readonly Guid id = new Guid("55ECCFB7-A865-43DC-B958-09D651309A39");
        readonly string name = "TiandiTuPiZhouHybridMap";
        readonly string cnName = "天地图邳州混合图";

        GalbeRoProvider[] overlays;

        static TiandiTuPiZhouHybridMapProvider()
        {
            // Only this base pattern has {3}, so only it is spread over hosts by the server
            // number; both secure patterns go to host t0.
            UrlFormat = @"http://t{3}.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&LAYER=img&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}&tk=YOUR_TIANDITU_KEY";
            SecureUrlFormat1 = @"http://t0.tianditu.com/DataServer?T=img_c&x={1}&y={2}&l={0}&tk=YOUR_TIANDITU_KEY";
            SecureUrlFormat2 = @"http://t0.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&LAYER=img&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}&tk=YOUR_TIANDITU_KEY";
            Instance = new TiandiTuPiZhouHybridMapProvider();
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

        /// <summary>
        /// 返回当前图的覆盖图
        /// <para>覆盖图是在当前图上继续叠加的，必须是属性(Projection)相同</para>
        /// </summary>
        public override GalbeRo.MapProviders.GalbeRoProvider[] Overlays
        {
            get
            {
                // Created once on first access and cached in the field; the satellite Instance is
                // read at that point, after this type's static constructor has finished.
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { TiandiTuPiZhouSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = null;

            var serverNum = GalbeRoProvider.GetServerNum(pos, 7);
            url = string.Format(UrlFormat, zoom, pos.X, pos.Y, serverNum);

            // Zoom 15 to 17 switches to the DataServer pattern with its T, x, y and l parameters,
            // and zoom 18 and above uses the second WMTS pattern. Example: zoom 16, column 3, row
            // 5 gives x=3&y=5&l=16. Zoom 14 or lower keeps the base URL.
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
