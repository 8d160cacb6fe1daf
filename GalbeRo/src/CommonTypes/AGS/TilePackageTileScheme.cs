/*
 * Reads a tile package's levels, bundle size and extent from its already loaded conf.xml and
 * conf.cdi. Levels need a TileCacheInfo element, but PacketSize is searched across all of conf.xml
 * and falls back to 0.
 */
using System.Xml;

namespace GalbeRo.CommonTypes.AGS
{
    /// <summary>
    /// 切片包（tpk）的切片方案，读自包内的conf.xml和conf.cdi
    /// </summary>
    public class TilePackageTileScheme
    {
        /// <summary>
        /// 数据范围（conf.cdi），切片包坐标系下
        /// </summary>
        public EnvelopeN Extent { get; private set; }

        /// <summary>
        /// 各级别，按conf.xml中的顺序
        /// </summary>
        public LODInfo[] LodInfos { get; private set; }

        /// <summary>
        /// 包内的级别数
        /// </summary>
        public int NumLevelsToCache
        {
            // Counts the LodInfos entries, so a conf.xml with no LODInfo elements gives 0.
            get { return LodInfos.Length; }
        }

        /// <summary>
        /// 一个bundle的边长（切片行列数），conf.xml中CacheStorageInfo/PacketSize；没有时为0
        /// </summary>
        public int PacketSize { get; private set; }

        /// <param name="confXml">包内的conf.xml（CacheInfo）文档</param>
        /// <param name="confCdi">包内的conf.cdi（EnvelopeN）文档</param>
        public TilePackageTileScheme(XmlDocument confXml, XmlDocument confCdi)
        {
            LodInfos = ArcGISConfigXml.ReadLODs(ArcGISConfigXml.GetTileCacheInfo(confXml));
            PacketSize = ArcGISConfigXml.GetIntOrZero(confXml, "PacketSize");
            // Throws if XMin, YMin, XMax or YMax is missing. Without an EnvelopeN element, the
            // root element is searched instead.
            Extent = ArcGISConfigXml.ReadEnvelope(confCdi);
        }
    }
}
