using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using GalbeRo.CommonTypes;
using GalbeRo.CommonTypes.AGS;
using GalbeRo.Util;
using GalbeRo.CommonTypes.OGC.WMTS;
using GalbeRo.MapProviders;
using GalbeRo.Services.Interfaces.WMTS;

namespace GalbeRo.Services.Components.Map
{
    /// <summary>
    /// A published map: the component's provider opened as a tile source, the levels and area it
    /// is published for, and the tile matrix set its interfaces share. Built from the store.
    /// </summary>
    public class MapComponent : ComponentBase
    {
        /// <summary>
        /// Metres per degree of longitude at the equator, for scales of grids in degrees.
        /// </summary>
        private const double MetresPerDegree = 111319.49079327358;

        private static readonly ConcurrentDictionary<string, MapComponent> published =
            new ConcurrentDictionary<string, MapComponent>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The levels of a tile package's or ArcGIS cache's tiling scheme ("0;1;2"); null for
        /// other sources.
        /// </summary>
        private string arcGISLevels;

        /// <summary>
        /// Opens the component's provider and reads its settings: Boundary and Levels (online
        /// sources; otherwise taken from the source), Origin, STYLE, CropSizeMetersDpi (the WMTS
        /// DPI) and DefaultLastModifiedOffsetHours (the DPI the ArcGIS interface states). Throws
        /// InvalidOperationException when the provider can't be opened.
        /// </summary>
        public MapComponent(ComponentBase component)
            : base(component.Name)
        {
            Provider = component.Provider;
            MapProvider = OpenProvider(component.Provider);

            Origin = ConfigManager.GetComponentValue(component, "setting/Origin") ?? "";
            VisualStyle = ConfigManager.GetComponentValue(component, "setting/STYLE") ?? "";
            WmtsDpi = ReadDouble(ConfigManager.GetComponentValue(component, "setting/CropSizeMetersDpi"), MapProvider.Projection.DPI);
            ArcGISDpi = ReadDouble(ConfigManager.GetComponentValue(component, "setting/DefaultLastModifiedOffsetHours"), 96);

            string boundary = ConfigManager.GetComponentValue(component, "setting/Boundary");
            string levels = ConfigManager.GetComponentValue(component, "setting/Levels");
            Bounds = string.IsNullOrWhiteSpace(boundary) ? SourceBounds() : ParseBoundary(boundary);
            Levels = ParseLevels(string.IsNullOrWhiteSpace(levels) ? SourceLevels() : levels);
            if (Levels.Count == 0)
            {
                throw new InvalidOperationException("The source of '" + Name + "' names no levels.");
            }

            TileMatrixSet = BuildTileMatrixSet();
            Layer = BuildLayer();
        }

        /// <summary>
        /// The tile source.
        /// </summary>
        public GalbeRoProvider MapProvider { get; private set; }

        /// <summary>
        /// The offline file the tiles are read from; empty for online sources.
        /// </summary>
        public string LocalPath { get; private set; } = "";

        /// <summary>
        /// The levels published, ascending.
        /// </summary>
        public List<int> Levels { get; private set; }

        /// <summary>
        /// The area published.
        /// </summary>
        public RectLatLng Bounds { get; private set; }

        /// <summary>
        /// The rectification origin ("lng;lat"), empty when the tiles are not shifted.
        /// </summary>
        public string Origin { get; private set; }

        public string VisualStyle { get; private set; }

        /// <summary>
        /// The DPI the WMTS scale denominators are worked out for.
        /// </summary>
        public double WmtsDpi { get; private set; }

        /// <summary>
        /// The DPI the ArcGIS interface states (96 or 90.7).
        /// </summary>
        public double ArcGISDpi { get; private set; }

        /// <summary>
        /// The tile matrix set every interface of the component uses: the source's grid at the
        /// published levels, identified by level number.
        /// </summary>
        public WMTSTileMatrixSet TileMatrixSet { get; private set; }

        /// <summary>
        /// The WMTS layer (named after the component) with the tile ranges of the published area.
        /// </summary>
        public WMTSLayer Layer { get; private set; }

        /// <summary>
        /// True for an EPSG code of a grid in degrees (the 4000s).
        /// </summary>
        public bool IsGeographic
        {
            get { return MapProvider.Projection.EpsgCode >= 4000 && MapProvider.Projection.EpsgCode < 5000; }
        }

        /// <summary>
        /// The published component of that name (any case), or null.
        /// </summary>
        public static MapComponent Find(string name)
        {
            MapComponent component;
            return name != null && published.TryGetValue(name, out component) ? component : null;
        }

        /// <summary>
        /// Makes the component findable by its name while its interfaces are served.
        /// </summary>
        public static void Register(MapComponent component)
        {
            published[component.Name] = component;
        }

        public static void Unregister(string name)
        {
            MapComponent component;
            published.TryRemove(name, out component);
        }

        /// <summary>
        /// The tile the parameters name (first tile matrix as level, tile column and row on the
        /// source's grid, counted from the top left), as the source stores it; null when the
        /// source has no tile there.
        /// </summary>
        public Stream GetImageByParams(ref WMTSRequestParameters parameters)
        {
            int zoom = int.Parse(parameters.TileMatrixParam.First(), CultureInfo.InvariantCulture);
            if (arcGISLevels != null)
            {
                // Tile packages and ArcGIS caches give their tiles' bytes (levels from 0 on)
                var tpk = MapProvider as TPKMapProvider;
                byte[] bytes = tpk != null ? tpk.GetTileBytes(zoom, parameters.TileRowParam, parameters.TileColParam)
                    : ((ArcGISCacheMapProvider)MapProvider).GetTileBytes(zoom, parameters.TileRowParam, parameters.TileColParam);
                return bytes == null ? null : new MemoryStream(bytes);
            }
            using (PureImage image = MapProvider.GetTileImage(new GPoint(parameters.TileColParam, parameters.TileRowParam), zoom))
            {
                if (image == null || image.Data == null)
                {
                    return null;
                }
                return new MemoryStream(image.Data.ToArray());
            }
        }

        /// <summary>
        /// Scale denominator of a level at the WMTS DPI (map units a pixel, in metres, over the
        /// pixel's size at that DPI).
        /// </summary>
        public double GetScaleDenominator(int level, double dpi)
        {
            double unit = IsGeographic ? MetresPerDegree : 1;
            return MapProvider.Projection.GetLevelResolution(level) * unit * dpi / 0.0254;
        }

        /// <summary>
        /// A point in the coordinates of the tile matrix set: degrees (x longitude) for grids in
        /// degrees, spherical Mercator metres otherwise.
        /// </summary>
        public Point2D ToCrs(PointLatLng point)
        {
            if (IsGeographic)
            {
                return new Point2D(point.Lng, point.Lat);
            }
            double axis = MapProvider.Projection.Axis;
            double lat = Math.Max(-85.05112878, Math.Min(85.05112878, point.Lat));
            return new Point2D(axis * point.Lng * Math.PI / 180,
                axis * Math.Log(Math.Tan(Math.PI / 4 + lat * Math.PI / 360)));
        }

        private GalbeRoProvider OpenProvider(string providerName)
        {
            XmlElement setting = ConfigManager.GetProviderSetting(providerName);
            if (setting == null)
            {
                GalbeRoProvider online = GalbeRoProviders.GetMapProviderByName(providerName);
                if (online == null)
                {
                    throw new InvalidOperationException("No provider setting and no online source is named '" + providerName + "'.");
                }
                return online;
            }
            string configType = setting.GetAttribute("configType");
            Type type = GetSettingType(configType);
            if (type == null)
            {
                throw new InvalidOperationException("Provider '" + providerName + "' is a " + configType + " source, which this server does not serve.");
            }
            DynamicProviderSetting source;
            using (var reader = new XmlNodeReader(setting["Config"]))
            {
                source = (DynamicProviderSetting)new XmlSerializer(type).Deserialize(reader);
            }
            LocalPath = GetSourceFile(source);
            if (!File.Exists(LocalPath) && !Directory.Exists(LocalPath))
            {
                throw new InvalidOperationException("The tile file '" + LocalPath + "' of provider '" + providerName + "' does not exist.");
            }
            if (source is AZDBMapProviderSetting)
            {
                var provider = new AZDBMapProvider();
                provider.Initialize((AZDBMapProviderSetting)source);
                return provider;
            }
            GalbeRoProvider opened;
            ArcGISTilingSchema schema;
            if (source is TPKMapProviderSetting)
            {
                var tpk = new TPKMapProvider();
                tpk.Initialize(source);
                schema = ArcGISTileUtil.ReadTilingSchemeFromTPK(LocalPath);
                opened = tpk;
            }
            else
            {
                var cache = new ArcGISCacheMapProvider();
                cache.Initialize(source);
                schema = new ArcGISCacheService(((ArcGISCacheMapProviderSetting)source).ServiceUrl).TilingSchema;
                opened = cache;
            }
            arcGISLevels = string.Join(";", schema.LODs.Select(l => l.LevelID));
            return opened;
        }

        /// <summary>
        /// The setting type of a provider kind the server serves (the page's ConfigType), or null.
        /// </summary>
        public static Type GetSettingType(string configType)
        {
            switch (configType)
            {
                case "AZDBMapProvider":
                    return typeof(AZDBMapProviderSetting);
                case "ESRIMapCacheProvider":
                    return typeof(TPKMapProviderSetting);
                case "ESRILocalCacheMapProvider":
                    return typeof(ArcGISCacheMapProviderSetting);
            }
            return null;
        }

        /// <summary>
        /// The file a source setting names: the .azdb, the .tpk, or the ArcGIS cache's folder
        /// (from its ServiceUrl, "file://…") once its Config.xml is read, else that Config.xml.
        /// </summary>
        public static string GetSourceFile(DynamicProviderSetting source)
        {
            var azdb = source as AZDBMapProviderSetting;
            if (azdb != null)
            {
                return azdb.AZDBFile;
            }
            var tpk = source as TPKMapProviderSetting;
            if (tpk != null)
            {
                return tpk.TPKPath;
            }
            var cache = source as ArcGISCacheMapProviderSetting;
            if (cache == null)
            {
                return null;
            }
            return cache.ServiceUrl != null && cache.ServiceUrl.StartsWith("file://") ? cache.ServiceUrl.Substring(7) : cache.ConfigXML;
        }

        private RectLatLng SourceBounds()
        {
            if (arcGISLevels != null)
            {
                return ((IDynamicProvider)MapProvider).GetBounds();
            }
            var azdb = MapProvider as AZDBMapProvider;
            if (azdb != null && AZDBMapProvider.GetMetadataItemFromDB(azdb.DBPath, "bounds") != null)
            {
                return azdb.GetBounds();
            }
            return MapProvider.Area ?? MapProvider.Projection.Bounds;
        }

        private string SourceLevels()
        {
            if (arcGISLevels != null)
            {
                return arcGISLevels;
            }
            var azdb = MapProvider as AZDBMapProvider;
            if (azdb != null)
            {
                string stored = azdb.GetLevelsStr() ?? AZDBMapProvider.GetMetadataItemFromDB(azdb.DBPath, "levels");
                if (stored != null)
                {
                    return stored;
                }
            }
            int max = MapProvider.MaxZoom ?? MapProvider.MinZoom;
            return string.Join(";", Enumerable.Range(MapProvider.MinZoom, Math.Max(0, max - MapProvider.MinZoom + 1)));
        }

        /// <summary>
        /// Levels as a list separated by ';', ',' or blanks, e.g. "4;5;6".
        /// </summary>
        private static List<int> ParseLevels(string text)
        {
            return text.Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => int.Parse(s.Trim(), CultureInfo.InvariantCulture))
                .Distinct()
                .OrderBy(l => l)
                .ToList();
        }

        /// <summary>
        /// The UI's online bounds: left, bottom, right, top, e.g. "(73.5,18.1),(135.1,53.6)".
        /// </summary>
        private static RectLatLng ParseBoundary(string text)
        {
            double[] values = Regex.Matches(text, @"-?\d+(\.\d+)?([eE][-+]?\d+)?")
                .Cast<Match>()
                .Select(m => double.Parse(m.Value, CultureInfo.InvariantCulture))
                .ToArray();
            if (values.Length != 4)
            {
                throw new InvalidOperationException("Boundary '" + text + "' does not hold four numbers.");
            }
            return RectLatLng.FromLTRB(values[0], values[3], values[2], values[1]);
        }

        private static double ReadDouble(string text, double fallback)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value > 0 ? value : fallback;
        }

        private WMTSTileMatrixSet BuildTileMatrixSet()
        {
            var projection = MapProvider.Projection;
            var set = new WMTSTileMatrixSet
            {
                EpsgCode = projection.EpsgCode,
                Identifier = string.Format(CultureInfo.InvariantCulture, "EPSG_{0}_{1}Levels", projection.EpsgCode, Levels.Count)
            };
            foreach (int level in Levels)
            {
                GSize min = projection.GetTileMatrixMinXY(level);
                GSize max = projection.GetTileMatrixMaxXY(level);
                set.TileMatrix.Add(new TileMatrix
                {
                    Identifier = level.ToString(CultureInfo.InvariantCulture),
                    ScaleDenominator = GetScaleDenominator(level, WmtsDpi),
                    TopLeftCorner = ToCrs(projection.TileOrigin),
                    TileWidth = (int)projection.TileSize.Width,
                    TileHeight = (int)projection.TileSize.Height,
                    MatrixWidth = max.Width - min.Width + 1,
                    MatrixHeight = max.Height - min.Height + 1
                });
            }
            return set;
        }

        private WMTSLayer BuildLayer()
        {
            var projection = MapProvider.Projection;
            var link = new WMTSTileMatrixSetLink { TileMatrixSet = TileMatrixSet.Identifier };
            foreach (int level in Levels)
            {
                GPoint topLeft = projection.FromLatLngToTileXY(Bounds.Top, Bounds.Left, level);
                GPoint bottomRight = projection.FromLatLngToTileXY(Bounds.Bottom, Bounds.Right, level);
                link.TileMatrixSetLimits.Add(new TileMatrixLimits
                {
                    TileMatrix = level.ToString(CultureInfo.InvariantCulture),
                    MinTileRow = Math.Min(topLeft.Y, bottomRight.Y),
                    MaxTileRow = Math.Max(topLeft.Y, bottomRight.Y),
                    MinTileCol = Math.Min(topLeft.X, bottomRight.X),
                    MaxTileCol = Math.Max(topLeft.X, bottomRight.X)
                });
            }
            var layer = new WMTSLayer { Identifier = Name };
            layer.TileMatrixSetLink.Add(link);
            return layer;
        }
    }
}
