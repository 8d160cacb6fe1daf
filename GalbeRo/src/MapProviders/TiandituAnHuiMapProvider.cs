/*
 * Fetches imagery tiles for this provider from the TILEMATRIXSET=c WMTS layer and switches between
 * two host templates depending on zoom. The static constructor builds both templates, each with a
 * host number taken from CurrentId, and then creates the shared Instance. GetTileImage formats the
 * chosen template and fetches it over HTTP, while Overlays returns a cached one-element array that
 * holds only this provider.
 */
using GalbeRo;
using GalbeRo.Projections;
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// http://t1.tianditu.cn/img_w/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0
    /// &LAYER=img&STYLE=default&TILEMATRIXSET=w&FORMAT=tiles
    /// &TILEMATRIX=2&TILEROW=0&TILECOL=3&tk=您的密钥
    /// </summary>
    public class TiandituAnHuiMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituAnHuiMapProvider Instance;

        public static string UrlFormat;
        public static string SecureUrlFormat1;

        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;


        static TiandituAnHuiMapProvider()
        {
            // Both templates use {0} for the level, {1} for the column (pos.X) and {2} for the row
            // (pos.Y), and they differ only in the host prefix.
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

            Instance = new TiandituAnHuiMapProvider();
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

        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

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

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // This local has the same name as the static template field, which is why the first
            // branch has to qualify the field with the class name.
            string UrlFormat = null;

            // Zoom 0 to 6 keeps its level number on the t-host template. From 7 up, the a-host
            // template is used with the level shifted down by 7, so zoom 7 asks for TILEMATRIX=0
            // and zoom 10 for TILEMATRIX=3.
            if (zoom <= 6)
            {
                UrlFormat = string.Format(TiandituAnHuiMapProvider.UrlFormat,
                    zoom, pos.X, pos.Y,
                    GetServerNum(pos, 7));
            }
            else
            {
                UrlFormat = string.Format(SecureUrlFormat1,
                    zoom - 7, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(UrlFormat, "");
        }
    }
}
