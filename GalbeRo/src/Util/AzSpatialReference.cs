/*
 * Extends the GDAL SpatialReference to report an EPSG code, either the authority code its WKT
 * names or one that AutoIdentifyEPSG finds.
 */
using OSGeo.OSR;

namespace GalbeRo.Util
{
    /// <summary>
    /// 空间参考：GDAL/OSR的SpatialReference，另可取出EPSG编码
    /// </summary>
    public class AzSpatialReference : SpatialReference
    {
        /// <summary>
        /// 由WKT构造；null或空串得到一个空的空间参考，可再导入
        /// </summary>
        public AzSpatialReference(string wkt) : base(wkt)
        {
        }

        /// <summary>
        /// EPSG编码。WKT里没有时按已知坐标系识别；识别不出为0
        /// </summary>
        public int GetEPSG()
        {
            // Identification is tried only when the root carries no authority code.
            if (GetAuthorityCode(null) == null)
                AutoIdentifyEPSG();
            int code;
            // A code that is still missing or not numeric gives 0.
            return int.TryParse(GetAuthorityCode(null), out code) ? code : 0;
        }
    }
}
