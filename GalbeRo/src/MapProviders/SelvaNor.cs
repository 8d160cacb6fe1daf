/*
 * Defines six city map providers, all derived from SelvaNor3DOnlineMapProviderBase and differing
 * only in identity values and, where present, the tile path in a private GetUrl. Each class keeps
 * one shared Instance, created in its static constructor, and reports a fixed Guid, Name and
 * CnName through overrides. GetTileImage is overridden in every class but only forwards pos and
 * zoom to the base, so the base class alone decides how tiles are fetched. The Fuzhou, Kunming,
 * Changchun, Shenyang and Wuhan classes add a GetUrl that builds a query from a prefix, the zoom
 * and the tile X and Y. The classes share no state, and each instance holds only readonly fields
 * set when it is constructed.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Hangzhou variant; unlike the other five classes it has no GetUrl, so it adds nothing beyond
    /// its identity values.
    /// </summary>
    public class SelvaNorHangzhouMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        /// <summary>
        /// Assigned once by the static constructor, which the runtime runs before the class is
        /// first used, so every reader sees the same object.
        /// </summary>
        public static readonly SelvaNorHangzhouMapProvider Instance;

        /// <summary>
        /// The fixed Guid returned by Id; each class uses a different literal so the six providers
        /// can be told apart by Id.
        /// </summary>
        readonly Guid id = new Guid("37CE4AB5-5B12-49c0-B560-67516EC69FA3");
        /// <summary>
        /// Returned by Name; it is the class name without the "MapProvider" suffix, and the other
        /// classes follow the same pattern.
        /// </summary>
        readonly string name = "SelvaNorHangzhou";
        /// <summary>
        /// Returned by CnName as a display name in Chinese script, separate from the Latin Name.
        /// </summary>
        readonly string cnName = "杭州二度视地图";

        ///<summary>
        ///SelvaNorHangzhouMapProvider instance.
        ///</summary>

        static SelvaNorHangzhouMapProvider()
        {
            // This is the only construction in the class, so Instance is the single object the
            // rest of the program can reach through this type.
            Instance = new SelvaNorHangzhouMapProvider();
        }

        /// <summary>
        /// The getter returns the field rather than a new Guid, so repeated reads on one instance
        /// give equal values.
        /// </summary>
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

        /// <summary>
        /// Delegates unchanged to the base provider, so tile fetching behaves exactly as in
        /// SelvaNor3DOnlineMapProviderBase.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return base.GetTileImage(pos, zoom);
        }
    }

    /// <summary>
    /// Fuzhou variant; its identity members and GetTileImage behave the same way as in the Hangzhou
    /// class.
    /// </summary>
    public class SelvaNorFuzhouMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorFuzhouMapProvider Instance;

        readonly Guid id = new Guid("EB42748C-0758-4ff4-8864-AD6CE9D47D96");
        readonly string name = "SelvaNorFuzhou";
        readonly string cnName = "福州二度视地图";

        ///<summary>
        ///SelvaNorFuzhouMapProvider instance.
        ///</summary>

        static SelvaNorFuzhouMapProvider()
        {
            Instance = new SelvaNorFuzhouMapProvider();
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

        /// <summary>
        /// It forwards pos and zoom to the base unchanged, so a change to tile loading belongs in
        /// the base class, not here.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return base.GetTileImage(pos, zoom);
        }

        /// <summary>
        /// The placeholders jump from {1} to {3}, so GetServerNum must stay as the third argument
        /// to keep p.X at {3} and p.Y at {4}. For example, with prefix = "h/", zoom 5 and p = (10, 20),
        /// the result is "h/map/tempImage.az?z=5&amp;x=10&amp;y=20".
        /// </summary>
        private string GetUrl(GPoint p, int zoom, string prefix)
        {
            return string.Format(
               "{0}map/tempImage.az?z={1}&x={3}&y={4}",
               prefix,
               zoom,
               GetServerNum(p, 2), p.X, p.Y);
        }
    }

    /// <summary>
    /// Kunming variant; the only difference from Fuzhou besides identity is the path inside GetUrl.
    /// </summary>
    public class SelvaNorKunmingMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorKunmingMapProvider Instance;

        readonly Guid id = new Guid("28FB42C3-097B-4b73-975A-C8529958177A");
        readonly string name = "SelvaNorKunming";
        readonly string cnName = "昆明二度视地图";

        ///<summary>
        ///SelvaNorKunmingMapProvider instance.
        ///</summary>

        static SelvaNorKunmingMapProvider()
        {
            Instance = new SelvaNorKunmingMapProvider();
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

        /// <summary>
        /// It adds nothing to the base call; the override has no effect on the image returned.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return base.GetTileImage(pos, zoom);
        }

        /// <summary>
        /// The same argument layout as the other providers: the server number takes index {2}, so X
        /// and Y stay at {3} and {4}. Only the path segment after the prefix differs between
        /// cities.
        /// </summary>
        private string GetUrl(GPoint p, int zoom, string prefix)
        {
            return string.Format(
               "{0}XJJYBG/Map/getTile.az?z={1}&x={3}&y={4}",
               prefix,
               zoom,
               GetServerNum(p, 2), p.X, p.Y);
        }
    }

    /// <summary>
    /// Changchun variant, following the same singleton and identity pattern as the classes above.
    /// </summary>
    public class SelvaNorChangchunMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorChangchunMapProvider Instance;

        readonly Guid id = new Guid("055312A0-73F3-48e1-A329-A7E29000961E");
        readonly string name = "SelvaNorChangchun";
        readonly string cnName = "长春二度视地图";

        ///<summary>
        ///SelvaNorChangchunMapProvider instance.
        ///</summary>

        static SelvaNorChangchunMapProvider()
        {
            Instance = new SelvaNorChangchunMapProvider();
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

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return base.GetTileImage(pos, zoom);
        }

        /// <summary>
        /// For example, with prefix "c/", zoom 3 and p = (7, 4) the result is
        /// "c/GDZUP/Map/getTile.az?z=3&amp;x=7&amp;y=4"; GetServerNum is still evaluated as an
        /// argument even though {2} never appears in the text.
        /// </summary>
        private string GetUrl(GPoint p, int zoom, string prefix)
        {
            return string.Format(
               "{0}GDZUP/Map/getTile.az?z={1}&x={3}&y={4}",
                prefix,
               zoom,
                GetServerNum(p, 2), p.X, p.Y);
        }
    }


    /// <summary>
    /// Shenyang variant; its identity Guid and names are independent of the other five classes.
    /// </summary>
    public class SelvaNorShenyangMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorShenyangMapProvider Instance;

        readonly Guid id = new Guid("10FAA6A2-F79B-4468-A439-A27439FBF8C0");
        readonly string name = "SelvaNorShenyang";
        readonly string cnName = "沈阳二度视地图";

        ///<summary>
        ///SelvaNorShenyangMapProvider instance.
        ///</summary>

        static SelvaNorShenyangMapProvider()
        {
            Instance = new SelvaNorShenyangMapProvider();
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

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return base.GetTileImage(pos, zoom);
        }

        /// <summary>
        /// The tile path is the only city-specific part of the URL. The prefix is prepended as
        /// given with no separator added, so it must end with whatever separator the path needs.
        /// </summary>
        private string GetUrl(GPoint p, int zoom, string prefix)
        {
            return string.Format(
               "{0}SYXJ/Map/getTile.az?z={1}&x={3}&y={4}",
               prefix,
               zoom,
               GetServerNum(p, 2), p.X, p.Y);
        }
    }

    /// <summary>
    /// Wuhan variant, the last of the six, built the same way as the others.
    /// </summary>
    public class SelvaNorWuhanMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorWuhanMapProvider Instance;

        readonly Guid id = new Guid("9D8EE3A0-8FE3-4667-8247-E9698FD25B45");
        readonly string name = "SelvaNorWuhan";
        readonly string cnName = "武汉二度视地图";

        ///<summary>
        ///SelvaNorWuhanMapProvider instance.
        ///</summary>

        static SelvaNorWuhanMapProvider()
        {
            Instance = new SelvaNorWuhanMapProvider();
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

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return base.GetTileImage(pos, zoom);
        }

        /// <summary>
        /// For example, prefix "w/", zoom 12 and p = (100, 55) give
        /// "w/NX3D/Map/getTile.az?z=12&amp;x=100&amp;y=55"; zoom and the coordinates are inserted
        /// with no range check.
        /// </summary>
        private string GetUrl(GPoint p, int zoom, string prefix)
        {
            return string.Format(
               "{0}NX3D/Map/getTile.az?z={1}&x={3}&y={4}",
               prefix,
               zoom,
                GetServerNum(p, 2), p.X, p.Y);
        }
    }
}
