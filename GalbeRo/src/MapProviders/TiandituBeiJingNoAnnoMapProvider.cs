/*
 * Provides imagery without annotation as a single-layer provider whose Overlays holds only itself.
 * GetTileImage fills the zoom and the tile column and row into one of two WMTS URL patterns and
 * downloads the tile over HTTP. The numbered-server pattern also takes a server number from
 * GetServerNum for its t{3} host. The shared Instance is created after both patterns are assigned.
 */
using System;


namespace GalbeRo.MapProviders
{
    public class TiandituBeiJingNoAnnoMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituBeiJingNoAnnoMapProvider Instance;
        public static string UrlFormat;
        public static string SecureUrlFormat1;

        readonly Guid id = new Guid("3B80F2DD-BE5D-4165-84D7-AF53BE4A25ED");

        readonly string name = "TiandiTu_BeiJingNoAnno";
        readonly string cnName = "天地图_北京影像无注记";
        GalbeRoProvider[] overlays;


        static TiandituBeiJingNoAnnoMapProvider()
        {
            // Placeholders: {0} is the zoom, {1} the column X, {2} the row Y and {3} the server
            // number.
            UrlFormat = "http://t{3}.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=img_c&STYLE=img_c&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
            SecureUrlFormat1 = "http://api.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=img_c&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
            Instance = new TiandituBeiJingNoAnnoMapProvider();
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return name; }
        }


        public override string CnName
        {
            get { return cnName; }
        }


        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // Created on first access and returned on every later call.
                    overlays = new GalbeRoProvider[] { this }; //卫星图只支持单图层
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;

            if (BaseConfig.IP628)
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7)); //根据数据文档，天地图最多有12个并行服务器
            }
            else
            {
                // Without IP628 the choice depends on the zoom: levels up to 8 use UrlFormat with
                // a server number, while 9 and above use the api pattern, which has no server
                // placeholder.
                if (zoom < 9)
                {
                    url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
                }
                else
                {
                    url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
                }
            }
            return GetTileImageUsingHttp(url, "");
        }


    }
}
