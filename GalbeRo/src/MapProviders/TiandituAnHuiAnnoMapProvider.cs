/*
 * Supplies the annotation layer for a vector map and pairs it with the vector base provider
 * through Overlays. GetTileImage builds a WMTS tile URL from the zoom and the tile column and row,
 * and fetches the image over HTTP. It chooses the numbered-server pattern or the api pattern based
 * on BaseConfig.IP628 and the zoom. The shared Instance is created after both patterns are set.
 */
using System;


namespace GalbeRo.MapProviders
{
    public class TiandituAnHuiAnnoMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituAnHuiAnnoMapProvider Instance;
        public static string UrlFormat;
        public static string SecureUrlFormat1;

        readonly Guid id = new Guid("83835140-89BB-492B-AE6A-7E21A7AE930B");

        readonly string name = "TiandiTu_AnHuiAnno";
        readonly string cnName = "天地图_安徽矢量注记";
        GalbeRoProvider[] overlays;


        static TiandituAnHuiAnnoMapProvider()
        {
            UrlFormat = "http://t{3}.tianditu.com/cia_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=cia_c&STYLE=cia_c&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
            SecureUrlFormat1 = "http://api.tianditu.com/cia_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=cia_c&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
            Instance = new TiandituAnHuiAnnoMapProvider();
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
                    // The list is built once and reused afterwards. It holds the base provider
                    // first and this annotation provider second.
                    overlays = new GalbeRoProvider[] 
                    { 
                        TiandituAnHuiMapProvider.Instance, //安徽矢量地图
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
                // Without IP628, levels 0 to 6 still use the numbered-server pattern.
                if (zoom <= 6)
                {
                    url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
                }
                else
                {
                    // The api pattern is given the zoom shifted down by 7, so zoom 10 requests
                    // TILEMATRIX=3, while TILECOL and TILEROW stay X and Y unchanged.
                    url = string.Format(SecureUrlFormat1, zoom - 7, pos.X, pos.Y);
                }
            }
            return GetTileImageUsingHttp(url, "");

        }

    }
}
