/*
 * Describes one WMTS layer: its title and identifier, a single WGS84 bounding box plus a list of
 * further bounding boxes, the tile and info formats it offers, its resource URLs and its links to
 * tile matrix sets. All eight members are plain get/set properties over backing fields that start
 * null, with no checks between them. A caller filling a Layer must therefore set every list it
 * later reads. The list setters keep the passed reference, so the Layer and the caller share one
 * list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalbeRo.CommonTypes.OGC.WMTS
{
    /// <summary>
    /// Layer
    /// </summary>
    public class Layer
    {
        private string m_Title;
        private string m_Identifier;
        /// <summary>
        /// WGS84BoundingBox is a single box kept apart from BoundingBoxes; nothing here checks that
        /// it is given in WGS84 coordinates or that it also appears in that list.
        /// </summary>
        private BoundingBox m_WGS84BoundingBox;
        private List<BoundingBox> m_BoundingBoxes;
        /// <summary>
        /// Formats and InfoFormats are lists of plain strings with no check for duplicates or empty
        /// entries. They stay null until assigned, so a reader should test for null before
        /// enumerating them.
        /// </summary>
        private List<string> m_Formats;
        private List<string> m_InfoFormats;
        private List<ResourceURL> m_ResourceURLs;
        /// <summary>
        /// Each entry is a TileMatrixSetLink object, and nothing here checks that a matching set
        /// exists in Contents.TileMatrixSets.
        /// </summary>
        private List<TileMatrixSetLink> m_TileMatrixSetLinks;

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }

        /// <summary>
        /// 标识
        /// </summary>
        public string Identifier
        {
            get
            {
                return m_Identifier;
            }
            set
            {
                m_Identifier = value;
            }
        }

        /// <summary>
        /// WGS84边框
        /// </summary>
        public BoundingBox WGS84BoundingBox
        {
            get
            {
                return m_WGS84BoundingBox;
            }
            set
            {
                m_WGS84BoundingBox = value;
            }
        }

        /// <summary>
        /// 边框集合
        /// </summary>
        public List<BoundingBox> BoundingBoxes
        {
            get
            {
                return m_BoundingBoxes;
            }
            set
            {
                m_BoundingBoxes = value;
            }
        }
        /// <summary>
        /// 切图格式
        /// </summary>
        public List<string> Formats
        {
            get
            {
                return m_Formats;
            }
            set
            {
                m_Formats = value;
            }
        }

        /// <summary>
        /// 可查询信息格式
        /// </summary>
        public List<string> InfoFormats
        {
            get
            {
                return m_InfoFormats;
            }
            set
            {
                m_InfoFormats = value;
            }
        }

        /// <summary>
        /// 资源URL集合
        /// </summary>
        public List<ResourceURL> ResourceURLs
        {
            get
            {
                return m_ResourceURLs;
            }
            set
            {
                m_ResourceURLs = value;
            }
        }

        /// <summary>
        /// 切片矩阵集合
        /// </summary>
        public List<TileMatrixSetLink> TileMatrixSetLinks
        {
            get
            {
                return m_TileMatrixSetLinks;
            }
            set
            {
                m_TileMatrixSetLinks = value;
            }
        }

        /// <summary>
        /// 转换为XML
        /// </summary>
        /// <returns>LayerXML</returns>        
        public string ToXML()
        {
            return null;
        }
    }
}
