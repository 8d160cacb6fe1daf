/*
 * Fetches satellite image tiles over HTTP, building each request URL from a pattern chosen by zoom
 * level. The static constructor sets the three patterns before creating the shared Instance.
 * Unlike the hybrid providers, Overlays holds only this provider, so its array has a single entry.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Map provider of tiandi tu
    /// </summary>
    public class TiandiTuSuiNingSatelliteMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuSuiNingSatelliteMapProvider Instance;

        public static string UrlFormat;
        public static string SecureUrlFormat1, SecureUrlFormat2;

        readonly Guid id = new Guid("CED0C69B-BCE0-4DC7-B3AD-0A657B679AF3");
        readonly string name = "TiandiTuSuiNingSatelliteMap";
        readonly string cnName = "天地图遂宁卫星图";

        GalbeRoProvider[] overlays;

        static TiandiTuSuiNingSatelliteMapProvider()
        {
            UrlFormat = @"http://t{3}.tianditu.cn/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&LAYER=img&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}&tk=YOUR_TIANDITU_KEY";
            SecureUrlFormat1 = @"http://t0.tianditu.com/DataServer?T=img_c&x={1}&y={2}&l={0}&tk=YOUR_TIANDITU_KEY";
            SecureUrlFormat2 = @"http://t0.tianditu.com/img_w/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&STYLE=default&TILEMATRIXSET=w&FORMAT=tiles&LAYER=img&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}&tk=YOUR_TIANDITU_KEY";
            Instance = new TiandiTuSuiNingSatelliteMapProvider();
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
                if (overlays == null)
                {
                    // A one-element array built on first read and cached, so every later read
                    // returns the same array.
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = null;

            // The server number matters only for the base pattern, whose host is t{3}.
            var serverNum = GalbeRoProvider.GetServerNum(pos, 7);
            url = string.Format(UrlFormat, zoom, pos.X, pos.Y, serverNum);

            // Zoom 15 to 17 uses the DataServer pattern, and 18 to 20 uses the second pattern on
            // host t0. Any other zoom, including above 20, keeps the base URL with its
            // server-numbered host. Example: zoom 21 falls through both branches and requests
            // TILEMATRIX=21 from the base pattern.
            if (zoom >= 15 && zoom <= 17)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            else if (zoom >= 18 && zoom <= 20)
            {
                url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(url);
        }
    }
}
