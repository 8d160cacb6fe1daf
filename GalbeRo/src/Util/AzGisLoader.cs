/*
 * Looks up an EPSG code in GDAL's EPSG database through OSR and wraps the WKT it yields in an XML
 * string element.
 */
using System.Xml.Linq;
using OSGeo.OSR;

namespace GalbeRo.Util
{
    /// <summary>
    /// GIS资源的读取
    /// </summary>
    public static class AzGisLoader
    {
        /// <summary>
        /// EPSG编码对应的坐标系描述：一个string元素，内容为WKT。GDAL的EPSG库里没有该编码时返回null
        /// </summary>
        public static string LoadEpsgContent(int epsgCode)
        {
            // The reference starts empty and is filled by ImportFromEPSG.
            SpatialReference sr = new SpatialReference(null);
            try
            {
                string wkt;
                // A non-zero OSR error from either import or export gives null rather than partial
                // text.
                if (sr.ImportFromEPSG(epsgCode) != 0 || sr.ExportToWkt(out wkt) != 0)
                    return null;
                return new XElement("string", wkt).ToString();
            }
            finally
            {
                sr.Dispose();
            }
        }
    }
}
