using System.Collections.Generic;
using System.Linq;
using System.Xml;
using GalbeRo.Util;

namespace GalbeRo.CommonTypes.OGC.WMTS
{
    /// <summary>
    /// The helpers take XmlElement nodes from a capabilities document (ows elements, read by their
    /// local names).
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
            double[] lower = WMTSClient.Numbers(WMTSClient.Text(boundingBoxNode, "LowerCorner"));
            double[] upper = WMTSClient.Numbers(WMTSClient.Text(boundingBoxNode, "UpperCorner"));
            string crs = boundingBoxNode.GetAttribute("crs");
            return new BoundingBox(lower[0], lower[1], upper[0], upper[1], crs == "" ? null : crs);
        }

        /// <summary>
        /// 从Layer的XMLNode中获得BoundingBox集合
        /// </summary>
        /// <param name="layerNode">LayerNode</param>
        /// <returns>BoundingBox集合</returns>
        public static List<BoundingBox> GetBoundingBoxs(XmlElement layerNode)
        {
            return WMTSClient.Children(layerNode, "BoundingBox").Select(GetBoundingBox).ToList();
        }
    }
}
