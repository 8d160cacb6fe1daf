/*
 * Defines four tile providers for regional Tianditu imagery and road maps, each a singleton built
 * in its static constructor. Each static constructor fills URL format strings from
 * GoogleChinaHybridMapProvider.MakeTiandituProvider before creating the instance. GetTileImage
 * picks one of those formats by zoom level, fills in zoom and tile X/Y, and downloads the tile
 * through GetTileImageUsingHttp. The Overlays property decides which providers are drawn together:
 * some list only themselves, while the Anhui and Jinhua annotated providers list a base provider
 * first and themselves second.
 */
using System;
using GalbeRo.Projections;
using System.Drawing.Imaging;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图徐州卫星地图
    /// </summary>
    public class TiandiTuXuZhouMapProvider : GalbeRoProvider
    {
        #region Fields

        public static readonly TiandiTuXuZhouMapProvider Instance;

        public static string UrlFormat;
        public static string SecureUrlFormat1;
        public static string SecureUrlFormat2;

        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;

        #endregion

        /// <summary>
        /// Format strings are assigned before Instance is created, so the singleton can build tile
        /// URLs as soon as it exists.
        /// </summary>
        static TiandiTuXuZhouMapProvider()
        {
            // The same factory is called with 0, 1 and 2; which format serves which zoom range is
            // decided only by the thresholds in GetTileImage.
            UrlFormat = GoogleChinaHybridMapProvider.MakeTiandituProvider(1);
            SecureUrlFormat1 = GoogleChinaHybridMapProvider.MakeTiandituProvider(0);
            SecureUrlFormat2 = GoogleChinaHybridMapProvider.MakeTiandituProvider(2);

            Instance = new TiandiTuXuZhouMapProvider();
        }

        #region GMapProvider Members

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Uses the Jiangsu-specific projection rather than the base provider's, so tile X/Y here
        /// follow that projection's grid.
        /// </summary>
        public override PureProjection Projection
        {
            get
            {
                return TiandituJiangsuProjection.Instance;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        /// <summary>
        /// Built on first read and reused afterwards; this provider is drawn alone.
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

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            // UrlFormat is the default and takes a fourth argument from GetServerNum(pos, 7); the
            // other two formats receive only zoom, X and Y.
            url = String.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            // Three zoom bands: below 15 keeps UrlFormat, 15 to 17 uses SecureUrlFormat1, 18 and
            // above uses SecureUrlFormat2. For example, zoom 16 takes SecureUrlFormat1 and zoom 19
            // takes SecureUrlFormat2.
            if (zoom >= 15)
            {
                if (zoom < 18)
                {
                    url = String.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
                }
                else
                {
                    url = String.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
                }
            }

            // The static format fields are read on every call, so reassigning them changes the
            // URLs of all later requests.
            return GetTileImageUsingHttp(url, "");
        }

        #endregion
    }

    /// <summary>
    /// 海南卫星地图
    /// </summary>
    public class TiandituHaiNanSatelliteMapProvider : TiandituProviderBase4326
    {
        #region Fields

        public static readonly TiandituHaiNanSatelliteMapProvider Instance;

        public static string UrlFormat;
        public static string SecureUrlFormat1;

        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;

        #endregion

        /// <summary>
        /// Only two formats are needed here, since GetTileImage switches at a single zoom
        /// threshold.
        /// </summary>
        static TiandituHaiNanSatelliteMapProvider()
        {
            UrlFormat = GoogleChinaHybridMapProvider.MakeTiandituProvider(1);
            SecureUrlFormat1 = GoogleChinaHybridMapProvider.MakeTiandituProvider(0);

            Instance = new TiandituHaiNanSatelliteMapProvider();
        }

        #region GMapProvider Members

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        /// <summary>
        /// Lazily created single-entry array holding this provider.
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

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            url = String.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            // Zoom 12 and above switch to SecureUrlFormat1; zoom 11 still uses UrlFormat together
            // with the server number.
            if (zoom >= 12)
            {
                url = String.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(url, "");
        }

        #endregion
    }

    /// <summary>
    /// 安徽省道路地图
    /// </summary>
    public class TiandituAnHuiHybridMapProvider : TiandituProviderBase4326
    {
        #region Fields

        public static readonly TiandituAnHuiHybridMapProvider Instance;

        public static string UrlFormat;
        public static string SecureUrlFormat1;
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;

        #endregion

        static TiandituAnHuiHybridMapProvider()
        {
            UrlFormat = GoogleChinaHybridMapProvider.MakeTiandituProvider(1);
            SecureUrlFormat1 = GoogleChinaHybridMapProvider.MakeTiandituProvider(0);

            Instance = new TiandituAnHuiHybridMapProvider();
        }

        #region GMapProvider Members

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        /// <summary>
        /// Reports true unconditionally, for every tile and zoom level.
        /// </summary>
        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The Anhui satellite provider comes first and this provider second, so this road layer is
        /// paired with satellite imagery rather than drawn alone.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] {TiandituAnHuiSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            url = String.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            // Above zoom 14 the requested level is shifted down by 7 before formatting, while X
            // and Y stay unchanged. For example, zoom 15 is sent as 8 and zoom 18 as 11; zoom 14
            // and below keep the real zoom in UrlFormat.
            if (zoom > 14)
            {
                url = String.Format(SecureUrlFormat1, zoom - 7, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(url, "");
        }

        #endregion
    }

    /// <summary>
    /// 天地图金华地图（带注记）
    /// </summary>
    public class TiandiTuJinHuaMapProviderWithAnno : GalbeRoProvider
    {

        #region Fields

        public static readonly TiandiTuJinHuaMapProviderWithAnno Instance;

        public static string UrlFormat;
        public static string SecureUrlFormat1;
        public static string SecureUrlFormat2;

        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;

        #endregion

        /// <summary>
        /// SecureUrlFormat2 is assigned before SecureUrlFormat1 here, but all three are ready
        /// before Instance is constructed.
        /// </summary>
        static TiandiTuJinHuaMapProviderWithAnno()
        {
            UrlFormat = GoogleChinaHybridMapProvider.MakeTiandituProvider(1);
            SecureUrlFormat2 = GoogleChinaHybridMapProvider.MakeTiandituProvider(2);

            SecureUrlFormat1 = GoogleChinaHybridMapProvider.MakeTiandituProvider(0);

            Instance = new TiandiTuJinHuaMapProviderWithAnno();
        }

        #region GMapProvider Members

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Uses the WGS84 projection, unlike the Xuzhou provider, which uses the Jiangsu
        /// projection.
        /// </summary>
        public override PureProjection Projection
        {
            get
            {
                return WGS84Projection.Instance;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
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

        /// <summary>
        /// TiandiTuJinHuaMapProvider.Instance is listed before this provider, so the base map comes
        /// first and this annotated provider second.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { TiandiTuJinHuaMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            url = String.Format(UrlFormat, zoom, pos.X,pos.Y, GetServerNum(pos, 7));
            // Same zoom bands as the Xuzhou provider: below 15 uses UrlFormat, 15 to 17 uses
            // SecureUrlFormat1, and 18 and above uses SecureUrlFormat2.
            if (zoom >= 15)
            {
                if (zoom < 18)
                {
                    url = String.Format(SecureUrlFormat1, zoom, pos.X,pos.Y);
                }
                else
                {
                    url = String.Format(SecureUrlFormat2, zoom, pos.X,pos.Y);
                }
            }

            return GetTileImageUsingHttp(url, "");
        }

        #endregion
    }
}
