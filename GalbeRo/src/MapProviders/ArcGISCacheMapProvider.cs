/*
 * Serves tiles of an ArcGIS map cache as raw image bytes, from a local folder or over HTTP.
 * Initialize takes the cache's setting, copies its ServiceUrl into _cacheUrl and fixes the
 * projection to Mercator, so it must run before GetTileBytes. GetTileBytes reads local files when
 * the address starts with "file" and the storage format is defined, and downloads otherwise. Both
 * paths name the tile from the same level, row and column codes. GetBounds and GetLevelsStr read
 * the service's server info, and the setting class refreshes ServiceUrl and StorageFormat whenever
 * ConfigXML is assigned.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using GalbeRo.CommonTypes.AGS;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;
using GalbeRo.Projections;
using GalbeRo.CommonTypes;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    public class ArcGISCacheMapProvider : GalbeRoProvider, MapProviders.IDynamicProvider
    {
        // Set before the base constructor reads Id; Initialize replaces it
        ArcGISCacheMapProviderSetting _setting = new ArcGISCacheMapProviderSetting();
        ArcGISTilingSchema _tilingSchema;
        /// <summary>
        /// Copied from the setting only in Initialize, so later changes to ServiceUrl don't reach
        /// the tile paths.
        /// </summary>
        string _cacheUrl;
        PureProjection _projection;

        ArcGISCacheMapProviderSetting Setting
        {
            get { return _setting; }
            set { _setting = value; }
        }

        /// <summary>
        /// Any DynamicProviderSetting other than ArcGISCacheMapProviderSetting makes this cast
        /// throw InvalidCastException.
        /// </summary>
        public void Initialize(DynamicProviderSetting setting)
        {
            _setting = (ArcGISCacheMapProviderSetting)setting;
            _cacheUrl = _setting.ServiceUrl;
            _projection = MercatorProjection.Instance;
        }

        /// <summary>
        /// Taken from the setting, so each configured cache has its own id rather than one per
        /// class.
        /// </summary>
        public override Guid Id
        {
            get { return _setting.UUID; }
        }

        public override string Name
        {
            get { return _setting.Name; }
        }

        public override string CnName
        {
            get { return _setting.CnName; }
        }

        public override PureProjection Projection
        {
            get { return _projection; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return null; }
        }

        /// <summary>
        /// Returns null for every tile; cache tiles are read as raw bytes through GetTileBytes
        /// instead.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        /// <summary>
        /// The cache's full extent (conf.cdi) as longitude and latitude.
        /// </summary>
        public RectLatLng GetBounds()
        {
            ArcGISCacheService service = null;
            if (_setting.ServiceUrl != null)
                service = new ArcGISCacheService(_setting.ServiceUrl);
            // The extent is in the cache's Web Mercator metres
            PointLatLng leftTop = CoordinateTransformUtil.Mercator2lonLat2(new Point2D(service.ServerInfo.FullExtent.XMin, service.ServerInfo.FullExtent.YMax));
            PointLatLng rightBottom = CoordinateTransformUtil.Mercator2lonLat2(new Point2D(service.ServerInfo.FullExtent.XMax, service.ServerInfo.FullExtent.YMin));
            // FromLTRB takes left, top, right and bottom. XMin with YMax gives the north-west
            // corner and XMax with YMin the south-east one.
            return RectLatLng.FromLTRB(leftTop.Lng, leftTop.Lat, rightBottom.Lng, rightBottom.Lat);
        }

        /// <summary>
        /// Example: with 256 rows, 256 columns and three items with level ids 0, 1 and 2, the
        /// result is "heV&amp;256+256=2,1,0&amp;", because the items are read from last to first.
        /// </summary>
        public string GetLevelsStr()
        {
            ArcGISCacheService service = null;
            if (_setting.ServiceUrl != null)
                service = new ArcGISCacheService(_setting.ServiceUrl);
            CacheTileInfo tileInfo = service.ServerInfo.TileCache.TileCacheInfo.TileInfo;
            string zoomLevelHash = "heV&" + tileInfo.Rows + "+" + tileInfo.Cols + "=";

            for (int i = tileInfo.TileInfoItems.Length - 1; i >= 0; i--)
            {
                zoomLevelHash += tileInfo.TileInfoItems[i].LevelID + ",";
            }

            // Drops the trailing comma. With no items it drops the "=" instead.
            zoomLevelHash = zoomLevelHash.Substring(0, zoomLevelHash.Length - 1);
            return zoomLevelHash + "&";
        }

        /// <summary>
        /// Returns null when the tile isn't found, the storage format is Undefined, no network is
        /// available or the download fails, so callers can't tell these cases apart.
        /// </summary>
        public byte[] GetTileBytes(int level, long row, long col)
        {
            //是否是本地文件
            if (_cacheUrl.StartsWith("file"))
            {
                if (_setting.StorageFormat != EsriStorageFormat.Undefined)
                {
                    return ReadLocalTile(level, row, col);
                }
            }
            else
            {
                #region 在线

                #region 初始化网络参数

                // These two ServicePointManager settings are process-wide. They turn off the
                // 100-Continue handshake and limit TLS to versions 1.1 and 1.2 for every later
                // HttpWebRequest in the process.
                System.Net.ServicePointManager.Expect100Continue = false;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                //网络连通性检查
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    return null;
                }
                #endregion
                try
                {
                    // GetResponse throws WebException on HTTP error statuses, so a missing tile
                    // also ends in null here.
                    return DownloadTile(level, row, col);
                }
                catch (Exception)
                {
                    return null;
                }

                #endregion
            }
            return null;
        }

        byte[] DownloadTile(int level, long row, long col)
        {
            HttpWebResponse response;
            // Row and column share one file name, and the extension is always .png. Example: level
            // 5, row 26, column 3 give _cacheUrl + "/_alllayers/L05/R0000001aC00000003.png".
            string url = _cacheUrl + "/_alllayers/L" + GetLevelCode(level) + "/R" + GetRowColCode(row) + "C" + GetRowColCode(col) + ".png";
            HttpWebRequest request = CreateRequest(url);
            response = (HttpWebResponse)request.GetResponse();

            using (Stream responseStream = response.GetResponseStream()) // Read Response into a MemoryStream.
            using (BinaryReader sourceReader = new BinaryReader(responseStream))
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Reads the whole response body into memory before returning it.
                sourceReader.BaseStream.CopyTo(memoryStream);
                var imageBytes = memoryStream.ToArray();
                return imageBytes;
            }
        }

        byte[] ReadLocalTile(int level, long row, long col)
        {
            string pathNamePrefix;
            if (_setting.StorageFormat == EsriStorageFormat.esriMapCacheStorageModeCompact)
            {
                pathNamePrefix = _cacheUrl.Substring(7) + "_alllayers" + Path.DirectorySeparatorChar + "L" + GetLevelCode(level);
                pathNamePrefix = Path.Combine(pathNamePrefix, "R" + GetRowColCode(row));
                pathNamePrefix = Path.Combine(pathNamePrefix, "C" + GetRowColCode(col));
                // The first existing file wins, in the order .pngx, .jpgx, .jpg, .png.
                if (File.Exists(pathNamePrefix + ".pngx"))
                    return File.ReadAllBytes(pathNamePrefix + ".pngx");
                if (File.Exists(pathNamePrefix + ".jpgx"))
                    return File.ReadAllBytes(pathNamePrefix + ".jpgx");
                if (File.Exists(pathNamePrefix + ".jpg"))
                    return File.ReadAllBytes(pathNamePrefix + ".jpg");
                if (File.Exists(pathNamePrefix + ".png"))
                    return File.ReadAllBytes(pathNamePrefix + ".png");
            }
            else if (_setting.StorageFormat == EsriStorageFormat.esriMapCacheStorageModeExploded)
            {
                string formatedBundle = GetBundlePath(level, row, col);
                pathNamePrefix = Path.Combine(_cacheUrl.Substring(7), formatedBundle);
                // For this format .jpg is tried before .png. Any other storage format falls
                // through to null.
                if (File.Exists(pathNamePrefix + ".jpg"))
                    return File.ReadAllBytes(pathNamePrefix + ".jpg");
                if (File.Exists(pathNamePrefix + ".png"))
                    return File.ReadAllBytes(pathNamePrefix + ".png");
            }

            return null;
        }

        /// <summary>
        /// The level's folder name without its "L": two decimal digits, e.g. "05".
        /// </summary>
        static string GetLevelCode(int level)
        {
            // The format only pads to at least two digits: level 12 gives "12" and level 100 gives
            // "100".
            return level.ToString("00");
        }

        /// <summary>
        /// A row's or column's file name without its "R" or "C": eight hex digits, e.g. "0000001a".
        /// </summary>
        static string GetRowColCode(long rowOrCol)
        {
            // Lower-case hex padded to eight digits, so 255 gives "000000ff". A negative value
            // prints all sixteen hex digits of the long.
            return rowOrCol.ToString("x8");
        }

        /// <summary>
        /// The tile's file below the cache folder, without extension:
        /// _alllayers/L{level}/R{row}/C{col}.
        /// </summary>
        static string GetBundlePath(int level, long row, long col)
        {
            // Path.Combine joins the parts with the platform's separator.
            return Path.Combine("_alllayers", "L" + GetLevelCode(level), "R" + GetRowColCode(row), "C" + GetRowColCode(col));
        }
    }

    /// <summary>
    /// An ArcGIS cache as a source: its Config.xml (this setting as XML) names the cache folder
    /// holding conf.xml, conf.cdi and _alllayers ("file://" and the folder's path with a closing
    /// separator, or an http address) and its StorageFormat.
    /// </summary>
    [XmlRoot("Config")]
    public class ArcGISCacheMapProviderSetting : DynamicProviderSetting
    {
        /// <summary>
        /// Raw XML last assigned to ConfigXML, returned unchanged by its getter.
        /// </summary>
        string _configXml;

        public Guid UUID { get; set; }

        public string Name { get; set; }

        public string CnName { get; set; }

        public string ServiceUrl { get; set; }

        public EsriStorageFormat StorageFormat { get; set; }

        public string ConfigXML
        {
            get
            {
                return _configXml;
            }
            // An empty or unparsable text keeps the earlier ServiceUrl and StorageFormat. A parsed
            // one copies only those two properties, so UUID, Name and CnName stay as they are.
            set
            {
                _configXml = value;
                if (string.IsNullOrEmpty(_configXml))
                {
                    return;
                }

                ArcGISCacheMapProviderSetting setting = null;
                try
                {
                    // Any exception from deserializing is discarded, which leaves setting null.
                    setting = (ArcGISCacheMapProviderSetting)GalbeRo.MapProviders.ConfigSerializerUtil.DeserializeObjectFromString(_configXml, typeof(ArcGISCacheMapProviderSetting));
                }
                catch (Exception)
                {
                }
                if (setting == null)
                {
                    return;
                }
                ServiceUrl = setting.ServiceUrl;
                StorageFormat = setting.StorageFormat;
            }
        }
    }
}
