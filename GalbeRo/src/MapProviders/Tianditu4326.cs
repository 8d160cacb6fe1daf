/*
 * Tianditu tile providers in two families: an abstract base that fixes the WGS84 projection and
 * holds a shared URL template, key and cookie table, and four concrete providers. Two of them
 * derive from that base and two from TiandituProviderBase3857. Each concrete class builds one
 * shared Instance in its static constructor and reports a fixed Guid, a Name and a CnName. The two
 * water-map classes return no image for any tile. The two road-map classes hand tile loading to
 * the inherited GetTileImage3857 or GetTileImage4326.
 */
using System;
using System.Collections.Generic;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    // http://lbs.tianditu.com/map/
    public abstract class TiandituProviderBase4326 : GalbeRoProvider
    {
        public static string key = ""; // add your key here

        /// <summary>
        /// Starts null and is one static table shared by all subclasses, so any code that fills it
        /// must first create the dictionary.
        /// </summary>
        public static Dictionary<int, string> cookies = null;
        public static readonly int maxServer = 7;
        public static string UrlFormat = "https://t{0}.tianditu.gov.cn/DataServer?T={1}_c&x={2}&y={3}&l={4}&tk=" + key;

        private GalbeRoProvider[] overlays;

        public TiandituProviderBase4326() : base()
        {
        }

        /// <summary>
        /// Needs no setup, so it reports success at once.
        /// </summary>
        public override bool OnInitialized()
        {
            return true;
        }

        /// <summary>
        /// Every subclass shares the one WGS84Projection instance.
        /// </summary>
        public override PureProjection Projection { get { return WGS84Projection.Instance; } }

        /// <summary>
        /// Callers receive null, not an empty array, so they must check before iterating.
        /// </summary>
        public override GalbeRoProvider[] Overlays { get { return null; } }

        public void SetCookie(GPoint pos)
        {
        }
    }

    /// <summary>
    /// 天地图(墨卡托)水系地图
    /// </summary>
    public class TiandituWaterMapProvider3857 : TiandituProviderBase3857
    {
        /// <summary>
        /// Created once by the static constructor on first use of the class; the public constructor
        /// still allows more instances, each reporting the same Id.
        /// </summary>
        public static readonly TiandituWaterMapProvider3857 Instance;

        /// <summary>
        /// A fixed Guid, so Id is the same on every run and for every instance.
        /// </summary>
        private readonly Guid id = new Guid("9E61905A-FFF0-44AF-B010-B5F2E1FD84F6");
        private readonly string name = "天地图(墨卡托)水系地图(英)";
        private readonly string cnName = "天地图(墨卡托)水系地图";

        static TiandituWaterMapProvider3857()
        {
            Instance = new TiandituWaterMapProvider3857();
        }

        public TiandituWaterMapProvider3857() : base()
        {
        }

        public override Guid Id
        {
            get
            {
                return this.id;
            }
        }

        public override string Name
        {
            get
            {
                return this.name;
            }
        }

        public override string CnName
        {
            get
            {
                return this.cnName;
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
        /// Yields no image for any position or zoom.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }

    /// <summary>
    /// 天地图(4326)水系地图
    /// </summary>
    public class TiandituWaterMapProvider4326 : TiandituProviderBase4326
    {
        /// <summary>
        /// Same single shared instance pattern as the class above, built in the static constructor.
        /// </summary>
        public static readonly TiandituWaterMapProvider4326 Instance;

        /// <summary>
        /// Fixed Guid, distinct from the other providers here, so each class keeps its own stable
        /// Id.
        /// </summary>
        private readonly Guid id = new Guid("8AA12196-238E-477F-914E-6BC7C4578B4E");
        private readonly string name = "天地图(4326)水系地图(英)";
        private readonly string cnName = "天地图(4326)水系地图";

        static TiandituWaterMapProvider4326()
        {
            Instance = new TiandituWaterMapProvider4326();
        }

        public TiandituWaterMapProvider4326() : base()
        {
        }

        public override Guid Id
        {
            get
            {
                return this.id;
            }
        }

        public override string Name
        {
            get
            {
                return this.name;
            }
        }

        public override string CnName
        {
            get
            {
                return this.cnName;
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
        /// Like the other water-map class, yields no image for any position or zoom.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }

    /// <summary>
    /// 天地图(墨卡托)街道地图
    /// </summary>
    public class TiandituRoadMapProvider3857 : TiandituProviderBase3857
    {
        /// <summary>
        /// Same single shared instance pattern as the classes above.
        /// </summary>
        public static readonly TiandituRoadMapProvider3857 Instance;

        private readonly Guid id = new Guid("19581AC7-7DA6-4167-A469-66BE9F7B278E");
        private readonly string name = "天地图(墨卡托)街道地图(英)";
        private readonly string cnName = "天地图(墨卡托)街道地图";

        static TiandituRoadMapProvider3857()
        {
            Instance = new TiandituRoadMapProvider3857();
        }

        public TiandituRoadMapProvider3857() : base()
        {
        }

        public override Guid Id
        {
            get
            {
                return this.id;
            }
        }

        public override string Name
        {
            get
            {
                return this.name;
            }
        }

        public override string CnName
        {
            get
            {
                return this.cnName;
            }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Tile loading is done by the inherited GetTileImage3857, which receives position and
            // zoom unchanged.
            return GetTileImage3857(pos, zoom);
        }
    }

    /// <summary>
    /// 天地图(4326)街道地图
    /// </summary>
    public class TiandituRoadMapProvider4326 : TiandituProviderBase4326
    {
        /// <summary>
        /// Same single shared instance pattern as the classes above.
        /// </summary>
        public static readonly TiandituRoadMapProvider4326 Instance;

        private readonly Guid id = new Guid("C2CD32C3-8411-4EAD-B810-679453423A3C");
        private readonly string name = "天地图(4326)街道地图(英)";
        private readonly string cnName = "天地图(4326)街道地图";

        static TiandituRoadMapProvider4326()
        {
            Instance = new TiandituRoadMapProvider4326();
        }

        public TiandituRoadMapProvider4326() : base()
        {
        }

        public override Guid Id
        {
            get
            {
                return this.id;
            }
        }

        public override string Name
        {
            get
            {
                return this.name;
            }
        }

        public override string CnName
        {
            get
            {
                return this.cnName;
            }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Tile loading is done by the inherited GetTileImage4326, which receives position and
            // zoom unchanged.
            return GetTileImage4326(pos, zoom);
        }
    }
}
