using System.Collections.Generic;
using System.Xml;

namespace GalbeRo.CommonTypes.OGC.WMTS
{
    /// <summary>
    /// The helpers take XmlElement nodes from a capabilities document, and each one returns null as
    /// it stands.
    /// </summary>
    public class OGCXMLUtil
    {
        /// <summary>
        /// 从ServiceIdentification的XMLNode中获得ServiceIdentification
        /// </summary>
        /// <param name="ServiceIdentificationNode">ServiceIdentificationNode</param>
        /// <returns>ServiceIdentification对象</returns>
        public static ServiceIdentification GetServiceIdentificationFromXMLNode(XmlElement ServiceIdentificationNode)
        {
            return null;
        }

        /// <summary>
        /// 从BoundingBox的XMLNode中获得BoundingBox
        /// </summary>
        /// <param name="boundingBoxNode">BoundingBoxNode</param>
        /// <returns>BoundingBox对象</returns>
        public static BoundingBox GetBoundingBox(XmlElement boundingBoxNode)
        {
            return null;
        }

        /// <summary>
        /// 从Layer的XMLNode中获得BoundingBox集合
        /// </summary>
        /// <param name="layerNode">LayerNode</param>
        /// <returns>BoundingBox集合</returns>
        public static List<BoundingBox> GetBoundingBoxs(XmlElement layerNode)
        {
            return null;
        }
    }
}
