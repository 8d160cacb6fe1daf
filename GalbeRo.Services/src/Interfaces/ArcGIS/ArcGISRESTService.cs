/*
 * Serves an ArcGIS REST view of one map component. MapServer builds the service description as
 * JSON from the component's provider projection, tile matrix set, levels and bounds, turning
 * geographic points into the component's coordinate system so origin and extent agree.
 * RestfullGetTile passes tile requests on to GetTileResponse. The constructor takes the name,
 * interface type and URL template from an existing interface record and keeps the component for
 * both operations.
 */
using System.IO;
using System.Linq;
using GalbeRo.CommonTypes;
using GalbeRo.Services.Components.Map;

namespace GalbeRo.Services.Interfaces.ArcGIS
{
    /// <summary>
    /// The ArcGIS REST interface of a published map: a tiled MapServer whose level ids are the
    /// published levels, tiles at tile/{level}/{row}/{column}.
    /// </summary>
    public class ArcGISRESTService : InterfaceBase, IArcGISRESTService
    {
        /// <summary>
        /// The map both operations read; set once by the constructor.
        /// </summary>
        private readonly MapComponent mapComponent;

        public ArcGISRESTService(MapComponent component, InterfaceBase item)
            : base(item.Name, item.InterfaceType, component, item.UrlTemplate)
        {
            mapComponent = component;
        }

        /// <summary>
        /// The MapServer description ArcGIS clients read: spatial reference (102100 for Web
        /// Mercator), tiling scheme (256 pixels, the stated DPI, origin, one LOD a level with its
        /// resolution and scale at that DPI) and the published extent.
        /// </summary>
        public Stream MapServer()
        {
            var projection = mapComponent.MapProvider.Projection;
            int epsg = mapComponent.TileMatrixSet.EpsgCode;
            // EPSG 3857 is reported as wkid 102100 and any other code as itself, e.g. 4326 gives
            // wkid 4326; latestWkid is always the EPSG code.
            var spatialReference = new { wkid = epsg == 3857 ? 102100 : epsg, latestWkid = epsg };
            Point2D origin = mapComponent.ToCrs(projection.TileOrigin);
            // Bottom/Left gives the lower-left corner and Top/Right the upper-right one, both
            // converted with ToCrs like the tile origin.
            Point2D lowerLeft = mapComponent.ToCrs(new PointLatLng(mapComponent.Bounds.Bottom, mapComponent.Bounds.Left));
            Point2D upperRight = mapComponent.ToCrs(new PointLatLng(mapComponent.Bounds.Top, mapComponent.Bounds.Right));
            // One extent object serves as both initialExtent and fullExtent.
            var extent = new { xmin = lowerLeft.X, ymin = lowerLeft.Y, xmax = upperRight.X, ymax = upperRight.Y, spatialReference };
            return ServiceResponses.Json(new
            {
                currentVersion = 10.01,
                serviceDescription = "",
                mapName = mapComponent.Name,
                description = "",
                copyrightText = "",
                layers = new object[0],
                tables = new object[0],
                spatialReference,
                singleFusedMapCache = true,
                tileInfo = new
                {
                    rows = projection.TileSize.Height,
                    cols = projection.TileSize.Width,
                    dpi = mapComponent.ArcGISDpi,
                    format = "PNG",
                    compressionQuality = 0,
                    origin = new { x = origin.X, y = origin.Y },
                    spatialReference,
                    lods = mapComponent.Levels.Select(level => new
                    {
                        level,
                        resolution = projection.GetLevelResolution(level),
                        scale = mapComponent.GetScaleDenominator(level, mapComponent.ArcGISDpi)
                    }).ToArray()
                },
                initialExtent = extent,
                fullExtent = extent,
                units = mapComponent.IsGeographic ? "esriDecimalDegrees" : "esriMeters",
                supportedImageFormatTypes = "PNG,JPG",
                capabilities = "Map"
            });
        }

        public Stream RestfullGetTile(string z, string y, string x)
        {
            // The arguments arrive as z, y, x and are passed on in z, x, y order.
            return GetTileResponse(mapComponent, z, x, y);
        }
    }
}
