/*
 * Supplies two singleton tile sources for Jiangsu, a hybrid layer and a satellite layer, both on
 * TiandituJiangsuProjection. Each GetTileImage fills a URL template from the tile position and
 * zoom, switches to another host's template for zoom 15 through 17, and downloads the result with
 * GetTileImageUsingHttp. The hybrid provider's overlay list is the satellite provider followed by
 * itself; the satellite provider's list holds only itself.
 */
using System;
using GalbeRo; 
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图混合(江苏)
    /// http://t4.tianditu.gov.cn/DataServer?T=cia_w&X=27&Y=10&L=5
    /// </summary>
    public class TiandiTuJiangSuHybridMapProvider : GalbeRoProvider
    {
        /// <summary>
        /// Single shared instance; the private constructor keeps other code from creating more, so
        /// Overlays lists refer to the same objects.
        /// </summary>
        public static readonly TiandiTuJiangSuHybridMapProvider Instance = new TiandiTuJiangSuHybridMapProvider();

        private TiandiTuJiangSuHybridMapProvider()
        {
        }

        /// <summary>
        /// Placeholders: {0} zoom, {1} tile X, {2} tile Y, {3} the server number that GetTileImage
        /// computes with GetServerNum.
        /// </summary>
        public static string UrlFormat = "http://t{3}.tianditu.gov.cn/DataServer?T=cia_w&X={1}&Y={2}&L={0}"; 
        public static string SecureUrlFormat1 = "http://emap0.map.qq.com/?s=bl&z={0}&l=4&x={1}&y={2}";//V3.352小路牌 
        public static string SecureUrlFormat2 = "http://emap1.map.qq.com/?x={1}&y{2}&z{0}&l=1&s=st";//v3.352 文字标注 

        private readonly Guid id = new Guid("9B6DEE58-8F6E-41E8-9821-CDD31F37777F");
        public override Guid Id
        {
            get { return id; }
        }

        /// <summary>
        /// Both Jiangsu providers return the same projection, so a tile position means the same
        /// area in both layers.
        /// </summary>
        public override PureProjection Projection
        {
            get { return TiandituJiangsuProjection.Instance; }
        }

        private readonly string name = "TianDiTuHybrid(Jiangsu)";
        public override string Name
        {
            get { return name; }
        }

        private readonly string cnName = "天地图混合(江苏)";
        public override string CnName
        {
            get { return cnName; }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            get { return true; }
        }

        /// <summary>
        /// Built on first read and then reused, so later calls return the same array.
        /// </summary>
        private GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // The satellite layer comes first and this provider second.
                    overlays = new GalbeRoProvider[] { TiandiTuJiangSuSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom) {
            string url;

            // While this is false, the primary template is used first and then replaced for the
            // zoom range checked below.
            bool isNotUsePic1 = false;//tk 会失效

            if(!isNotUsePic1) {
                // GetServerNum gets the tile position and 7, and its result fills {3}.
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
                // Covers zoom 15, 16 and 17 only. For example, zoom 16 with X 100 and Y 40 gives
                // z=16&l=4&x=100&y=40 on the other host, while zoom 18 keeps the primary URL.
                if(zoom >= 15 && zoom < 18) {
                    url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
                }
            } else {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            

            // The finished URL is the only input to the download.
            return GetTileImageUsingHttp(url);
        }

    }

    /// <summary>
    /// 天地图江苏专用提供程序
    /// http://t4.tianditu.gov.cn/DataServer?T=img_c&X=27&Y=10&L=5
    /// </summary>
    public class TiandiTuJiangSuSatelliteMapProvider : GalbeRoProvider
    {
        /// <summary>
        /// Same singleton pattern as the hybrid provider, whose overlay list reads this field.
        /// </summary>
        public static readonly TiandiTuJiangSuSatelliteMapProvider Instance = new TiandiTuJiangSuSatelliteMapProvider();
        private TiandiTuJiangSuSatelliteMapProvider()
        {
        }
        public static string UrlFormat = "http://t{3}.tianditu.gov.cn/DataServer?T=img_c&X={1}&Y={2}&L={0}";//4587 1206 13    
        public static string SecureUrlFormat1 = "http://emap3.map.qq.com/mapplat/satellite_map/1/4/3203/1592/4145.jpg? version=1.1.2018.9.19"; //V3.352小路牌 
        public static string SecureUrlFormat2 = "http://emap1.map.qq.com/?s=img&x={1}&y={2}&z={0}";//v3.352 文字标注 

        private readonly Guid id = new Guid("2DAB201C-92B3-8BED-8402-CDD31F37777F");
        public override Guid Id
        {
            get { return id; }
        }

        public override PureProjection Projection
        {
            get { return TiandituJiangsuProjection.Instance; }
        }

        private readonly string name = "TianDiTuSatellite(Jiangsu)";
        public override string Name
        {
            get { return name; }
        }

        private readonly string cnName = "天地图卫星(江苏)";
        public override string CnName
        {
            get { return cnName; }
        }

        private GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // The satellite layer has no other layer beneath it.
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }
        public override PureImage GetTileImage(GPoint pos, int zoom) {
            string url;

            bool isNotUsePic1 = false;//tk 会失效

            if (!isNotUsePic1) {
                // Same primary template scheme as the hybrid provider: zoom, X, Y, then the server
                // number.
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
                // For zoom 15 through 17 this uses SecureUrlFormat2, which holds {0}, {1} and {2},
                // and the zoom value goes in unchanged.
                if(zoom >= 15 && zoom < 18) {
                    url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
                }
            } else {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }


            return GetTileImageUsingHttp(url);
        }

    }
}
