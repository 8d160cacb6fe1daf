using System.Globalization;
using System.IO;
using System.Web;
using GalbeRo.Services.Components.Map;

namespace GalbeRo.Services.Interfaces.Google
{
    /// <summary>
    /// The Google-style interface of a published map: tiles at {z}/{x}/{y}, rows counted from the
    /// top; the base address answers a TileJSON description.
    /// </summary>
    public class GoogleService : InterfaceBase, IGoogleService
    {
        private readonly MapComponent mapComponent;

        public GoogleService(MapComponent component, InterfaceBase item)
            : base(item.Name, item.InterfaceType, component, item.UrlTemplate)
        {
            mapComponent = component;
        }

        /// <summary>
        /// TileJSON 2.2.0: the tile address template, the published levels' range and the extent
        /// (west, south, east, north).
        /// </summary>
        public Stream Google()
        {
            string serviceUrl = GetServiceUrl(HttpContext.Current.Request.Url);
            return ServiceResponses.Json(new
            {
                tilejson = "2.2.0",
                name = mapComponent.Name,
                scheme = "xyz",
                tiles = new[] { serviceUrl + "/{z}/{x}/{y}" },
                minzoom = mapComponent.Levels[0],
                maxzoom = mapComponent.Levels[mapComponent.Levels.Count - 1],
                bounds = new[] { mapComponent.Bounds.Left, mapComponent.Bounds.Bottom, mapComponent.Bounds.Right, mapComponent.Bounds.Top }
            });
        }

        public Stream RestfullGetTile(string z, string x, string y)
        {
            return GetTileResponse(mapComponent, z, x, y);
        }

        public Stream RestfullGetTile1(string z, string x, string y)
        {
            return GetTileResponse(mapComponent, z, x, y);
        }

        public Stream RestfullGetTile2(string z, string x, string y)
        {
            return GetTileResponse(mapComponent, z, x, y);
        }
    }
}
