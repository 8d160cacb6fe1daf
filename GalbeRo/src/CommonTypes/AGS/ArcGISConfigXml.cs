using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace GalbeRo.CommonTypes.AGS
{
    /// <summary>
    /// Reads the ArcGIS cache description files: conf.xml (a CacheInfo element holding
    /// TileCacheInfo, TileImageInfo and CacheStorageInfo) and conf.cdi (an EnvelopeN element with
    /// the full extent). Elements are found by local name, so a namespace on them does not matter;
    /// numbers are read with the invariant culture.
    /// </summary>
    internal static class ArcGISConfigXml
    {
        /// <summary>
        /// First element below node (depth first) with the given local name, or null.
        /// </summary>
        internal static XmlElement Find(XmlNode node, string localName)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                XmlElement element = child as XmlElement;
                if (element == null)
                {
                    continue;
                }
                if (element.LocalName == localName)
                {
                    return element;
                }
                XmlElement found = Find(element, localName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Trimmed text of the first element with the given local name, or null when there is
        /// none.
        /// </summary>
        internal static string GetText(XmlNode node, string localName)
        {
            XmlElement element = Find(node, localName);
            return element == null ? null : element.InnerText.Trim();
        }

        /// <summary>
        /// Number in the first element with the given local name; throws when it is missing.
        /// </summary>
        internal static double GetDouble(XmlNode node, string localName)
        {
            string text = GetText(node, localName);
            if (text == null)
            {
                throw new XmlException("ArcGIS cache description has no " + localName + " element");
            }
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whole number in the first element with the given local name, or 0 when it is missing.
        /// </summary>
        internal static int GetIntOrZero(XmlNode node, string localName)
        {
            string text = GetText(node, localName);
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            return int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The LODInfo elements below LODInfos, in file order.
        /// </summary>
        internal static LODInfo[] ReadLODs(XmlNode tileCacheInfo)
        {
            List<LODInfo> lods = new List<LODInfo>();
            XmlElement lodInfos = Find(tileCacheInfo, "LODInfos");
            if (lodInfos != null)
            {
                foreach (XmlNode child in lodInfos.ChildNodes)
                {
                    XmlElement lod = child as XmlElement;
                    if (lod == null || lod.LocalName != "LODInfo")
                    {
                        continue;
                    }
                    lods.Add(new LODInfo
                    {
                        LevelID = (int)GetDouble(lod, "LevelID"),
                        Scale = GetDouble(lod, "Scale"),
                        Resolution = GetDouble(lod, "Resolution")
                    });
                }
            }
            return lods.ToArray();
        }

        /// <summary>
        /// The TileCacheInfo element of a conf.xml document; throws when there is none.
        /// </summary>
        internal static XmlElement GetTileCacheInfo(XmlDocument confXml)
        {
            XmlElement tileCacheInfo = Find(confXml, "TileCacheInfo");
            if (tileCacheInfo == null)
            {
                throw new XmlException("conf.xml has no TileCacheInfo element");
            }
            return tileCacheInfo;
        }

        /// <summary>
        /// The EnvelopeN of a conf.cdi document (XMin, YMin, XMax, YMax).
        /// </summary>
        internal static EnvelopeN ReadEnvelope(XmlDocument confCdi)
        {
            XmlElement envelope = Find(confCdi, "EnvelopeN") ?? confCdi.DocumentElement;
            return new EnvelopeN(GetDouble(envelope, "XMin"), GetDouble(envelope, "YMin"),
                GetDouble(envelope, "XMax"), GetDouble(envelope, "YMax"));
        }
    }
}
