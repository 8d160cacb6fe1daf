/*
 * Parses a tiling scheme from a conf.xml document: spatial reference, tile origin, tile pixel
 * size, DPI and levels. The constructor finds TileCacheInfo first and searches only beneath it. A
 * missing TileCacheInfo, TileOrigin, X, Y, TileCols, TileRows or DPI throws, as does a missing
 * LevelID, Scale or Resolution in any LODInfo. Missing WKT, WKID and LatestWKID fall back to an
 * empty string or 0. FullExtent stays null until a reader sets it from conf.cdi.
 */
using System.Collections.Generic;
using System.Xml;

namespace GalbeRo.CommonTypes.AGS
{
    /// <summary>
    /// ArcGIS切片方案，读自缓存或切片包（tpk）的conf.xml：坐标系、切片原点、切片大小、DPI和各级别（LOD）
    /// </summary>
    public class ArcGISTilingSchema
    {
        /// <summary>
        /// 坐标系的WKID（conf.xml中的WKID，没有时取LatestWKID，都没有时为0）
        /// </summary>
        public int WKID { get; private set; }

        /// <summary>
        /// 坐标系的WKT；conf.xml中没有WKT时为空串
        /// </summary>
        public string WKT { get; private set; }

        /// <summary>
        /// 切片原点（左上角），缓存坐标系下的坐标
        /// </summary>
        public Point2D TileOrigin { get; private set; }

        /// <summary>
        /// 切片宽度（像素）
        /// </summary>
        public long TileCols { get; private set; }

        /// <summary>
        /// 切片高度（像素）
        /// </summary>
        public long TileRows { get; private set; }

        /// <summary>
        /// 切片的DPI
        /// </summary>
        public double DPI { get; private set; }

        /// <summary>
        /// 各级别，按conf.xml中的顺序
        /// </summary>
        public LODInfo[] LODs { get; private set; }

        /// <summary>
        /// 各级别的编号，与LODs一一对应：Levels[i].LevelId即LODs[i].LevelID
        /// </summary>
        public List<TilingLevel> Levels { get; private set; }

        /// <summary>
        /// 数据的全图范围，缓存坐标系下。conf.xml中没有此范围（它在conf.cdi里），所以由读取方设置，未设置时为null
        /// </summary>
        public BoundingBox FullExtent { get; set; }

        /// <summary>
        /// 从conf.xml文档读取切片方案
        /// </summary>
        /// <param name="doc">conf.xml（CacheInfo）文档</param>
        public ArcGISTilingSchema(XmlDocument doc)
        {
            XmlElement tileCacheInfo = ArcGISConfigXml.GetTileCacheInfo(doc);

            // Without a SpatialReference element the search falls back to the whole of
            // TileCacheInfo, so WKT and WKID are still found wherever they sit beneath it.
            XmlElement spatialReference = ArcGISConfigXml.Find(tileCacheInfo, "SpatialReference") ?? tileCacheInfo;
            WKT = ArcGISConfigXml.GetText(spatialReference, "WKT") ?? string.Empty;
            WKID = ArcGISConfigXml.GetIntOrZero(spatialReference, "WKID");
            // A WKID that is absent, empty or written as 0 falls through to LatestWKID; for
            // example, WKID missing and LatestWKID 3857 gives 3857.
            if (WKID == 0)
            {
                WKID = ArcGISConfigXml.GetIntOrZero(spatialReference, "LatestWKID");
            }

            XmlElement origin = ArcGISConfigXml.Find(tileCacheInfo, "TileOrigin");
            if (origin == null)
            {
                throw new XmlException("conf.xml has no TileOrigin element");
            }
            TileOrigin = new Point2D(ArcGISConfigXml.GetDouble(origin, "X"), ArcGISConfigXml.GetDouble(origin, "Y"));

            // Tile sizes are parsed as doubles and then truncated, so "256" and "256.0" both give
            // 256.
            TileCols = (long)ArcGISConfigXml.GetDouble(tileCacheInfo, "TileCols");
            TileRows = (long)ArcGISConfigXml.GetDouble(tileCacheInfo, "TileRows");
            DPI = ArcGISConfigXml.GetDouble(tileCacheInfo, "DPI");

            LODs = ArcGISConfigXml.ReadLODs(tileCacheInfo);
            // Levels is filled in LODs order with one entry per LOD, so the same index refers to
            // the same level in both.
            Levels = new List<TilingLevel>(LODs.Length);
            foreach (LODInfo lod in LODs)
            {
                Levels.Add(new TilingLevel(lod.LevelID));
            }
        }

        /// <summary>
        /// 取级别的分辨率（每像素的地图单位数）：编号为level的LOD的分辨率；没有该级别时为0
        /// </summary>
        public double GetLevelResolution(int level)
        {
            // Looks up by LevelID, not by position in LODs. With duplicate LevelIDs the first in
            // file order wins, and an unknown level returns 0 instead of throwing.
            foreach (LODInfo lod in LODs)
            {
                if (lod.LevelID == level)
                {
                    return lod.Resolution;
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// 切片方案中的一个级别
    /// </summary>
    public class TilingLevel
    {
        /// <summary>
        /// 级别编号（conf.xml中LODInfo的LevelID）
        /// </summary>
        public long LevelId { get; private set; }

        public TilingLevel(long levelId)
        {
            LevelId = levelId;
        }
    }
}
