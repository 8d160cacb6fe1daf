/*
 * Exports points with string properties to a point layer named "pois" in a shapefile. The
 * constructor checks its input and opens or creates the file and layer at once. Storage writes the
 * features and then releases all OGR objects, so an instance can be stored only once. The field
 * layout is Longitude, then Latitude, then one string field per property key of the first point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using OSGeo.OSR;
using OSGeo.OGR;
using GalbeRo;
using GalbeRo.Util;


namespace GalbeRo.Business.Util
{
    public class ShapefileUtil
    {
        private const string DRIVER_NAME = "ESRI Shapefile";
        private const string TABLE_NAME = "pois";
        private const int XFILED_IDX = 0;
        private const int YFILED_IDX = 1;
        private const int ZFILED_IDX = 2;

        DataSource dataSource;
        List<PointLatLngWithProperty> points;
        Driver shapeDriver;

        Layer shapeLayer;

        /// <summary>
        /// Throws when the list is null or empty or the path is empty, and then no file is touched.
        /// </summary>
        public ShapefileUtil(List<PointLatLngWithProperty> points, string outputPath, string prj)
        {
            if (points == null || points.Count <= 0)
                throw new Exception("points is empty!");
            if (string.IsNullOrEmpty(outputPath))
                throw new Exception("outputPath is empty!");

            this.points = points;
            InitShapeFile(outputPath, prj);
        }

        private void InitShapeFile(string outputPath, string prj)
        {
            // Without a projection the layer uses the WKT for EPSG 4326; a given projection first
            // goes through RectifyWKT.
            string es;
            if (!string.IsNullOrEmpty(prj))
                es = GalbeRo.Util.ProjectionUtil.RectifyWKT(prj);
            else
                es = GalbeRo.Util.ProjectionUtil.GetWKTFromEpsgCode(4326);

            shapeDriver = Ogr.GetDriverByName(DRIVER_NAME);
            if (shapeDriver == null)
                throw new Exception("Could not find the specified drive:" + DRIVER_NAME);
            if (File.Exists(outputPath))
                dataSource = shapeDriver.Open(outputPath, 1);
            else
                dataSource = shapeDriver.CreateDataSource(outputPath, null);

            if (dataSource == null)
                throw new Exception(string.Format("Creation of file {0} failed.", outputPath));

            // An existing "pois" layer is reused as it is, and its fields are not checked against
            // the property keys.
            shapeLayer = dataSource.GetLayerByName(TABLE_NAME);
            if (shapeLayer == null)
            {
                shapeLayer = dataSource.CreateLayer(TABLE_NAME, new SpatialReference(es), wkbGeometryType.wkbPoint, null);

                FieldDefn xField = new FieldDefn("Longitude", FieldType.OFTReal);
                FieldDefn yField = new FieldDefn("Latitude", FieldType.OFTReal);
                shapeLayer.CreateField(xField, XFILED_IDX);
                shapeLayer.CreateField(yField, YFILED_IDX);

                // Property fields start after the two coordinate fields and follow the order of
                // the first point's keys; for example, keys "name" and "type" become fields 2 and
                // 3. Each field is 200 characters wide.
                int i = 2;
                foreach (var item in points[0].Properties)
                {
                    FieldDefn zField = new FieldDefn(item.Key, FieldType.OFTString);
                    zField.SetWidth(200);
                    shapeLayer.CreateField(zField, i);
                    i++;
                }
            }

            if (shapeLayer == null)
                throw new Exception(string.Format("Layer creation failed failed!{0}", TABLE_NAME));
        }

        /// <summary>
        /// Returns the number of features that were written.
        /// </summary>
        public int Storage()
        {

            int count = 0;
            foreach (PointLatLngWithProperty item in points)
            {
                // An exception on any point is caught and ignored, so that point is skipped and
                // not counted.
                try
                {
                    // When the registration check fails, the loop stops once 100 features are
                    // written; with 150 points, 100 are stored.
                    if (!GalbeRo.SN.Registered(Function.ExportDataPoint, Function.ExportShapefile))
                        if (count >= 100)
                            break;

                    Feature f = new Feature(shapeLayer.GetLayerDefn());
                    f.SetField(XFILED_IDX, item.Point.Lng);
                    f.SetField(YFILED_IDX, item.Point.Lat);

                    // Values are placed by position, not by key, so each point's properties must
                    // come in the same order as the first point's keys.
                    if (item.Properties != null)
                    {
                        int j = 2;
                        foreach (KeyValuePair<string, string> d in item.Properties)
                        {
                            f.SetField(j, d.Value);
                            j++;
                        }
                    }

                    Geometry point = new Geometry(wkbGeometryType.wkbPoint);
                    // The geometry always has a Z of 0; only longitude and latitude come from the
                    // point.
                    point.AddPoint(item.Point.Lng, item.Point.Lat, 0);
                    f.SetGeometry(point);

                    shapeLayer.CreateFeature(f);

                    f.Dispose();
                    count++;
                }
                catch { }
            }
            // The layer, data source and driver are released here, which also flushes the output.
            Dispose();
            return count;
        }

        private void Dispose()
        {
            if (shapeLayer != null)
                shapeLayer.Dispose();
            if (dataSource != null)
                dataSource.Dispose();
            if (shapeDriver != null)
                shapeDriver.Dispose();
        }
    }
}
