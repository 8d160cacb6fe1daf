/*
 * Writes elevation or building records as point features into an ESRI Shapefile through GDAL OGR.
 * Init derives the .shp path from the index name. When that file is absent and the data type is
 * Elevation, Init creates the data source, a point layer and seven fields. StoreElevation and
 * StoreBuilding each add one point feature and do nothing while no layer exists, so Init must run
 * first. Dispose releases the data source and the layer.
 */
using OSGeo.OGR;
using System;

namespace GalbeRo.Business.DataStore
{
    public class ShapeFileDataStore : IDataStore
    {
        private GalbeRo.CommonTypes.DownloadDataType m_dataType;
        private string m_indexName;

        private DataSource m_source;
        private Driver m_driver;

        private string m_fileName;
        private Layer m_layer;

        /// <summary>
        /// Fields are created in a fixed order, and both store methods set them by index 0 to 6, so
        /// reordering here changes which column each value lands in.
        /// </summary>
        private void CreateDefn()
        {
            FieldDefn[] defn = new FieldDefn[7];
            defn[0] = new FieldDefn("Lon", FieldType.OFTReal);
            defn[0].SetWidth(100);

            defn[1] = new FieldDefn("Lat", FieldType.OFTReal);
            defn[1].SetWidth(100);

            defn[2] = new FieldDefn("Z", FieldType.OFTReal);
            defn[2].SetWidth(100);

            defn[3] = new FieldDefn("Prec", FieldType.OFTReal);
            defn[3].SetWidth(100);

            defn[4] = new FieldDefn("TopPanel", FieldType.OFTReal);
            defn[4].SetWidth(100);

            defn[5] = new FieldDefn("BottomP", FieldType.OFTReal);
            defn[5].SetWidth(100);

            defn[6] = new FieldDefn("Id", FieldType.OFTInteger);
            defn[6].SetWidth(32);

            foreach (var def in defn)
            {
                // Passing 1 as approx_ok lets the driver adjust a definition it cannot store
                // exactly, such as the width, instead of failing.
                m_layer.CreateField(def, 1);
            }
        }

        public ShapeFileDataStore(DataStoreParameter param)
        {

        }

        public bool Init(out string erroMessage)
        {
            erroMessage = string.Empty;
            try
            {
                // Path.Combine with a single argument returns it unchanged, so the path is just
                // the index name plus .shp.
                string fileName = System.IO.Path.Combine(m_indexName + ".shp");

                if (System.IO.File.Exists(fileName))
                {
                    m_fileName = fileName;
                }
                else
                {
                    m_fileName = fileName;

                    // For OSM, Traffic or any other type no layer is created, and later store
                    // calls return without writing.
                    switch (m_dataType)
                    {
                        case CommonTypes.DownloadDataType.Elevation:
                            CreateElevationFile();
                            break;
                        case CommonTypes.DownloadDataType.OSM:
                            break;
                        case CommonTypes.DownloadDataType.Traffic:
                            break;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any GDAL or IO exception is reported through the message instead of being
                // thrown.
                erroMessage = ex.Message;
                return false;
            }

        }

        public void StoreElevation(ElevationItem item)
        {
            if (m_layer == null || item == null)
                return;

            // Elevation items fill only the first four fields; TopPanel, BottomP and Id stay
            // unset.
            Feature m_feature = new Feature(m_layer.GetLayerDefn());
            m_feature.SetField(0, item.Lon);
            m_feature.SetField(1, item.Lat);
            m_feature.SetField(2, item.Elevation);
            m_feature.SetField(3, item.Precision);

            OSGeo.OGR.Geometry geom = new OSGeo.OGR.Geometry(OSGeo.OGR.wkbGeometryType.wkbPoint);
            // The geometry repeats Lon and Lat as a 2D point, so the elevation is kept only in the
            // Z field.
            geom.SetPoint_2D(0, item.Lon, item.Lat);
            m_feature.SetGeometry(geom);
            m_layer.CreateFeature(m_feature);
            m_feature.Dispose();
        }

        public void StoreBuilding(BuildingItem item)
        {
            if (m_layer == null || item == null)
                return;

            Feature m_feature = new Feature(m_layer.GetLayerDefn());
            m_feature.SetField(0, item.MinX);
            m_feature.SetField(1, item.MinY);
            // Z holds the midpoint of the height range, e.g. MinHeight 10 and MaxHeight 30 give
            // 20.
            m_feature.SetField(2, (item.MaxHeight + item.MinHeight) / 2.0);
            m_feature.SetField(3, item.MinHeight);
            m_feature.SetField(4, item.MaxHeight);
            m_feature.SetField(5, item.MinHeight);
            m_feature.SetField(6, item.FeatureId);

            OSGeo.OGR.Geometry geom = new OSGeo.OGR.Geometry(OSGeo.OGR.wkbGeometryType.wkbPoint);
            geom.SetPoint_2D(0, item.MinX, item.MinY);
            m_feature.SetGeometry(geom);
            m_layer.CreateFeature(m_feature);
            m_feature.Dispose();
        }

        public void Dispose()
        {
            if (m_source != null) m_source.Dispose();

            if (m_layer != null) m_layer.Dispose();
        }

        private void CreateElevationFile()
        {
            // CreateDataSource writes to m_fileName, so Init must set it before this runs.
            m_driver = OSGeo.OGR.Ogr.GetDriverByName("ESRI Shapefile");
            m_source = m_driver.CreateDataSource(m_fileName, new string[] { });

            // A null spatial reference gives the layer no projection, so no .prj file is written
            // alongside the shapefile.
            m_layer = m_source.CreateLayer("Building_Point", null, OSGeo.OGR.wkbGeometryType.wkbPoint, new string[] { });
            CreateDefn();
        }
    }
}
