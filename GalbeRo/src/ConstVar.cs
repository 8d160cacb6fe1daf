/*
 * Holds program-wide settings in one static class: URL templates for tile, geocoding and update
 * requests, version and service strings, edition messages, and default colours, pens and brushes
 * for drawing map features. UserConfig is created by its own field initializer as a new ConfigUser
 * for the Mercator product type. The static constructor then sets the feature defaults,
 * RectifyTool and the server and token strings. The style getters read defaultColor, routeColor
 * and strokeScale. The polygon highlight pen and brush are cached after their first read, the two
 * point strokes share one pen, and every other style getter allocates a new pen or brush per call.
 */
namespace GalbeRo
{
    using ICSharpCode.SharpZipLib.Zip;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using GalbeRo.Util;

    public class ConstVar
    {
        /// <summary>
        /// The field initializer builds a fresh ConfigUser with ProductType.Mercator when the class
        /// initializes. All readers share that object until something replaces this public field.
        /// </summary>
        public static ConfigUser UserConfig = new ConfigUser(ConfigUser.ProductType.Mercator);
        /// <summary>
        /// Static readonly, so only the static constructor below can assign it.
        /// </summary>
        public static readonly RectifyTool RectifyTool;
        /// <summary>
        /// Const strings are copied into each referencing assembly at compile time, so a changed
        /// value needs those assemblies rebuilt.
        /// </summary>
        public const string VERSION = "7.2.1";
        public const string VERSION_CONTROL = "2.0";
        public const string CONFIG_USER_FILE_NAME = "ConfigUser.xml";
        public const string TILERMAP_IP = "203.0.113.10";
        /// <summary>
        /// The update-check and list files sit on the same host as TILERMAP_IP.
        /// </summary>
        public const string NEW_VERSION_URL = "http://203.0.113.10/version.txt";
        public const string HOSTS_URL = "http://203.0.113.10/hosts.txt";
        public const string VGE_URL = "http://203.0.113.10/vge_n2.txt";
        public const string HOSTS_IP_URL = "http://203.0.113.10/hosts_ip.txt";
        public const string TDT_URL = "http://203.0.113.10/tdt_n1.txt";
        public const string GEOVISEARTH_URL = "http://203.0.113.10/gve_n1.txt";
        public const string TAOBAO_URL = "http://203.0.113.10/taobao.txt";
        public const string TAOBAO_FINAL_URL = "https://item.taobao.com/item.htm?id=000000000000";
        public const string QQGROUP_URL = "http://203.0.113.10/qqgroup.txt";
        public const string QQGROUP_FINAL_URL = "http://shang.qq.com/wpa/qunwpa?idkey=YOUR_QQ_GROUP_IDKEY";
        public const string VGE_N2 = "m@416115521#988#h@416115521#t@132,r@416115521#GoogleEarth/7.3.6.9796#$YOUR_GEAUTH_PAYLOAD";
        public const string VGE_USER_AGENT = "GoogleEarth/7.3.6.9796";
        public const string GOOGLE_SERVER_APIS = "googleapis.com";
        /// <summary>
        /// Static and not const, because the static constructor computes it at run time.
        /// </summary>
        public static string GOOGLE_SERVER;
        public static string GOOGLE_SERVER_CHINA;
        public const string GOOGLE_SECURE_WORD = "Galileo";
        public const string GOOGLE_VER_STREET = "m@416115521";
        public const string GOOGLE_VER_SATELLITE = "988";
        public const string GOOGLE_VER_ROAD = "h@416115521";
        public const string GOOGLE_VER_TERRAIN = "t@132,r@416115521";
        public const string GOOGLE_V1 = "v=";
        public const string GOOGLE_V2 = "v=s@";
        public const string GOOGLE_V3 = "imgtp=png32&lyrs=";
        public const string GOOGLE_SCALE = "&scale=2";
        public const string GOOGLE_STYLE_NO_ANNO = "&apistyle=s.t%3A3%7Cs.e%3Al.t%7Cp.v%3Aoff%2Cs.t%3A2%7Cp.v%3Aoff%2Cs.t%3A1%7Cs.e%3Al%7Cp.v%3Aoff%2Cs.t%3A5%7Cs.e%3Al%7Cp.v%3Aoff%2Cs.e%3Al%7Cp.v%3Aoff&style=api%7Csmartmaps";
        public const string GOOGLE_STYLE_ROAD = "&apistyle=s.t%3A2%7Cp.v%3Aoff%2Cs.t%3A1%7Cs.e%3Al%7Cp.v%3Aoff%2Cs.t%3A5%7Cs.e%3Al%7Cp.v%3Aoff&style=api%7Csmartmaps";
        /// <summary>
        /// Format template: {0} fills the start of the query string, then x, y and zoom. The China
        /// variant below only adds gl=cn.
        /// </summary>
        public const string GOOGLE_MAP_URL = "https://www.google.com/maps/vt?{0}&x={1}&y={2}&z={3}";
        public const string GOOGLE_CHINA_MAP_URL = "https://www.google.com/maps/vt?{0}&gl=cn&x={1}&y={2}&z={3}";
        public const string GOOGLE_NIGHT_URL = "http://blue-marble.de/google/tiles_n2012/{0}{3}/{0}_{1}_{2}.jpg";
        public const string GOOGLE_MAP_EARTHOL_URL = "https://box{3}.earthol.com/map.jpg?lyrs=y&gl=cn&x={0}&y={1}&z={2}";
        /// <summary>
        /// x is written as {2}{3} and s as {6}{7}, so each is two arguments placed side by side
        /// with no separator.
        /// </summary>
        public const string GOOGLE_MAP_CHINA_URL = "http://mt{0}.google.cn/maps/vt/{1}&hl=zh-CN&gl=cn&x={2}{3}&y={4}&z={5}&s={6}{7}";
        public const string GE_AUTH_URL = "https://kh.google.com/geauth?ct=pro";
        public const string GE_DBROOT_URL = "https://kh.google.com/dbRoot.v5?hl=en";
        /// <summary>
        /// Argument 1 is written before argument 0, so callers must order values by index, not by
        /// position in the text; the next template does the same.
        /// </summary>
        public const string GE_Q2_URL = "https://kh.google.com/flatfile?q2-{1}-q.{0}";
        public const string GE_SAT_TILE_I_URL = "https://kh.google.com/flatfile?f1-{1}-i.{0}";
        public const string GE_TER_TILE_T_URL = "https://kh.google.com/flatfile?f1c-{0}-t.{1}";
        /// <summary>
        /// WMTS GetTile template with eight slots: host digit, path segment, LAYER, TILEMATRIXSET,
        /// column, row, TILEMATRIX and the tk value, in that index order.
        /// </summary>
        public const string TDT_MAP_URL = "https://t{0}.tianditu.gov.cn/{1}/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER={2}&STYLE=default&TILEMATRIXSET={3}&FORMAT=tiles&TILECOL={4}&TILEROW={5}&TILEMATRIX={6}&tk={7}";
        /// <summary>
        /// Null unless assigned at run time.
        /// </summary>
        public static string TDT_USER_Key;
        public const string TDT_OFFICIAL_Key = "YOUR_TIANDITU_KEY";
        public const string BAIDU_VER_STREET = "088";
        public const string BAIDU_UPDATE_DATE = "20230314";
        public const string BAIDU_VER_SATELLITE = "009";
        public const string BAIDU_VER_ROAD = "083";
        public const string BAIDU_VER_HYBRID = "083";
        public const string BAIDU_MAP_URL = "http://online{0}.map.bdimg.com/tile/?qt=vtile&x={1}&y={2}&z={3}&styles=pl&udt={4}";
        public const string BAIDU_KEY = "YOUR_BAIDU_KEY";
        public const string BAIDU_KEY_FOR_GEOCOIDNG = "YOUR_BAIDU_GEOCODING_KEY";
        public const string BAIDU_STYLE_MAP_URL = "http://api{0}.map.bdimg.com/customimage/tile?&x={1}&y={2}&z={3}&customid={4}";
        /// <summary>
        /// The host is web, then argument 0, a literal 0, then argument 1; for example, 0 and 1
        /// give web001.
        /// </summary>
        public const string AMAP_URL = "http://web{0}0{1}.is.autonavi.com/appmaptile?style={2}&x={3}&y={4}&z={5}&lang=zh_cn&size=1&scale=1";
        public const string AMAP_ROAD_URL = "http://wp{0}0{1}.is.autonavi.com/appmaptile?style={2}&x={3}&y={4}&z={5}&lang=zh_cn&size=1&scale=1";
        public const string AMAP_BUILDING_URL = "http://203.0.113.10/vector/buildings/{0}.txt";
        public const string TENCENT_MAP_URL = "http://rt{0}.map.gtimg.com/realtimerender?z={1}&x={2}&y={3}&type=vector&style=0";
        public const string TENCENT_SAT_URL = "http://p{0}.map.gtimg.com/{1}/{2}.{3}";
        public const string TENCENT_TER_URL = "http://p{0}.map.gtimg.com/{1}/{2}.{3}";
        public const string TENCENT_TER_ANNO_URL = "http://rt{0}.map.gtimg.com/tile?z={1}&x={2}&y={3}&type=vector&styleid=3&v=1.1";
        public const string TENCENT_KEY_FOR_POI_1 = "YOUR_TENCENT_POI_KEY";
        public const string TENCENT_KEY_FOR_GEOCODING = "YOUR_TENCENT_GEOCODING_KEY";
        public const string AMAP_KEY_FOR_GEOCODING = "YOUR_AMAP_GEOCODING_KEY";
        public const string ARCGIS_MAP_URL = "http://cache1.arcgisonline.cn/arcgis/rest/services/{0}/MapServer/tile/{1}/{2}/{3}";
        public const string ARCGIS_MAP_BLUE_URL = "http://map.geoq.cn/ArcGIS/rest/services/ChinaOnlineStreetPurplishBlue/MapServer/tile/{0}/{1}/{2}";
        public const string ARCGIS_SAT_URL = "http://wayback.maptiles.arcgis.com/arcgis/rest/services/World_Imagery/WMTS/1.0.0/default028mm/MapServer/tile/{0}/{1}/{2}";
        public const string ARCGIS_HYBRID_URL = "http://services.arcgisonline.com/ArcGIS/rest/services/Reference/World_Transportation/MapServer/tile/{0}/{1}/{2}";
        public const string BING_MAP_URL = "http://ecn.t{0}.tiles.virtualearth.net/tiles/r{1}?g={2}&mkt={3}&lbl=l1&stl=h&shading=hill&n=z{4}";
        public const string BING_SAT_URL = "http://ak.dynamic.t{0}.tiles.virtualearth.net/comp/ch/{1}?mkt=zh-cn&it=A&shading=hill&og=56&n=z";
        public const string BING_HYBRID_URL = "http://ecn.t{0}.tiles.virtualearth.net/tiles/h{1}.jpeg?g={2}&mkt={3}&n=z{4}";
        public const string BING_MAP_CHINA_URL = "http://r{0}.tiles.ditu.live.com/tiles/r{1}.png?g={2}&mkt={3}";
        public const string OSM_MAP_URL = "http://{0}.tile.openstreetmap.org/{1}/{2}/{3}.png";
        public const string OSM_CYCLE_URL = "http://{0}.tile.opencyclemap.org/cycle/{1}/{2}/{3}.png";
        public const string AIS_SEA_MAP_URL = "https://ais.msa.gov.cn/api/tilev2/{0}/{1}/{2}";
        public const string SHIPXY_SEA_MAP_URL = "http://m11.shipxy.com/tile.c?l=Na&m=o&z={0}&y={1}&x={2}";
        public const string SHIPXY_SHIP_MAP_URL = "http://r2.shipxy.com/r2/sp.dll?cmd=112&scode=11111111&z={0}&y={1}&x={2}";
        public const string GEOQ_MAP_URL = "http://thematic.geoq.cn/arcgis/rest/services/ThematicMaps/{0}/MapServer/tile/{1}/{2}/{3}";
        /// <summary>
        /// Argument 0 fills two places, and arguments 4 and 5 appear first in the text.
        /// </summary>
        public const string SOLAR_MAP_URL = "http://tiles{4}.solargis.com/{5}/{0}/{3}/z{0}_{1}x{2}.jpg";
        /// <summary>
        /// Fixed 256 by 256 PNG in EPSG:900913; {1} takes the whole BBOX value as one string.
        /// </summary>
        public const string ERDASAPOLLO_MAP_URL = "http://globeland30.org:8088/erdas-apollo/coverage/GlobeLand30_2020?LAYERS=globeland30_2017_antarctica_0%2Cglobeland30_2017_0&TRANSPARENT=TRUE&FORMAT=image%2Fpng&SERVICE=WMS&VERSION=1.1.1&REQUEST=GetMap&STYLES={0}&exceptions=application%2Fvnd.ogc.se_inimage&SRS=EPSG%3A900913&BBOX={1}&WIDTH=256&HEIGHT=256";
        public const string SELVANOR_MAP_URL = "http://tilecache.example/map/selvanor/{1}/{0}.png";
        public const string SELVANOR_ONLINE_MAP_URL = "http://hbpic{0}.go2map.com/seamless1/{4}/mappic/png{3}/{1},{2}.jpg?v=2019618";
        public const string MARS_MAP_URL = "http://203.0.113.10/vector/marstiles/{0}/{1}.png";
        public const string MAPBOX_MAP_URL = "https://api.mapbox.com/v4/mapbox.satellite/{0}/{1}/{2}.webp?sku=101AB45AqTS9H&access_token={3}";
        public const string GEOVISEARTH_MAP_URL = "https://tiles{3}.geovisearth.com/base/v1/img/{0}/{1}/{2}?format=webp&token={4}";
        public const string GEOVISEARTH_HYBRID_MAP_URL = "https://tiles{3}.geovisearth.com/base/v1/cia/{0}/{1}/{2}?format=webp&tmsIds=w&token={4}";
        /// <summary>
        /// MAPBOX_USER_KEY stays null unless assigned. GEOVISEARTH_USER_KEY gets a placeholder
        /// token in the static constructor.
        /// </summary>
        public static string MAPBOX_USER_KEY;
        public static string GEOVISEARTH_USER_KEY;
        /// <summary>
        /// The only instance field, so it can be read only through a ConstVar object.
        /// </summary>
        public string GOOGLE_API_KEY;
        public const string NT88 = "A4QiBtHm+5pcStMR8T6jgg==";
        /// <summary>
        /// Red at alpha 0x66 (102 of 255). The highlight getters keep its RGB and substitute their
        /// own alpha.
        /// </summary>
        private static Color defaultColor = Color.FromArgb(0x66, 0xff, 0, 0);
        private static Color routeColor = Color.FromArgb(0x77, 0x88, 0x99, 170);
        /// <summary>
        /// At 1, polygon highlight width is 3 and the scaled colour channels are 255. Values above
        /// 1 overflow those channels, and Color.FromArgb throws ArgumentException.
        /// </summary>
        private static int strokeScale = 1;
        private static Pen polygonHighlightStroke = null;
        private static Brush polygonHighlightFill = null;
        /// <summary>
        /// Shared by DefaultPointStroke and DefaultPointHighlightStroke, so a change to its colour
        /// or width, or disposing it, affects both.
        /// </summary>
        private static Pen pointStroke = new Pen(Color.FromArgb(150, 0, 0, 0xff), 2f);
        private static Pen extraStroke = null;
        private static Brush extraFill = null;
        internal const string MQD = "ughx/dnGq5Hvtmsy24xTLw==";
        internal const string MQI = "0l68bdLkJG8GlQuCuUbdqg==";
        internal const string MQU = "m+oIZ/fOb3A=";
        internal const string MQP = "Yo3J0yE3ypG7Bm29c/UxSQ==";
        internal const string POT = "YqnjcmtZrfU=";
        internal const string GOOGLE_KEY_FOR_ELEVATION = "";
        internal const string EGHOST = "kh.google.com";
        /// <summary>
        /// Ends with a dot so only a final octet has to be appended.
        /// </summary>
        internal const string EGIP150 = "180.163.150.";
        internal const string EGIP151 = "180.163.151.";
        internal const string EGIP39 = "/GcrxZ/gC3QQ80ik5V4ILA==";
        internal const string EGIP40 = "/GcrxZ/gC3S+y9ASBzqb5g==";
        internal const string EGIP41 = "/GcrxZ/gC3TJKfqtsS4c9A==";
        internal const string EGIP43 = "/GcrxZ/gC3Rs7no29xm2eg==";
        internal const string EGIP48 = "/GcrxZ/gC3RVqbUfbxt4qg==";
        internal const string EGIP50 = "/GcrxZ/gC3TjQS70Dp30YQ==";
        internal const string EGIP51 = "/GcrxZ/gC3RjyC2WibWy0Q==";
        /// <summary>
        /// Chinese user messages about edition limits: missing features, watermarks and capped
        /// query, export or download counts. Entries 0 and 2 match, as do 1 and 3.
        /// </summary>
        public const string LIC_P_0 = "您使用的版本不提供此功能，请购买/升级。";
        public const string LIC_P_1 = "您使用的版本会有水印，请购买/升级。";
        public const string LIC_P_2 = "您使用的版本不提供此功能，请购买/升级。";
        public const string LIC_P_3 = "您使用的版本会有水印，请购买/升级。";
        public const string LIC_P_4 = "您使用的版本只能查询500条/导出100条，请购买/升级。";
        public const string LIC_P_5 = "您使用的版本只能选择2000条以内的数据下载，请缩小下载范围！";
        public const string LIC_P_6 = "您使用的版本只能导出部分数据，请购买/升级。";
        public const string LIC_P_7 = "您使用的版本只能导出导出100条，请购买/升级。";
        public const string GOWENPP = "WHnsXaywaeqH+PmUlJ/5WMGQ1soFJBDO4PiLUCBufhuoQGzZxDeoWu5u2gX5kQtbvCIy43BURlMo4euqhBRb7TQIGZOugGYGP8NbxE5OS1xXoi1mP/3P4a4oxk0LyEg8";
        public const string GOWENGG = "WHnsXaywaeqH+PmUlJ/5WMGQ1soFJBDOn7QbTVgw5mPILU1zgNPMdSVJAh21cKNmzIp9a9RQnQdCPQEFjQthC5qgmgtCIcsODL9k0siaPNh0sroD7DziVg==";
        public const string GASRTYG = "WHnsXaywaeqH+PmUlJ/5WMGQ1soFJBDOn7QbTVgw5mP5IMY6ILwZtxzErbx5c9qJzIp9a9RQnQdCPQEFjQthC5qgmgtCIcsODL9k0siaPNh0sroD7DziVg==";
        public const string UPSTR = "WHnsXaywaeosph3ZB1amnMpu3gV4YM9FNZhuVdqP/hWSFDeWiv4s6cxIRwHcSGz38nsHV2ddraFGPpOEJYQyuqtyfBPP8gBg0AIUZDdxW8wTo7J41gh/0A/ILThTLRwy86GwVAoPOjI0ORkAeAJ5tQ==";

        /// <summary>
        /// Public constructor; the only per-object member is GOOGLE_API_KEY.
        /// </summary>
        public ConstVar()
        {
        }

        static ConstVar()
        {
            // Runs once before first static access, after all static field initializers, so
            // UserConfig, defaultColor and pointStroke already exist at this point.
            DefaultFeatureColor = Color.Red;
            FeaturePointSize = 10;
            RectifyTool = RectifyTool.Instance;
            // Prefix text joined to the decimal string of a hex literal; the China server reuses
            // the number with another prefix.
            GOOGLE_SERVER = "178." + 0x9856f.ToString();
            GOOGLE_SERVER_CHINA = "179." + 0x9856f.ToString();
            GEOVISEARTH_USER_KEY = "YOUR_GEOVISEARTH_TOKEN";
        }

        /// <summary>
        /// Later changes reach the per-call point fills, but not the polygon highlight pen and
        /// brush once they are cached.
        /// </summary>
        public static Color DefaultColor
        {
            get
            {
                return defaultColor;
            }
            set
            {
                defaultColor = value;
            }
        }

        public static Pen DefaultPolygonHighlightStroke
        {
            get
            {
                // The pen is created only on the first read and reuses the defaultColor of that
                // moment. Bevel joins flatten sharp polygon corners.
                if (polygonHighlightStroke == null)
                {
                    // Alpha 0x8c (140) over defaultColor's RGB; width is strokeScale times 3, so 3
                    // at the default scale of 1.
                    Pen pen = new Pen(Color.FromArgb(0x8c, defaultColor), (float)strokeScale * 3f) {
                        LineJoin = LineJoin.Bevel
                    };
                    polygonHighlightStroke = pen;
                }
                return polygonHighlightStroke;
            }
        }

        public static Brush DefaultPolygonHighlightFill
        {
            get
            {
                if (polygonHighlightFill == null)
                {
                    // Cached on first read. Alpha 0x19 (25 of 255, about 10%) gives a faint tint
                    // of defaultColor.
                    polygonHighlightFill = new SolidBrush(Color.FromArgb(0x19, defaultColor));
                }
                return polygonHighlightFill;
            }
        }

        public static Pen DefaultPointHighlightStroke
        {
            get
            {
                return pointStroke;
            }
        }

        public static Brush DefaultPointHighlightFill
        {
            get
            {
                // Same colour as the polygon highlight fill, but a new brush on every read, so it
                // tracks DefaultColor changes.
                return new SolidBrush(Color.FromArgb(0x19, defaultColor));
            }
        }

        public static Pen DefaultPointStroke
        {
            get
            {
                return pointStroke;
            }
        }

        public static Brush DefaultPointFill
        {
            get
            {
                // defaultColor with its own alpha, as a new brush per read.
                return new SolidBrush(defaultColor);
            }
        }

        public static Pen DefaultRouteStroke
        {
            get
            {
                Pen pen = new Pen(routeColor, 5f);
                // The round anchor goes on the last point and the arrowhead on the first point of
                // a drawn line, on a new 5-wide pen each call.
                pen.EndCap = LineCap.RoundAnchor;
                pen.StartCap = LineCap.ArrowAnchor;
                return pen;
            }
        }

        public static Pen DefaultRectangleStroke
        {
            get
            {
                // The three-argument FromArgb gives an opaque dark grey, width 1.
                return new Pen(Color.FromArgb(0x33, 0x33, 0x33), 1f);
            }
        }

        public static Brush DefaultRectangleFill
        {
            get
            {
                // Alpha 0x80 (128), half-transparent dark blue.
                return new SolidBrush(Color.FromArgb(0x80, 0, 0, 0x80));
            }
        }

        public static Pen DefaultPolygonStroke
        {
            get
            {
                // Red is strokeScale * 0xff. At 1 this is (128, 255, 255, 0), yellow; at 0 it is
                // green; at 2 the 510 is out of range and the constructor throws.
                return new Pen(Color.FromArgb(0x80, strokeScale * 0xff, 0xff, 0), 3f);
            }
        }

        public static Brush DefaultPolygonFill
        {
            get
            {
                // Alpha 0xcc (204), red 255, green scaled by strokeScale, with the same 0 to 1
                // limit.
                return new SolidBrush(Color.FromArgb(0xcc, 0xff, strokeScale * 0xff, 0));
            }
        }

        /// <summary>
        /// Auto-properties. The static constructor sets colour and point size, and the pen and
        /// brush properties stay null until assigned.
        /// </summary>
        public static Color DefaultFeatureColor { get; set; }

        public static int FeaturePointSize { get; set; }

        public static Pen FeaturePointStroke { get; set; }

        public static Brush FeaturePointFill { get; set; }

        public static Pen FeatureRouteStroke { get; set; }

        public static Pen FeaturePolygonStroke { get; set; }

        public static Brush FeaturePolygonFill { get; set; }
    }
}
