/*
 * Converts ESRI-style WKT, as found in .prj files, into GDAL's WKT form through an OSR
 * SpatialReference. Each instance is tagged with a kind of rectification, and one shared instance
 * carries the UTM kind. The native reference is disposed in the finally block, so it is released
 * even when morphing or export throws.
 */
using OSGeo.OSR;

namespace GalbeRo.Util
{
    /// <summary>
    /// 与GDAL版本有关的坐标系写法修正
    /// </summary>
    public class AzGdalConst
    {
        /// <summary>
        /// 修正的种类
        /// </summary>
        public enum ConstType
        {
            /// <summary>
            /// 不修正
            /// </summary>
            None,
            /// <summary>
            /// UTM投影
            /// </summary>
            Utm
        }

        /// <summary>
        /// WGS84 UTM投影，按GDAL 2.0以后的写法
        /// </summary>
        public static readonly AzGdalConst Common_ConstUtm_Wgs84_V20 = new AzGdalConst(ConstType.Utm);

        public ConstType Type { get; private set; }

        public AzGdalConst(ConstType type)
        {
            Type = type;
        }

        /// <summary>
        /// 把ESRI写法（.prj）的WKT换成GDAL的写法：名称、单位按GDAL的规范
        /// </summary>
        public string RectifyWKT(string esriWkt)
        {
            // This is created before the try, so the finally block only ever disposes an object
            // that exists.
            SpatialReference sr = new SpatialReference(esriWkt);
            try
            {
                string wkt;
                // Morphing has to come before export, or the exported WKT would keep the ESRI
                // names and units.
                sr.MorphFromESRI();
                sr.ExportToWkt(out wkt);
                return wkt;
            }
            finally
            {
                sr.Dispose();
            }
        }
    }
}
