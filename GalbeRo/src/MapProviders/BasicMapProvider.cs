/*
 * Three singleton tile providers for the same 4326 tile family: a road map, a satellite map and a
 * terrain map. Each one has its own Id, Name and CnName. Each GetTileImage call fetches the raw
 * tile bytes through the inherited GetTileImageUsingHttp, wraps them in a MemoryStream, and hands
 * them to TilesStore.Instance.GetImageFrom along with the provider Id, the "jpg" format and a
 * flag. The flag is false for the road map and true for the other two. The road and terrain maps
 * override IsEmptyAreaNotReturnData to return true; the satellite provider does not override it.
 */
using System;
using System.IO;

namespace GalbeRo.MapProviders
{
    public class TiandituMapProvider4326 : TiandituProviderBase4326
    {
        /// <summary>
        /// Set exactly once by the static constructor, which the runtime runs before the type is
        /// first used, so every caller shares this one object.
        /// </summary>
        public static readonly TiandituMapProvider4326 Instance;

        /// <summary>
        /// Each provider passes its Id to TilesStore with every tile, so each class needs a
        /// different GUID.
        /// </summary>
        private readonly Guid id = new Guid("7210CD63-06FA-47aa-8E94-510E84F0EFE5");
        private readonly string name = "TiandituMap4326";
        private readonly string cnName = "天地图(4326)";

        static TiandituMapProvider4326()
        {
            Instance = new TiandituMapProvider4326();
        }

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

        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The using block disposes the stream once GetImageFrom returns, so GetImageFrom must
            // read everything it needs from m before it returns.
            using (MemoryStream m = new MemoryStream(GetTileImageUsingHttp(pos, zoom)))
            {
                // This is the only provider here that passes false for this argument; the
                // satellite and terrain providers pass true.
                return TilesStore.Instance.GetImageFrom(Id, pos, zoom, "jpg", false, m);
            }
        }
    }

    public class TiandituSatelliteMapProvider4326 : TiandituProviderBase4326
    {
        #region Using Singleton with static constructors //据说是线程安全的  
        public static readonly TiandituSatelliteMapProvider4326 Instance;
        #endregion

        private Guid id = new Guid("8673BC26-E069-4F1B-9019-F6D48638453D");
        private string name = "TiandituSatelliteMap4326";
        private string cnName = "天地图卫星地图(4326)";

        static TiandituSatelliteMapProvider4326()
        {
            Instance = new TiandituSatelliteMapProvider4326();
        }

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
        /// The download-and-store path is the same as in the road map provider, except for the flag
        /// passed to GetImageFrom.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            using (MemoryStream m = new MemoryStream(GetTileImageUsingHttp(pos, zoom)))
            {
                return TilesStore.Instance.GetImageFrom(Id, pos, zoom, "jpg", true, m);
            }
        }
    }

    public class TiandituTerrainMapProvider4326 : TiandituProviderBase4326
    {
        public static readonly TiandituTerrainMapProvider4326 Instance;

        private readonly Guid id = new Guid("A2CC9925-9C08-400e-A22F-FC615E106979");
        private readonly string name = "TiandituTerrainMap4326";
        private readonly string cnName = "天地图(地形)(4326)";

        static TiandituTerrainMapProvider4326()
        {
            Instance = new TiandituTerrainMapProvider4326();
        }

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
        /// The terrain provider reports true here, like the road map provider.
        /// </summary>
        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            using (MemoryStream m = new MemoryStream(GetTileImageUsingHttp(pos, zoom)))
            {
                return TilesStore.Instance.GetImageFrom(Id, pos, zoom, "jpg", true, m);
            }
        }
    }
}
