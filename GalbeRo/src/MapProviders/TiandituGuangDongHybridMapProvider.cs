/*
 * Supplies the annotation layer of a hybrid view and pairs it with the imagery base provider
 * through Overlays. IsEmptyAreaNotReturnData is overridden to true. GetTileImage builds a WMTS URL
 * from the zoom and tile position, then downloads the tile over HTTP. It uses the numbered-server
 * pattern when BaseConfig.IP628 is set or the zoom is below 7, and the api pattern otherwise.
 */
using System;


namespace GalbeRo.MapProviders
{
    public class TiandituGuangDongHybridMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituGuangDongHybridMapProvider Instance;
        public static string UrlFormat;
        public static string SecureUrlFormat1;

        readonly Guid id = new Guid("918C7EBC-30E3-4520-BFD9-A80616D01C13");

        readonly string name = "TiandiTu_GuangDongHybrid";
        readonly string cnName = "天地图_广东影像注记";
        GalbeRoProvider[] overlays;


        static TiandituGuangDongHybridMapProvider()
        {
            UrlFormat = "http://t{3}.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=img_c&STYLE=img_c&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
            SecureUrlFormat1 = "http://api.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=img_c&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
            // Instance is created last, so the patterns above are already set when the first tile
            // is requested.
            Instance = new TiandituGuangDongHybridMapProvider();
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

        public override bool IsEmptyAreaNotReturnData
        {
            get { return true; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // Built once and cached, with the base provider first and this provider
                    // second.
                    overlays = new GalbeRoProvider[] 
                    { 
                        TiandituGuangDongSatelliteMapProvider.Instance, //卫星图广东矢量底图
                        this //注记
                    };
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
                // Only the numbered-server call passes GetServerNum's result for the {3} host. The
                // zoom is passed unchanged in both branches, so zoom 7 requests TILEMATRIX=7.
                if (zoom < 7)  //广东矢量地图在小于7级的时候，用正常的url获取，7级及以上使用特殊的url获取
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
