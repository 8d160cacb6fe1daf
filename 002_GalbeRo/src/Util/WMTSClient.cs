using System.Collections.Generic;
using System.Xml;
using GalbeRo.CommonTypes.OGC.WMTS;

namespace GalbeRo.Util
{
    /// <summary>
    /// Client for one tiled web map service, fixed by its root address.
    /// </summary>
    public class WMTSClient
    {
        private string _serviceRoot;

        /// <summary>
        /// Only the version can change after construction; the service root is read-only.
        /// </summary>
        private string _version;
        /// <summary>
        /// 服务根节点 如：http://localhost:8080/geoserver/gwc/service/wmts
        /// </summary>
        public WMTSClient(string serviceRoot)
        {
        }

        public WMTSClient(string serviceRoot, string version)
        {
            
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public string ServiceRoot
        {
            get { return _serviceRoot; }
        }

        public WMTSGetCapabilities RequestCapabilities()
        {
            return null;
        }

        #region Private

        private static Contents ParseContents(XmlDocument doc)
        {
            return null;
        }

        /// <summary>
        /// Takes the already parsed tile matrix sets, so those must be parsed before the layers.
        /// </summary>
        private static List<Layer> ParseLayers(XmlDocument doc, List<TileMatrixSet> tileMatrixSets)
        {
            return null;
        }

        private static List<TileMatrixSet> ParseTileMatrixSets(XmlDocument doc)
        {
            return null;
        }

        /// <summary>
        /// Each tile matrix is read together with the set it belongs to.
        /// </summary>
        private static TileMatrix ParseTileMatrix(TileMatrixSet tileMatrixSet, XmlNode node)
        {
            return null;
        }

        #endregion
    }
}
