/*
 * Describes an ArcGIS tile cache folder by reading its two description files. The constructor
 * loads conf.xml and conf.cdi from the given address, then parses the tiling scheme from conf.xml.
 * It wraps that scheme's tile size and levels, with the conf.cdi envelope, in the nested
 * CacheServerInfo, CacheInfo, TileCacheInfo and CacheTileInfo chain. Last, it copies the envelope
 * into the scheme's FullExtent. Both documents are loaded before anything is parsed, so an
 * unreadable file throws before any property is set.
 */
using System.Xml;

namespace GalbeRo.CommonTypes.AGS
{
    /// <summary>
    /// 一个ArcGIS缓存（图层目录，内有conf.xml、conf.cdi和_alllayers）的描述。地址可以是本地目录、file地址或http地址
    /// </summary>
    public class ArcGISCacheService
    {
        /// <summary>
        /// 缓存的描述
        /// </summary>
        public CacheServerInfo ServerInfo { get; private set; }

        /// <summary>
        /// 读取缓存目录下的conf.xml和conf.cdi；任一文件读不到或格式不对时抛出异常
        /// </summary>
        /// <param name="url">缓存图层目录的地址</param>
        public ArcGISCacheService(string url)
        {
            // Trailing slashes and backslashes are removed so each file name joins with a single
            // '/': "layers/" and "layers\" both become "layers", giving "layers/conf.xml".
            string root = url.TrimEnd('/', '\\');

            XmlDocument confXml = new XmlDocument();
            confXml.Load(root + "/conf.xml");
            XmlDocument confCdi = new XmlDocument();
            confCdi.Load(root + "/conf.cdi");

            ArcGISTilingSchema schema = new ArcGISTilingSchema(confXml);
            // Rows take TileRows and columns take TileCols, in the (rows, cols) order
            // CacheTileInfo's constructor expects.
            CacheTileInfo tileInfo = new CacheTileInfo(schema.TileRows, schema.TileCols, schema.LODs);
            // ServerInfo has to be set before the next line, which turns its envelope into the
            // scheme's FullExtent. conf.xml holds no extent, so without that step
            // TilingSchema.FullExtent would stay null.
            ServerInfo = new CacheServerInfo(ArcGISConfigXml.ReadEnvelope(confCdi),
                new CacheInfo(new TileCacheInfo(tileInfo)));
            schema.FullExtent = ServerInfo.FullExtent.ToBoundingBox();
            TilingSchema = schema;
        }

        /// <summary>
        /// The cache's tiling scheme (conf.xml) with its full extent (conf.cdi)
        /// </summary>
        public ArcGISTilingSchema TilingSchema { get; private set; }

        /// <summary>
        /// 缓存的全图范围（conf.cdi）和切片缓存（conf.xml）
        /// </summary>
        public class CacheServerInfo
        {
            public EnvelopeN FullExtent { get; private set; }

            public CacheInfo TileCache { get; private set; }

            public CacheServerInfo(EnvelopeN fullExtent, CacheInfo tileCache)
            {
                FullExtent = fullExtent;
                TileCache = tileCache;
            }
        }

        /// <summary>
        /// conf.xml的CacheInfo元素
        /// </summary>
        public class CacheInfo
        {
            public TileCacheInfo TileCacheInfo { get; private set; }

            public CacheInfo(TileCacheInfo tileCacheInfo)
            {
                TileCacheInfo = tileCacheInfo;
            }
        }

        /// <summary>
        /// conf.xml的TileCacheInfo元素
        /// </summary>
        public class TileCacheInfo
        {
            public CacheTileInfo TileInfo { get; private set; }

            public TileCacheInfo(CacheTileInfo tileInfo)
            {
                TileInfo = tileInfo;
            }
        }
    }
}
