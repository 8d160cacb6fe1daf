using GalbeRo;
using GalbeRo.Projections;
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 安徽省卫星地图: the imagery under the Anhui road layer.
    /// </summary>
    public class TiandituAnHuiSatelliteMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituAnHuiSatelliteMapProvider Instance;

        public static string UrlFormat;
        public static string SecureUrlFormat1;

        private readonly Guid id = new Guid("8FBC9703-6F66-4C6E-B0BB-7D34131BE839");
        private readonly string name = "TiandituAnHuiSatellite";
        private readonly string cnName = "天地图安徽卫星图";
        private GalbeRoProvider[] overlays;


        /// <summary>
        /// Both formats are assigned before Instance is created, so the constructor never sees them
        /// null. CurrentId is read once, here, so every tile uses the same host number.
        /// </summary>
        static TiandituAnHuiSatelliteMapProvider()
        {
            // Placeholders: {0} is the tile matrix (zoom level), {1} is the column (pos.X) and {2}
            // is the row (pos.Y).
            UrlFormat = "http://t" + CurrentId
                + ".tianditu.cn/img_c/wmts?" +
                   "SERVICE=WMTS" + "&REQUEST=GetTile" + "&Version=1.0.0"
                + "&LAYER=img" + "&STYLE=default"
                + "&TILEMATRIXSET=c"
                + "&TILEMATRIX={0}&TILEROW={2}&TILECOL={1}";

            SecureUrlFormat1 = "http://a" + CurrentId
                + ".tianditu.cn/img_c/wmts?" +
                "SERVICE=WMTS" + "&REQUEST=GetTile" + "&Version=1.0.0"
                + "&LAYER=img" + "&STYLE=default"
                + "&TILEMATRIXSET=c"
                + "&TILEMATRIX={0}&TILEROW={2}&TILECOL={1}";

            Instance = new TiandituAnHuiSatelliteMapProvider();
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
            get { return name; }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        /// <summary>
        /// Built on first read and cached. The only layer is this provider.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        /// <summary>
        /// Picks the host by zoom, as the Anhui map does. Levels up to 6 use UrlFormat with the
        /// zoom passed through unchanged. Higher levels use SecureUrlFormat1 with the zoom lowered
        /// by 7, so zoom 9 asks for TILEMATRIX=2.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;

            if (zoom <= 6)
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            else
            {
                url = string.Format(SecureUrlFormat1, zoom - 7, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(url, "");
        }
    }
}
