/*
 * Writes elevation points or building polygons to a GeoJSON file through GDAL/OGR. Init must run
 * before any Store call: it deletes an existing file at the path, creates the data source and one
 * layer in the given spatial reference, and adds one attribute field. Each Store call builds a
 * geometry, puts the height into field 0 and appends a feature. Dispose flushes and closes the OGR
 * objects, then marks the finished file read-only.
 */
using System;
using GalbeRo.CommonTypes;
using OSGeo.OGR;
using System.IO;
using OSGeo.OSR;
using GalbeRo.CommonUtil;
using Ogr = OSGeo.OGR.Ogr;
using WS = OSGeo.OGR.FieldType;

namespace GalbeRo.Business.DataStore
{
    public class GeoJsonDataStore : IDataStore
    {
        private readonly DownloadDataType _mDownloadDataType = DownloadDataType.Elevation;
        private readonly string _mPath;
        private DataSource _ds;
        private Driver _drv;
        private readonly string _mPrj;
        private Layer _lyr;

        public GeoJsonDataStore(DataStoreParameter param)
        {
            _mDownloadDataType = param.DownloadDataType;
            _mPath = param.DataSource;
            _mPrj = param.Projection;
        }

        public bool Init(out string erroMessage)
        {
            var destSR = _mPrj;
            string typeName;
            WS fieldTypeL;
            wkbGeometryType geometryType;
            // Elevation gives a point layer named Z with a real field. Any other kind gives a
            // polygon layer named Building with a string field.
            switch (_mDownloadDataType)
            {
                case DownloadDataType.Elevation:
                    typeName = "Z";
                    fieldTypeL = WS.OFTReal;
                    geometryType = wkbGeometryType.wkbPoint;
                    break;
                default:
                    typeName = "Building";
                    fieldTypeL = WS.OFTString;
                    geometryType = wkbGeometryType.wkbPolygon;
                    break;
            }
            var pszFormat = "GeoJSON";
            if (File.Exists(_mPath))
                File.Delete(_mPath);
            _drv = Ogr.GetDriverByName(pszFormat);
            var pszFilename = _mPath;
            // RFC7946=NO keeps the layer's own spatial reference instead of WGS84. WRITE_BBOX adds
            // bounding boxes, and SIGNIFICANT_FIGURES limits coordinate precision.
            string[] optionList =
            {
                "RFC7946=NO", "WRITE_BBOX=YES", "SIGNIFICANT_FIGURES=8"
            };
            _ds = _drv.CreateDataSource(pszFilename, optionList);
            // The Projection string goes straight to SpatialReference, so it must be a definition
            // that constructor accepts, such as WKT.
            var projection = new SpatialReference(destSR);
            var papszLCO = new[] { "" };
            _lyr = _ds.CreateLayer(typeName, projection, geometryType, papszLCO);
            if (_lyr == null)
            {
                erroMessage = "Error! Failed to create GeoJSON vector file!";
                return false;
            }
            var lc = new FieldDefn(_mDownloadDataType == DownloadDataType.Elevation ? "Z" : "HEIGHT", fieldTypeL);
            lc.SetWidth(100);
            // The second argument lets the driver approximate the field definition when it cannot
            // match it exactly.
            if (_lyr.CreateField(lc, 1) != 0)
            {
                erroMessage = "Error! Failed to create field in the GeoJSON file!";
                return false;
            }
            lc.Dispose();
            erroMessage = string.Empty;
            return true;
        }

        public void StoreElevation(ElevationItem item)
        {
            Geometry geo;
            // A null item still yields a feature, at the origin with Z set to 0, so one feature is
            // written per call.
            if (item == null)
            {
                geo = new Geometry(wkbGeometryType.wkbPoint);
                geo.AddPoint(0, 0, 0);
            }
            else
            {
                geo = new Geometry(wkbGeometryType.wkbPoint);
                geo.AddPoint(item.X, item.Y, item.Z);
            }

            var f = new Feature(_lyr.GetLayerDefn());
            f.SetGeometryDirectly(geo);
            // Field 0 is the single field created in Init, named Z or HEIGHT.
            f.SetField(0, item != null ? item.Z : 0);
            // A non-zero result means the feature was not written. The failure is only printed,
            // and the method returns normally.
            if (_lyr.CreateFeature(f) != 0)
            {
                Console.WriteLine("Failed to create feature in GeoJSON file.");
            }
            geo.Dispose();
            f.Dispose();
        }

        #region IDataStore 成员

        public void StoreBuilding(BuildingItem item)
        {
            if (item == null) return;
            var geo = Geometry.CreateFromWkb(item.Wkb1);
            var f = new Feature(_lyr.GetLayerDefn());
            f.SetGeometry(geo);
            f.SetField(0, item.Height);
            if (_lyr.CreateFeature(f) != 0)
            {
                Console.WriteLine("Failed to create feature in GeoJSON file.");
            }
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            CloseCssFile();
            ReadCssFile();
        }

        #endregion


        private void CloseCssFile()
        {
            // The layer and the data source are flushed so that buffered features reach the file
            // before they are disposed.
            if (_lyr != null) _lyr.SyncToDisk();
            if (_drv != null) _drv.Dispose();
            if (_ds != null) { _ds.SyncToDisk(); _ds.Dispose(); }
        }

        private void ReadCssFile()
        {
            var filterFile = new FileInfo(_mPath);
            if (!filterFile.Exists)
                return;
            // Marks the finished output read-only. This is skipped when no file exists at the
            // path.
            filterFile.IsReadOnly = true;
        }
    }
}
