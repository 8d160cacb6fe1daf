/*
 * Holds the shared Baidu provider base and the plain street-map provider. The base fixes the
 * projection to MercatorProjectionBD and the offset type to B_MC. It gives subclasses helpers: a
 * direct server fetch that moves tile numbers, a memory-cache lookup, a fetch that stores into
 * that cache, and a disk path builder. Subclasses order lookup, download and caching themselves
 * and fall back to the base GetTileImage, which only answers for positions outside the grid.
 * BaiduMapProvider skips the cache and fetches every tile directly.
 */
using GalbeRo.Projections;
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Caching;
using System.Security.Policy;
using GalbeRo.Util;
using System.Web.UI;


namespace GalbeRo.MapProviders
{
    public abstract class BaiduMapProviderBase : GalbeRoProvider
    {
        /// <summary>
        /// Upper bound given to GetServerNum when choosing the number that fills the server
        /// placeholder of a URL.
        /// </summary>
        public static readonly int maxServer = 9;
        /// <summary>
        /// Filled by plain text replacement in GetTileImageNoCache, where {SiteDomain} becomes
        /// bdimg.
        /// </summary>
        public static readonly string UrlFormat = "http://online{Serv}.map.{SiteDomain}.com/tile/{Zoom}/0/0/{X}/{Y}.png?qt=tile";

        GalbeRoProvider[] overlays;

        static bool IsLoadChina = false;

        public BaiduMapProviderBase()
        {
        }


        /// <summary>
        /// An empty Id marks the base itself; Name checks for it.
        /// </summary>
        public override Guid Id
        {
            get
            { return Guid.Empty; }
        }

        public override string Name
        {
            // A subclass that overrides Id but not Name gets the second label.
            get { return Id == Guid.Empty ? "Baidu(基类，无坐标偏移)" : "Baidu(无坐标偏移)"; }
        }


        public override PureProjection Projection
        {
            get
            { return MercatorProjectionBD.Instance; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                return overlays;
            }
        }



        /// <summary>
        /// Answers only for positions outside the grid, by fetching tile 0,0 directly and uncached.
        /// An in-range position gets null, which leaves the real fetch to subclasses.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            GSize tileSize = Projection.TileSize;

            // X is compared in pixels. With 256-pixel tiles and a MaxPxSize width of 1024, X 4
            // passes because 1024 is not greater, while X 5 gives 1280 and is out. Negative X is
            // out too.
            if (pos.X * tileSize.Width > MercatorProjectionBD.Instance.MaxPxSize.Width
         || pos.X < 0)
            {
                return GetTileImageNoCache(GPoint.Empty, zoom);
            }
            // Y is compared as a tile count instead, MaxPxSize height divided by tile height: with
            // 1024 and 256 that count is 4, and Y 4 still passes.
            if (pos.Y < 0 || pos.Y > MercatorProjectionBD.Instance.MaxPxSize.Height / tileSize.Height)
            {
                return GetTileImageNoCache(GPoint.Empty, zoom);
            }

            return null;
        }

        public override OffsetType OffsetType
        {
            get
            {
                return OffsetType.B_MC;
            }
        }

        /// <summary>
        /// Set when the source must not go to the network: only tiles already kept are shown.
        /// </summary>
        protected bool CouldFetch;

        /// <summary>
        /// Format of the tiles as they are kept on disk.
        /// </summary>
        protected ImageFormat ImageFormat
        {
            get { return ImageFormat.Png; }
        }

        /// <summary>
        /// Fetches a tile straight from the tile server. Baidu counts tiles from the centre of
        /// its grid, with rows growing north, so the map's tile numbers are moved there first.
        /// </summary>
        protected PureImage GetTileImageNoCache(GPoint pos, int zoom)
        {
            // Example at zoom 3: half is 4, so tile (5, 2) becomes X 1 and Y 4 - 2 - 1 = 1, and
            // tile (0, 0) becomes (-4, 3).
            long half = 1L << (zoom - 1);
            string url = UrlFormat.Replace("{Serv}", GetServerNum(pos, maxServer).ToString())
                .Replace("{SiteDomain}", "bdimg")
                .Replace("{Zoom}", zoom.ToString())
                .Replace("{X}", (pos.X - half).ToString())
                .Replace("{Y}", (half - pos.Y - 1).ToString());
            return GetTileImageUsingHttp(url);
        }

        /// <summary>
        /// The tile kept under key, or null.
        /// </summary>
        protected PureImage FetchCache(string key, CacheType type)
        {
            // The stored key is the cache type's text, a colon and the caller's key, the same form
            // GetImageFrom writes. A lookup only hits when both key and type match.
            byte[] data = Singleton<AZMaps>.Instance.MemoryCache.Get(type + ":" + key);
            // Each hit wraps the cached bytes in a new stream and builds the image through
            // TileImageProxy.
            return data == null ? null : TileImageProxy.FromStream(new MemoryStream(data));
        }

        /// <summary>
        /// Fetches url and keeps the tile under key for the given time.
        /// </summary>
        protected PureImage GetImageFrom(string url, string key, CacheType type, TimeSpan keep)
        {
            PureImage image = GetTileImageUsingHttp(url);
            // Only an image with data is cached. A failed or empty download is still returned but
            // leaves the cache as it was, so the next request downloads again.
            if (image != null && image.Data != null)
            {
                // The entry expires at an absolute time, now plus keep, and holds the bytes that
                // Data.ToArray() returns.
                Singleton<AZMaps>.Instance.MemoryCache.Add(type + ":" + key, image.Data.ToArray(), DateTimeOffset.Now.Add(keep));
            }
            return image;
        }

        /// <summary>
        /// Where a tile is kept on disk: its parts as folders, with the format's extension.
        /// </summary>
        protected static string MakeImageLocalPath(string[] parts, ImageFormat format)
        {
            // Path.Combine joins the parts with the platform's separator: parts 3, 5 and 15 with
            // Png give 3\5\15.png on Windows.
            return Path.Combine(parts) + "." + format.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// Nothing needs setting up, so initialisation reports success.
        /// </summary>
        public override bool OnInitialized()
        {
            return true;
        }




    }


    public class BaiduMapProvider : BaiduMapProviderBase
    {
        /// <summary>
        /// The constructor is private, so this is the provider's only instance.
        /// </summary>
        public static readonly BaiduMapProvider Instance = new BaiduMapProvider();


        /// <summary>
        /// Version appears in both Name and CnName.
        /// </summary>
        public string Version = "1.2.0";
        public string UpdateDate = "2014-10-14";

        readonly Guid guid = new Guid("3526A3D0-3C71-4E69-AD31-6AF300FA341E");
        readonly string tileUrlFormat = "http://online{Serv}.map.bdimg.com/tile/{Zoom}/0/0/{X}/{Y}.png?qt=tile";
        private readonly string cacheLocation;

        int[] bufferX = new int[256];
        int[] dataX = new int[]
            {
                75, 15, 65, 45, 105, 120, 90, 135, 150, 165,
                180, 195, 210, 225, 240, 255, 270, 285, 300, 315,
                330, 345, 360, 375, 390, 405, 420, 435, 448, 460,
                471, 482, 491, 499, 506, 512, 519, 522, 525, 527,
                527, 525, 524, 521, 519, 516, 512, 507, 501, 495,
                488, 481, 474, 466, 458, 448, 438, 426, 417, 404,
                392, 380, 369, 355, 342, 329, 317, 304, 292, 278,
                265, 253, 240, 227, 214, 200, 188, 175, 163, 150,
                139, 127, 115, 103, 91, 79, 69, 57, 46, 36,
                27, 17, 9, 0, 583199, 583186, 583182, 583178, 583174, 583170,
                583165, 583160, 583155, 583149, 583143, 583136, 583129, 583121, 583113, 583105,
                583096, 583088, 583079, 583070, 583060, 583050, 583040, 583031, 583022, 583011,
                583001, 582990, 582980, 582970, 582959, 582950, 582939, 582929, 582918, 582907,
                582897, 582886, 582875, 582866, 582854, 582844, 582832, 582823, 582811, 582802,
                582791, 582780, 582770, 582758, 582748, 582736, 582726, 582716, 582706, 582696,
                582686, 582676, 582665, 582655, 582646, 582635, 582626, 582615, 582605, 582596,
                582585, 582574, 582564, 582555, 582545, 582536, 582525, 582516, 582506, 582496,
                582486, 582477, 582467, 582458, 582449, 582440, 582430, 582421, 582411, 582402,
                582393, 582385, 582376, 582366, 582357, 582349, 582339, 582330, 582321, 582312,
                582303, 582295, 582286, 582277, 582268, 582260, 582251, 582243, 582234, 582225,
                582216, 582209, 582201, 582192, 582184, 582175, 582167, 582159, 582151, 582143,
                582134, 582126, 582119, 582111, 582103, 582096, 582088, 582081, 582073, 582066,
                582058, 582051, 582043, 582036, 582029, 582022, 582015, 582008, 582001
            };

        int[] bufferY = new int[256];
        int[] dataY = new int[]
            {
                10, 10128, 256, 286, 10244, 572, 458, 12746, 512, 572,
                13674, 1144, 916, 25492, 1024, 1144, 27348, 2288, 1832, 50984,
                2048, 2288, 54696, 4576, 3664, 101968, 4096, 4576, 109392, 9152,
                7328, 203936, 8192, 9152, 218784, 8192, 9152, 218784, 9152, 10240,
                245042, 10240, 12288, 293803, 12288, 15360, 366505, 15360, 18432, 440734,
                18432, 18432, 440734, 18432, 21504, 516339, 21504, 24576, 610022, 24576,
                26624,57054, 27845, 28053, 28281, 28519, 28757, 29029, 29305, 29569,
                29861, 30137, 30477, 30793, 31109, 31457, 31801, 32173, 32521, 32897,
                33301, 33685, 34121, 34553, 34985, 35465, 35949,36501, 36993, 37533,
                38093, 38685, 39261, 39825,  40457, 41065, 41705, 42321, 43033, 43677,
                44385, 45077, 45793, 46525, 47197, 57630, 56408, 57104, 65865, 65026,
                65542, 65798, 66054, 66486, 66742, 66998, 67254, 67510, 67766, 68069,
                68325, 68581, 68811, 69067, 69323, 69579, 69835, 70091, 70347, 70603,
                70835, 71091, 71347, 71629, 71885, 72141, 72451, 72707, 72963, 73251,
                73507, 73763, 74153, 74409, 74665, 75102, 75358, 75740, 76047, 76303,
                71149, 76815, 77071, 77327, 77583, 77890, 78146, 78539, 78795, 79051,
                79307, 79563, 79819, 80226, 80482, 80738, 81411, 81667, 83010,83266,
                84666, 84922, 86285, 86541, 87906, 88162, 89528, 89784, 91151, 91407,
                92858, 93114, 94524, 94802, 95062, 95343, 95631, 95919, 96207, 96495,
                96805, 97093, 97381, 97701, 97989, 98277, 98597, 98885, 99173, 99493,
                99781, 100101, 100417, 100705,  101025, 101313, 101603, 101859, 102087, 102343,
                102599, 102883, 102980, 103271, 103553, 103840, 104128, 104448,  104736, 105024,
                105344, 105632, 105920, 106272, 106528, 106816, 107104, 107424, 107712, 108000,
                108320, 108608, 108896
            };

        BaiduMapProvider()
        { }

        public override Guid Id
        {
            get
            {
                // Parses the same value as the guid field on every call, so the two agree.
                return Guid.Parse("{3526A3D0-3C71-4E69-AD31-6AF300FA341E}");
            }
        }

        public override string Name
        {
            get { return "Baidu新地图-没有车道(无坐标偏移)正版声色.v" + Version; }
        }

        public override string CnName
        {
            get { return "百度新地图(无坐标偏移v" + Version + ")"; }
        }

        /// <summary>
        /// Skips both the memory cache and the base range check, and fetches every tile straight
        /// from the server through the base helper.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageNoCache(pos, zoom);
        }

        long FixTileX(long X, int zoomOffset)
        {
            // Addition binds tighter than shift, so this is ((X + 128) << zoomOffset) - 128. X 2
            // with offset 1 gives 260 - 128 = 132.
            return (X + 128L << zoomOffset) - 128L;
        }

        long FixTileY(long Y, int zoomOffset)
        {
            // Likewise 101327 - ((101327 - Y) << zoomOffset): Y 101326 with offset 1 gives 101327
            // - 2 = 101325.
            return 101327 - (101327 - Y << zoomOffset);
        }


        string MakeTileGoogleCNImageUrl(GPoint pos, int zoom, int serverNum)
        {
            // zoomOffset is 17 - zoom, so at zoom 17 the value comes out unchanged.
            long X = FixTileX(pos.X, 17 - zoom);
            // The row is negated before the same column adjustment is applied.
            long Y = FixTileX(-pos.Y, 17 - zoom);

            // Same character scheme as the hybrid provider: zoom + 5 characters, each taken from a
            // bit of X.
            char[] array = new char[zoom + 5];
            for (int l = 1; l <= array.Length; l++)
            {
                long mask = 1 << l + 1;
                long lat = X & mask; array[array.Length - l] = (lat == 0) ? '0' : '1';
                if (l + 1 < array.Length)
                {
                    array[array.Length - l]++;
                }
            }

            string url = String.Format(tileUrlFormat, serverNum, new string(array), Y);
            return url;


        }






    }
}
