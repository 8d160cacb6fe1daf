/*
 * Writes elevation points or building footprints as comma-separated text lines. The constructor
 * takes the record kind and output path. Init must run first: it opens the file and writes the
 * header, after which each Store call appends one line and Dispose closes the writer.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using GalbeRo.CommonTypes;

namespace GalbeRo.Business.DataStore
{
    public class CSVDataStore : IDataStore
    {
        private readonly DownloadDataType _mDownloadDataType = DownloadDataType.Elevation;
        private readonly string _mPath;


        private StreamWriter _sw;

        public CSVDataStore(DataStoreParameter param)
        {
            _mDownloadDataType = param.DownloadDataType;
            _mPath = param.DataSource;
        }

        public bool Init(out string erroMessage)
        {
            // The false argument overwrites an existing file instead of appending to it.
            _sw = new StreamWriter(_mPath, false, Encoding.UTF8);
            var str = _mDownloadDataType == DownloadDataType.Elevation ? "X,Y,Z" : "Type,Height,WKT";
            _sw.Write("{0}\r\n", str);
            erroMessage = string.Empty;
            return true;
        }

        public void StoreElevation(ElevationItem item)
        {
            // Values use the invariant culture, so a decimal comma cannot split a number into two
            // columns.
            _sw.Write(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}\r\n", item.X, item.Y, item.Z));
        }

        public void StoreBuilding(BuildingItem item)
        {
            // The building's WKB is turned into a geometry and then into WKT. The WKT is wrapped
            // in quotes because it contains commas, and an empty WKT writes no line.
            var feature = Converter.ConvertWkbToGeom(item.Wkb1);
            var values = feature.Geo2wkT();
            if (!string.IsNullOrEmpty(values))
                _sw.Write(string.Format(CultureInfo.InvariantCulture, "{0},{1},\"{2}\"\r\n", feature.GeometryType, item.Height, values));
        }


        public void Dispose()
        {
            if (_sw != null)
                _sw.Dispose();
        }
    }
}
