/*
 * Maps an OGR geometry type code to this program's GeometryType: it first strips the dimension
 * markers from the code, then switches on the plain two-dimensional type that remains.
 */
using GalbeRo.CommonTypes;
using OSGeo.OGR;

namespace GalbeRo.DataProviders
{
    /// <summary>
    /// 几何类型转换：GDAL/OGR的类型与本程序的类型
    /// </summary>
    public static class GeometryTransUtil
    {
        /// <summary>
        /// OGR几何类型对应的本程序几何类型。带Z、M的类型按其二维类型；未知或其他类型为几何集合
        /// </summary>
        public static GeometryType FromGDALType(wkbGeometryType type)
        {
            // The 2.5D flag (0x80000000) and the ISO Z/M offsets (1000, 2000, 3000) are dropped.
            switch ((wkbGeometryType)(((int)type & 0x7fffffff) % 1000))
            {
                // For example, wkbPolygon25D (0x80000003) masks to 3, and ISO wkbLineStringZM
                // (3002) gives 3002 % 1000 = 2, so they become Polygon and Polyline.
                case wkbGeometryType.wkbPoint:
                    return GeometryType.Point;
                case wkbGeometryType.wkbLineString:
                    return GeometryType.Polyline;
                case wkbGeometryType.wkbPolygon:
                    return GeometryType.Polygon;
                case wkbGeometryType.wkbMultiPoint:
                    return GeometryType.MultiPoint;
                case wkbGeometryType.wkbMultiLineString:
                    return GeometryType.MultiPolyline;
                case wkbGeometryType.wkbMultiPolygon:
                    return GeometryType.MultiPolygon;
                default:
                    return GeometryType.GeometryCollection;
            }
        }
    }
}
