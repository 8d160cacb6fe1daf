/*
 * Supplies two singleton tile sources for Xinjiang on China2000Projection, a base provider and a
 * hybrid provider. Both fill a tile-service template with zoom, column and row and a server number
 * from GetServerNum. Above a zoom threshold they switch to a second template, and that template
 * gets zoom minus one. The thresholds differ: 15 for the base provider and 13 for the hybrid. Each
 * provider caches an overlay list that pairs another provider's Instance with itself.
 */
using System;
using GalbeRo; 
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图 新疆 http://t6.tianditu.com/DataServer?T=img_c&X=27&Y=10&L=5 
    /// </summary>
    public class TiandituXinJiangMapProvider : GalbeRoProvider {
        /// <summary>
        /// Shared singleton; overlay lists elsewhere refer to this field.
        /// </summary>
        public static readonly TiandituXinJiangMapProvider Instance = new TiandituXinJiangMapProvider();

        /// <summary>
        /// {0} fills Tilematrix, {1} TileCol, {2} TileRow and {3} the server host number.
        /// </summary>
        public static string UrlFormat = "http://t{3}.tianditu.com/img_c/wmts?Service=WMTS&Version=1.0.0&Request=GetTile&Tilematrix={0}&Layer=img&Style=default&Format=tiles&TileMatrixSet=c&TileCol={1}&TileRow={2}&tk=YOUR_TIANDITU_KEY";
        /// <summary>
        /// The index meanings are the same as in UrlFormat even though TILEROW comes before
        /// TILECOL; this template has no {3}, so it needs no server number.
        /// </summary>
        public static string SecureUrlFormat1 = "http://203.0.113.10/maptsnewvector2017/maptsnewvector2018/Service?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=img&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILEMATRIX={0}&TILEROW={2}&TILECOL={1}&tk=YOUR_TIANDITU_KEY";

        private TiandituXinJiangMapProvider() {
        }

        private readonly Guid id = new Guid("D2B71990-06B9-11E4-B5C2-6045CB817F5F");
        public override Guid Id {
            get { return id; }
        }

        public override PureProjection Projection {
            get { return China2000Projection.Instance; }
        }

        private readonly string name = "TianDiTuXinJiang";
        public override string Name {
            get { return name; }
        }

        private readonly string cnName = "天地图(新疆)";    
        public override string CnName {
            get { return cnName; }
        }

        public override bool IsEmptyAreaNotReturnData {
            get { return true; }
        }

        /// <summary>
        /// Filled on first read and then kept.
        /// </summary>
        private GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays {
            get {
                if (overlays == null) {
                    // TiandituXinJiangNoAnnoMapProvider.Instance comes first, followed by this
                    // provider.
                    overlays = new GalbeRoProvider[] { TiandituXinJiangNoAnnoMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom) {
            string url;

            bool isNotUsePic1 = false;

            if(!isNotUsePic1) {
                // The server number is computed on every call, even when the URL is replaced on
                // the next lines.
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
                // The threshold has no upper bound. For example, zoom 16 with column 50 and row 20
                // gives TILEMATRIX=15&TILEROW=20&TILECOL=50, and zoom 14 keeps the primary URL
                // with Tilematrix=14.
                if(zoom >= 15) {//有些卡
                    // The second service takes a matrix level one lower than the zoom the map asks
                    // for, while the column and row go in unchanged.
                    url = string.Format(SecureUrlFormat1, (zoom-1), pos.X, pos.Y);
                }
            } else {
                url = string.Format(SecureUrlFormat1, (zoom-1), pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(url);
        }

    }

    /// <summary>
    /// 天地图 新疆 http://t6.tianditu.com/DataServer?T=img_c&X=27&Y=10&L=5 
    /// </summary>
    public class TiandituXinJiangHybridMapProvider : GalbeRoProvider {
        /// <summary>
        /// Singleton with a private constructor, like the base Xinjiang provider.
        /// </summary>
        public static readonly TiandituXinJiangHybridMapProvider Instance = new TiandituXinJiangHybridMapProvider();

        /// <summary>
        /// Uses the same two templates as TiandituXinJiangMapProvider, so tile requests differ only
        /// in the zoom threshold below.
        /// </summary>
        public static string UrlFormat = "http://t{3}.tianditu.com/img_c/wmts?Service=WMTS&Version=1.0.0&Request=GetTile&Tilematrix={0}&Layer=img&Style=default&Format=tiles&TileMatrixSet=c&TileCol={1}&TileRow={2}&tk=YOUR_TIANDITU_KEY";
        public static string SecureUrlFormat1 = "http://203.0.113.10/maptsnewvector2017/maptsnewvector2018/Service?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=img&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILEMATRIX={0}&TILEROW={2}&TILECOL={1}&tk=YOUR_TIANDITU_KEY";

        private TiandituXinJiangHybridMapProvider() {
        }

        private readonly Guid id = new Guid("8EFE59D3-A667-47E5-8926-6CCA03E33AE4");
        public override Guid Id {
            get { return id; }
        }

        public override PureProjection Projection {
            get { return China2000Projection.Instance; }
        }

        private readonly string name = "TianDiTuHybrid(XinJiang)";
        public override string Name {
            get { return name; }
        }

        private readonly string cnName = "天地图混合(新疆)";  
        public override string CnName {
            get { return cnName; }
        }

        public override bool IsEmptyAreaNotReturnData {
            get { return true; }
        }

        private GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays {
            get {
                if(overlays == null) {
                    // The satellite provider's Instance is drawn with this one; it comes first in
                    // the array.
                    overlays = new GalbeRoProvider[] { TiandituXinJiangSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom) {
            string url;

            bool isNotUsePic1 = false;

            if (!isNotUsePic1) {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
                // This switches two levels earlier than the base provider. For example, zoom 13
                // requests TILEMATRIX=12 from the second template, and zoom 12 stays on the
                // primary one.
                if(zoom >= 13) {//有些卡
                    url = string.Format(SecureUrlFormat1, (zoom-1), pos.X, pos.Y);
                }
            } else {
                url = string.Format(SecureUrlFormat1, (zoom-1), pos.X, pos.Y);
            }

            // Only the URL differs between the two branches; the download call is the same.
            return GetTileImageUsingHttp(url);
        }
    }
}
