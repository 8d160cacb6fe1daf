/*
 * Builds a WMTS 1.0.0 capabilities document for a map component, saves it to disk, and points the
 * component's service at that same file. WriteCapabilities assembles the XML from the component's
 * tile matrix set, its bounds and the limits of the layer's first tile matrix set link, then saves
 * it under GetCapabilitiesPath. The constructor registers that path under "getcapabilities", so
 * the reader and the writer agree only because both call the one method. Numbers are written with
 * invariant culture and the round-trip format, so the text does not depend on the host's locale.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GalbeRo.CommonTypes.OGC.WMTS;
using GalbeRo.Services.Components.Map;

namespace GalbeRo.Services.Interfaces.WMTS
{
    public partial class WMTSService
    {
        /// <summary>
        /// The xlink namespace for href attributes; the root declares it with the prefix xlink, so
        /// the attributes are written as xlink:href.
        /// </summary>
        private static readonly XNamespace XLink = "http://www.w3.org/1999/xlink";

        /// <summary>
        /// Serves the WMTS interface of a published map, one request an object: style "default",
        /// PNG or JPEG, the component's tile matrix set, capabilities from the document
        /// WriteCapabilities stored for the component.
        /// </summary>
        public WMTSService(MapComponent component, InterfaceBase item)
            : base(item.Name, item.InterfaceType, component, item.UrlTemplate)
        {
            mapComponent = component;
            ServiceProperties["servicename"] = "wmts";
            ServiceProperties["mimetypes"] = "image/png;image/jpeg";
            // The three values are joined by semicolons; for example, a component "roads" with the
            // set "grid" gives "default;grid;roads".
            ServiceProperties["styletilemtricandtitle"] = "default;" + component.TileMatrixSet.Identifier + ";" + component.Name;
            // This is the same path WriteCapabilities saves to, so a capabilities request reads
            // the file written for this component.
            RequestParamsDictionaryPhysicalPath["getcapabilities"] = GetCapabilitiesPath(component);
        }

        /// <summary>
        /// Where the component's capabilities document is kept.
        /// </summary>
        public static string GetCapabilitiesPath(MapComponent component)
        {
            // For example, a component "roads" maps to {DocumentsDirectory}/wmts/roads.xml, so the
            // component name becomes the file name.
            return Path.Combine(GalbeRoCoreWSConfig.DocumentsDirectory, "wmts", component.Name + ".xml");
        }

        /// <summary>
        /// Writes the component's WMTS 1.0.0 capabilities: one layer named after the component
        /// with its WGS84 extent, style "default", PNG, its tile matrix set with the tile ranges of
        /// the published area, and a RESTful tile template; the set's abstract ends with the DPI
        /// its scales are worked out for ("... dpi 96."). Addresses hold the service-address
        /// placeholder that each request fills in.
        /// </summary>
        public static void WriteCapabilities(MapComponent component)
        {
            WMTSTileMatrixSet set = component.TileMatrixSet;
            // Every address in the document is built on this placeholder instead of a fixed host.
            string serviceUrl = ServiceUrlPlaceholder;
            // The EPSG code is formatted invariantly, for example 3857 becomes "EPSG:3857"; it is
            // used in both SupportedCRS and the set's abstract.
            string crs = "EPSG:" + set.EpsgCode.ToString(CultureInfo.InvariantCulture);
            // First() throws InvalidOperationException when the layer has no TileMatrixSetLink.
            // Only the first link's limits are written, and they are written under set.Identifier.
            var limits = component.Layer.TileMatrixSetLink.First().TileMatrixSetLimits;

            // Both operations get an identical entry: a KVP GET endpoint at serviceUrl followed by
            // "?".
            XElement operation(string name) =>
                new XElement(Ows + "Operation", new XAttribute("name", name),
                    new XElement(Ows + "DCP", new XElement(Ows + "HTTP",
                        new XElement(Ows + "Get", new XAttribute(XLink + "href", serviceUrl + "?"),
                            new XElement(Ows + "Constraint", new XAttribute("name", "GetEncoding"),
                                new XElement(Ows + "AllowedValues", new XElement(Ows + "Value", "KVP")))))));

            // The root declares the default and prefixed namespaces explicitly, so the serializer
            // uses wmts, ows and xlink instead of generated prefixes. The layer's
            // TileMatrixSetLink and the TileMatrixSet element both carry set.Identifier, which
            // ties them together. For row 5, column 7 of level 3, the resource template expands to
            // {placeholder}/roads/default/grid/3/5/7.png.
            var document = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement(Wmts + "Capabilities",
                    new XAttribute("xmlns", Wmts.NamespaceName),
                    new XAttribute(XNamespace.Xmlns + "ows", Ows.NamespaceName),
                    new XAttribute(XNamespace.Xmlns + "xlink", XLink.NamespaceName),
                    new XAttribute("version", "1.0.0"),
                    new XElement(Ows + "ServiceIdentification",
                        new XElement(Ows + "Title", component.Name),
                        new XElement(Ows + "ServiceType", "OGC WMTS"),
                        new XElement(Ows + "ServiceTypeVersion", "1.0.0")),
                    new XElement(Ows + "OperationsMetadata", operation("GetCapabilities"), operation("GetTile")),
                    new XElement(Wmts + "Contents",
                        new XElement(Wmts + "Layer",
                            new XElement(Ows + "Title", component.Name),
                            new XElement(Ows + "WGS84BoundingBox",
                                new XElement(Ows + "LowerCorner", Pair(component.Bounds.Left, component.Bounds.Bottom)),
                                new XElement(Ows + "UpperCorner", Pair(component.Bounds.Right, component.Bounds.Top))),
                            new XElement(Ows + "Identifier", component.Name),
                            new XElement(Wmts + "Style", new XAttribute("isDefault", "true"),
                                new XElement(Ows + "Identifier", "default")),
                            new XElement(Wmts + "Format", "image/png"),
                            new XElement(Wmts + "TileMatrixSetLink",
                                new XElement(Wmts + "TileMatrixSet", set.Identifier),
                                new XElement(Wmts + "TileMatrixSetLimits",
                                    limits.Select(l => new XElement(Wmts + "TileMatrixLimits",
                                        new XElement(Wmts + "TileMatrix", l.TileMatrix),
                                        new XElement(Wmts + "MinTileRow", l.MinTileRow),
                                        new XElement(Wmts + "MaxTileRow", l.MaxTileRow),
                                        new XElement(Wmts + "MinTileCol", l.MinTileCol),
                                        new XElement(Wmts + "MaxTileCol", l.MaxTileCol))))),
                            new XElement(Wmts + "ResourceURL",
                                new XAttribute("format", "image/png"),
                                new XAttribute("resourceType", "tile"),
                                new XAttribute("template", serviceUrl + "/" + component.Name + "/{Style}/{TileMatrixSet}/{TileMatrix}/{TileRow}/{TileCol}.png"))),
                        new XElement(Wmts + "TileMatrixSet",
                            new XElement(Ows + "Title", set.Identifier),
                            new XElement(Ows + "Abstract", "The levels of " + component.Name + " in " + crs + ", scale denominators at dpi "
                                + component.WmtsDpi.ToString(CultureInfo.InvariantCulture) + "."),
                            new XElement(Ows + "Identifier", set.Identifier),
                            new XElement(Ows + "SupportedCRS", crs),
                            set.TileMatrix.Select(m => new XElement(Wmts + "TileMatrix",
                                new XElement(Ows + "Identifier", m.Identifier),
                                new XElement(Wmts + "ScaleDenominator", m.ScaleDenominator.ToString("R", CultureInfo.InvariantCulture)),
                                // Grids in degrees are written latitude first, as their EPSG axis order says.
                                new XElement(Wmts + "TopLeftCorner", component.IsGeographic ? Pair(m.TopLeftCorner.Y, m.TopLeftCorner.X) : Pair(m.TopLeftCorner.X, m.TopLeftCorner.Y)),
                                new XElement(Wmts + "TileWidth", m.TileWidth),
                                new XElement(Wmts + "TileHeight", m.TileHeight),
                                new XElement(Wmts + "MatrixWidth", m.MatrixWidth),
                                new XElement(Wmts + "MatrixHeight", m.MatrixHeight))))),
                    new XElement(Wmts + "ServiceMetadataURL", new XAttribute(XLink + "href", serviceUrl + "/1.0.0/WMTSCapabilities.xml"))));

            string path = GetCapabilitiesPath(component);
            // Save throws when the wmts folder does not exist. CreateDirectory creates it on the
            // first write and does nothing when it is already there.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // An existing file is overwritten, so restarting a component replaces its
            // capabilities.
            document.Save(path);
        }

        /// <summary>
        /// The caller chooses the axis order by the order of its arguments; the TopLeftCorner code
        /// swaps them for geographic grids.
        /// </summary>
        private static string Pair(double first, double second)
        {
            // "R" with invariant culture keeps every digit and always uses a decimal point, so
            // Pair(12.5, -3) gives "12.5 -3" on any locale.
            return first.ToString("R", CultureInfo.InvariantCulture) + " " + second.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
