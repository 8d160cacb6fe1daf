/*
 * Writes elevation points into a point shapefile through OGR. The constructor only keeps the path
 * and projection. Init must run first, because it opens or creates the file and finds or builds
 * the layer that Storage writes into. Each stored item becomes one feature with X, Y and Z fields
 * and a matching 3D point. Dispose releases the layer, data source and driver.
 */
using System;
using OSGeo.OGR;
using System.IO;

namespace GalbeRo.Business.GoogleEarth
{
    public class ShapeFileElevationSet : IElevationSet
    {
        private const string DRIVER_NAME = "ESRI Shapefile";
        private const string TABLE_NAME = "Elevations";
        /// <summary>
        /// These indices must match the order in which InitShapeFile creates the X, Y and Z fields.
        /// </summary>
        private const int XFILED_IDX = 0;
        private const int YFILED_IDX = 1;
        private const int ZFIELD_IDX = 2;

        string Prj;
        DataSource dataSource;
        Driver shapeDriver;
        string shapeFilePath;
        Layer shapeLayer;

        public ShapeFileElevationSet(ElevationSetParameter parameter)
        {
            shapeFilePath = parameter.DataSource;
            Prj = parameter.Prj;
        }

        /// <summary>
        /// Any exception from opening or creating the file is turned into a false result, and its
        /// message is passed out; on success the message is empty.
        /// </summary>
        public bool Init(out string erroMessage)
        {
            try
            {
                erroMessage = string.Empty;
                InitShapeFile();
                return true;
            }
            catch (Exception e)
            {
                erroMessage = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Uses shapeLayer without a check, so calling this before a successful Init fails. Fields
        /// are set by position, so a layer that was reused keeps its own field order.
        /// </summary>
        public void Storage(ElevationItem item)
        {
            Geometry point;
            Feature f = new Feature(shapeLayer.GetLayerDefn());
            f.SetField(XFILED_IDX, item.X);
            f.SetField(YFILED_IDX, item.Y);
            f.SetField(ZFIELD_IDX, item.Z);
            point = new Geometry(wkbGeometryType.wkbPoint);
            point.AddPoint(item.X, item.Y, item.Z);
            f.SetGeometry(point);
            shapeLayer.CreateFeature(f);
        }

        public void Dispose()
        {
            if (shapeLayer != null)
                shapeLayer.Dispose();
            if (dataSource != null)
                dataSource.Dispose();
            if (shapeDriver != null)
                shapeDriver.Dispose();
        }

        private void InitShapeFile()
        {
            shapeDriver = Ogr.GetDriverByName(DRIVER_NAME);
            if (shapeDriver == null)
            {
                throw new Exception("Could not find the specified drive!");
            }

            // An existing file is opened for update (flag 1) so features can be appended;
            // otherwise a new data source is created at the path.
            if (File.Exists(shapeFilePath))
            {
                //打开shape文件
                dataSource = shapeDriver.Open(shapeFilePath, 1);
            }
            else
            {
                dataSource = shapeDriver.CreateDataSource(shapeFilePath, null);
            }
            if (dataSource == null)
            {
                throw new Exception(string.Format("Creation of file {0} failed", shapeFilePath));
            }

            shapeLayer = dataSource.GetLayerByName(TABLE_NAME);
            // A shapefile's one layer is named after its file, not "Elevations".
            if (shapeLayer == null && dataSource.GetLayerCount() > 0)
                shapeLayer = dataSource.GetLayerByIndex(0);
            // Only a new layer gets the spatial reference built from the Prj WKT and three real
            // fields; the literal 2 is the same position as ZFIELD_IDX.
            if (shapeLayer == null)
            {
                OSGeo.OSR.SpatialReference spatial = new OSGeo.OSR.SpatialReference(Prj);
                shapeLayer = dataSource.CreateLayer(TABLE_NAME, spatial, wkbGeometryType.wkbPoint, null);
                FieldDefn xField = new FieldDefn("X", FieldType.OFTReal);
                shapeLayer.CreateField(xField, XFILED_IDX);
                FieldDefn yField = new FieldDefn("Y", FieldType.OFTReal);
                shapeLayer.CreateField(yField, YFILED_IDX);
                FieldDefn zField = new FieldDefn("Z", FieldType.OFTReal);
                shapeLayer.CreateField(zField, 2);
            }

            if (shapeLayer == null)
            {
                throw new Exception(string.Format("Layer creation failed failed.{0}", "Elevation"));
            }
        }
    }
}
