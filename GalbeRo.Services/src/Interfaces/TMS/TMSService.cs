using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using GalbeRo.CommonTypes;
using GalbeRo.CommonUtil;
using GalbeRo.Services.Components.Map;

namespace GalbeRo.Services.Interfaces.TMS
{
    /// <summary>
    /// The TMS interface of a published map: tiles at {z}/{x}/{y}, rows counted from the bottom
    /// of the grid; the base address answers the TileMap resource.
    /// </summary>
    public class TMSService : InterfaceBase, ITMSService
    {
        private readonly MapComponent mapComponent;

        public TMSService(MapComponent component, InterfaceBase item)
            : base(item.Name, item.InterfaceType, component, item.UrlTemplate)
        {
            mapComponent = component;
        }

        /// <summary>
        /// The TileMap resource: coordinate system, extent and bottom-left origin in its units,
        /// tile size and format, and a tile set a published level.
        /// </summary>
        public Stream GetTile()
        {
            var projection = mapComponent.MapProvider.Projection;
            string serviceUrl = GetServiceUrl(HttpContext.Current.Request.Url);
            Point2D lowerLeft = mapComponent.ToCrs(new PointLatLng(mapComponent.Bounds.Bottom, mapComponent.Bounds.Left));
            Point2D upperRight = mapComponent.ToCrs(new PointLatLng(mapComponent.Bounds.Top, mapComponent.Bounds.Right));
            Point2D origin = mapComponent.ToCrs(new PointLatLng(projection.Bounds.Bottom, projection.Bounds.Left));
            var document = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement("TileMap",
                    new XAttribute("version", "1.0.0"),
                    new XAttribute("tilemapservice", serviceUrl),
                    new XElement("Title", mapComponent.Name),
                    new XElement("Abstract", ""),
                    new XElement("SRS", "EPSG:" + mapComponent.TileMatrixSet.EpsgCode.ToString(CultureInfo.InvariantCulture)),
                    new XElement("BoundingBox",
                        new XAttribute("minx", lowerLeft.X), new XAttribute("miny", lowerLeft.Y),
                        new XAttribute("maxx", upperRight.X), new XAttribute("maxy", upperRight.Y)),
                    new XElement("Origin", new XAttribute("x", origin.X), new XAttribute("y", origin.Y)),
                    new XElement("TileFormat",
                        new XAttribute("width", projection.TileSize.Width), new XAttribute("height", projection.TileSize.Height),
                        new XAttribute("mime-type", "image/png"), new XAttribute("extension", "png")),
                    new XElement("TileSets",
                        new XAttribute("profile", mapComponent.IsGeographic ? "global-geodetic" : "global-mercator"),
                        mapComponent.Levels.Select(level => new XElement("TileSet",
                            new XAttribute("href", serviceUrl + "/" + level.ToString(CultureInfo.InvariantCulture)),
                            new XAttribute("units-per-pixel", projection.GetLevelResolution(level)),
                            new XAttribute("order", level))))));
            HttpContext.Current.Response.ContentType = "text/xml";
            return XmlStreamAssembler.ToStream(document);
        }

        public Stream RestfullGetTile(string z, string x, string y)
        {
            return GetTmsTile(z, x, y);
        }

        public Stream RestfullGetTile1(string z, string x, string y)
        {
            return GetTmsTile(z, x, y);
        }

        public Stream RestfullGetTile2(string z, string x, string y)
        {
            return GetTmsTile(z, x, y);
        }

        /// <summary>
        /// Turns the row counted from the bottom into the grid's row from the top (the grid's
        /// first and last rows at that level swap places) and answers that tile.
        /// </summary>
        private Stream GetTmsTile(string z, string x, string y)
        {
            int level;
            long row;
            if (int.TryParse(z, out level) && long.TryParse(y, out row))
            {
                var projection = mapComponent.MapProvider.Projection;
                long first = projection.GetTileMatrixMinXY(level).Height;
                long last = projection.GetTileMatrixMaxXY(level).Height;
                y = (first + last - row).ToString(CultureInfo.InvariantCulture);
            }
            return GetTileResponse(mapComponent, z, x, y);
        }
    }
}
