/*
 * Serves one region's satellite imagery as a single-layer provider on the WGS84 projection. The
 * static constructor sets three URL patterns before it creates the shared Instance, so Instance
 * never sees them unset. GetTileImage picks a pattern for each request. When BaseConfig.IP628 is
 * true it uses UrlFormat, whose t{3} host is filled from GetServerNum; otherwise it chooses
 * between the two api patterns by zoom. Each URL is then fetched through GetTileImageUsingHttp.
 */
using System;


namespace GalbeRo.MapProviders
{
    public class TiandiTuFengXianSatelliteMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuFengXianSatelliteMapProvider Instance;
        /// <summary>
        /// These patterns are static and writable and are read on every request, so a reassigned
        /// pattern takes effect on the next tile request.
        /// </summary>
        public static string UrlFormat;
        public static string SecureUrlFormat1;
        public static string SecureUrlFormat2;

        readonly Guid id = new Guid("062B3AE2-B8BE-4856-B452-EB144E92B1BF");

        readonly string name = "TiandiTu_FengXianSatellite";
        readonly string cnName = "天地图_丰县卫星地图";
        GalbeRoProvider[] overlays;


        static TiandiTuFengXianSatelliteMapProvider()
        {
            UrlFormat = "http://t{3}.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=fengxian_img&STYLE=fengxian_img&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
            SecureUrlFormat1 = "http://api.tianditu.com/fengxian_img/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=fengxian_img&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
            SecureUrlFormat2 = "http://api.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=fengxian_img&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
            Instance = new TiandiTuFengXianSatelliteMapProvider();
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override PureProjection Projection
        {
            get { return Projections.WGS84Projection.Instance; }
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
                    // Built on first read and cached, so later reads return the same one-element
                    // array.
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
                // Only a zoom below 15 reaches SecureUrlFormat1; every other level, including 15
                // to 17, uses SecureUrlFormat2. For example, zoom 12 gives TILEMATRIX=12,
                // TILECOL=X and TILEROW=Y.
                if (zoom > 17)
                {
                    url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
                }
                else if (zoom < 15)
                {
                    url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
                }
                else
                {
                    url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
                }
            }

            return GetTileImageUsingHttp(url, "");
        }


    }
}
