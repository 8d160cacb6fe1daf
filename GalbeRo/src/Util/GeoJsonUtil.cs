/*
 * Writes a single polygon or line as a one-feature GeoJSON file through OGR. Each save method
 * builds the geometry from the points and stores the driver, data source and layer in static
 * fields. It then creates an EPSG:4326 (WGS 84) layer, adds the fixed attribute schema from
 * Configuration, writes one feature carrying only geometry, and calls Cleanup to dispose the data
 * source and clear the fields. Because that state is static, one save must finish before another
 * starts.
 */
using System.Collections.Generic;

namespace GalbeRo.Util
{
    /// <summary>
    /// GEOJson文件操作工具集
    /// </summary>
    public class GeoJsonUtil
    {
        /// <summary>
        /// Both save methods assign these fields; Cleanup resets Driver, DataSource and Layer but
        /// leaves LayerName as last set.
        /// </summary>
        private static string LayerName;
        private static OSGeo.OGR.Driver Driver;
        private static OSGeo.OGR.DataSource DataSource;
        private static OSGeo.OGR.Layer Layer;
        /// <summary>
        /// Adds 18 attribute columns in this order, each with approx_ok 0 so OGR does not
        /// substitute an approximate type; the saved feature sets none of them, so they stay unset.
        /// </summary>
        private static void Configuration(OSGeo.OGR.Layer layer)
        {
            layer.CreateField(new OSGeo.OGR.FieldDefn("名称", OSGeo.OGR.FieldType.OFTString), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("纬度", OSGeo.OGR.FieldType.OFTReal), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("经度", OSGeo.OGR.FieldType.OFTReal), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("GID", OSGeo.OGR.FieldType.OFTInteger), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("类型", OSGeo.OGR.FieldType.OFTString), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("持续时间", OSGeo.OGR.FieldType.OFTInteger), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("速度", OSGeo.OGR.FieldType.OFTReal), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("里程", OSGeo.OGR.FieldType.OFTReal), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("圆半径长度", OSGeo.OGR.FieldType.OFTReal), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("线长", OSGeo.OGR.FieldType.OFTReal), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("面积", OSGeo.OGR.FieldType.OFTReal), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("半长轴", OSGeo.OGR.FieldType.OFTReal), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("半短轴", OSGeo.OGR.FieldType.OFTReal), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("旋转角度", OSGeo.OGR.FieldType.OFTReal), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("最小角度", OSGeo.OGR.FieldType.OFTReal), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("最大角度", OSGeo.OGR.FieldType.OFTReal), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("距离长度", OSGeo.OGR.FieldType.OFTReal), 0);
            layer.CreateField(new OSGeo.OGR.FieldDefn("方位角度", OSGeo.OGR.FieldType.OFTReal), 0);
        }

        /// <summary>
        /// 保存面 GEOJson文件
        /// </summary>
        /// <param name="points">面的点集合</param>
        /// <param name="name">GeoJson标题</param>
        /// <param name="filePath">文件路径</param>
        public static void SavePolygon(List<PointLatLng> points, string name, string filePath)
        {
            // Each point goes in as x = Lat, y = Lng, z = 0; SaveLineString uses the same order.
            var ring = new OSGeo.OGR.Geometry(OSGeo.OGR.wkbGeometryType.wkbLinearRing);
            foreach (var item in points)
            {
                ring.AddPoint(item.Lat, item.Lng, 0);
            }
            // Repeating the first point closes the ring, so three input points give a four-vertex
            // ring; points[0] requires a non-empty list.
            ring.AddPoint(points[0].Lat, points[0].Lng, 0);
            var poly = new OSGeo.OGR.Geometry(OSGeo.OGR.wkbGeometryType.wkbPolygon);
            poly.AddGeometry(ring);
            var drv = OSGeo.OGR.Ogr.GetDriverByName("GeoJSON");
            LayerName = name;
            Driver = drv;
            DataSource = drv.CreateDataSource(filePath, null);
            // GetProjectSpatialRef returns null if the EPSG import reports failure, and the layer
            // is then created with that null reference.
            Layer = DataSource.CreateLayer(name, GetProjectSpatialRef(4326), poly.GetGeometryType(), null);
            Configuration(Layer);
            var featureDefn = Layer.GetLayerDefn();
            OSGeo.OGR.Feature feat = new OSGeo.OGR.Feature(featureDefn);
            feat.SetGeometry(poly);
            Layer.CreateFeature(feat);
            // Disposing the data source closes the GeoJSON file and writes it out, so the file is
            // complete only after Cleanup.
            Cleanup();
        }
        /// <summary>
        /// 保存线 GEOJson文件
        /// </summary>
        /// <param name="points">线的点集合</param>
        /// <param name="name">GeoJson标题</param>
        /// <param name="filePath">文件路径</param>
        public static void SaveLineString(List<PointLatLng> points, string name, string filePath)
        {
            var drv = OSGeo.OGR.Ogr.GetDriverByName("GeoJSON");
            LayerName = name;
            Driver = drv;
            DataSource = drv.CreateDataSource(filePath, null);
            Layer = DataSource.CreateLayer(name, GetProjectSpatialRef(4326), OSGeo.OGR.wkbGeometryType.wkbLineString, null);
            Configuration(Layer);
            var featureDefn = Layer.GetLayerDefn();
            OSGeo.OGR.Feature feat = new OSGeo.OGR.Feature(featureDefn);
            // No closing point is added here, unlike the polygon ring, and an empty list gives a
            // line with no vertices.
            var lie = new OSGeo.OGR.Geometry(OSGeo.OGR.wkbGeometryType.wkbLineString);
            foreach (var item in points)
            {
                lie.AddPoint(item.Lat, item.Lng, 0);
            }
            feat.SetGeometry(lie);
            Layer.CreateFeature(feat);
            Cleanup();
        }

        #region Private
        /// <summary>
        /// A null DataSource is skipped, so a repeated call only resets the fields again.
        /// </summary>
        private static void Cleanup()
        {
            if (DataSource != null)
            {
                DataSource.Dispose();
            }
            Driver = null;
            DataSource = null;
            Layer = null;
        }

        internal static OSGeo.OSR.SpatialReference GetProjectSpatialRef(int epsgCode)
        {
            OSGeo.OSR.SpatialReference sr = new OSGeo.OSR.SpatialReference(null);
            // ImportFromEPSG returns 0 on success; any other code makes this method return null.
            int res = sr.ImportFromEPSG(epsgCode);
            if (res != 0) return null;
            return sr;
        }
        #endregion
    }
}
