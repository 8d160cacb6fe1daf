/*
 * Groups the layers and tile matrix sets of a WMTS capabilities description as two list properties
 * that are read and replaced whole. Both start null on a new instance, and the setters keep the
 * caller's list reference rather than a copy.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalbeRo.CommonTypes.OGC.WMTS
{
    /// <summary>
    /// WMTS的“内容”结构
    /// </summary>
    public class Contents
    {
        /// <summary>
        /// Layers and tile matrix sets are kept in separate lists, and nothing here checks or links
        /// entries between them.
        /// </summary>
        private List<Layer> m_Layers;
        private List<TileMatrixSet> m_TileMatrixSets;

        /// <summary>
        /// 图层集合
        /// </summary>
        public List<Layer> Layers
        {
            get
            {
                return m_Layers;
            }
            set
            {
                m_Layers = value;
            }
        }

        /// <summary>
        /// 切片矩阵集合
        /// </summary>
        public List<TileMatrixSet> TileMatrixSets
        {
            get
            {
                return m_TileMatrixSets;
            }
            set
            {
                m_TileMatrixSets = value;
            }
        }


        /// <summary>
        /// 转换为XML
        /// </summary>
        /// <returns>ContentsXML</returns>        
        public string ToXML()
        {
            return null;
        }
    }
}
