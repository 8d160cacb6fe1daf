/*
 * Fetches a WMTS GetCapabilities document from a service root and turns its Contents section into
 * TileMatrixSet and Layer objects. RequestCapabilities builds the request URL from the root and
 * the version, loads the XML and hands it to ParseContents. Tile matrix sets are parsed first,
 * because each layer's TileMatrixSetLink is resolved against that list by identifier. Lookups go
 * through Children and Text, which match elements by local name only, and numbers are parsed with
 * the invariant culture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using GalbeRo.CommonTypes;
using GalbeRo.CommonTypes.OGC.WMTS;

namespace GalbeRo.Util
{
    public class WMTSClient
    {
        /// <summary>
        /// Base URL for every request; it may already carry a query string, which
        /// RequestCapabilities detects.
        /// </summary>
        private string _serviceRoot;

        /// <summary>
        /// Sent as the VERSION parameter; the one-argument constructor sets it to 1.0.0, and the
        /// Version setter changes it for later requests.
        /// </summary>
        private string _version;
        /// <summary>
        /// 服务根节点 如：http://localhost:8080/geoserver/gwc/service/wmts
        /// </summary>
        public WMTSClient(string serviceRoot)
            : this(serviceRoot, "1.0.0")
        {
        }

        public WMTSClient(string serviceRoot, string version)
        {
            _serviceRoot = serviceRoot;
            _version = version;
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public string ServiceRoot
        {
            get { return _serviceRoot; }
        }

        /// <summary>
        /// GETs the service's capabilities document (KVP GetCapabilities of the version) and reads
        /// its contents: the tile matrix sets and the layers linked to them.
        /// </summary>
        public WMTSGetCapabilities RequestCapabilities()
        {
            var doc = new XmlDocument();
            // Adds '&' when the root already has a query string and '?' otherwise, so a root
            // without '?' at version 1.0.0 gets
            // ?SERVICE=WMTS&REQUEST=GetCapabilities&VERSION=1.0.0. Load both downloads and parses
            // the document, and its network or XML exceptions are not caught here.
            doc.Load(_serviceRoot + (_serviceRoot.Contains("?") ? "&" : "?") + "SERVICE=WMTS&REQUEST=GetCapabilities&VERSION=" + _version);
            return new WMTSGetCapabilities { UrlRoot = _serviceRoot, Version = _version, Contents = ParseContents(doc) };
        }

        #region Private

        private static Contents ParseContents(XmlDocument doc)
        {
            // Must run before ParseLayers, which looks up each link's TileMatrixSet in this list.
            List<TileMatrixSet> tileMatrixSets = ParseTileMatrixSets(doc);
            return new Contents { TileMatrixSets = tileMatrixSets, Layers = ParseLayers(doc, tileMatrixSets) };
        }

        private static List<Layer> ParseLayers(XmlDocument doc, List<TileMatrixSet> tileMatrixSets)
        {
            var layers = new List<Layer>();
            // A missing Contents element gives a null node, which Children turns into an empty
            // sequence, so the result is an empty list rather than an exception.
            foreach (XmlElement node in Children(Children(doc.DocumentElement, "Contents").FirstOrDefault(), "Layer"))
            {
                XmlElement wgs84 = Children(node, "WGS84BoundingBox").FirstOrDefault();
                layers.Add(new Layer
                {
                    Title = Text(node, "Title"),
                    Identifier = Text(node, "Identifier"),
                    WGS84BoundingBox = wgs84 == null ? null : OGCXMLUtil.GetBoundingBox(wgs84),
                    BoundingBoxes = OGCXMLUtil.GetBoundingBoxs(node),
                    Formats = Children(node, "Format").Select(f => f.InnerText.Trim()).ToList(),
                    InfoFormats = Children(node, "InfoFormat").Select(f => f.InnerText.Trim()).ToList(),
                    ResourceURLs = Children(node, "ResourceURL").Select(r => new ResourceURL
                    {
                        Format = r.GetAttribute("format"),
                        ResourceType = r.GetAttribute("resourceType"),
                        Template = r.GetAttribute("template")
                    }).ToList(),
                    TileMatrixSetLinks = Children(node, "TileMatrixSetLink").Select(link => new TileMatrixSetLink
                    {
                        TileMatrixSet = tileMatrixSets.FirstOrDefault(s => s.Identifier == Text(link, "TileMatrixSet")),
                        TileMatrixSetLimits = Children(Children(link, "TileMatrixSetLimits").FirstOrDefault(), "TileMatrixLimits").Select(l => new TileMatrixLimits
                        {
                            TileMatrix = Text(l, "TileMatrix"),
                            MinTileRow = long.Parse(Text(l, "MinTileRow"), CultureInfo.InvariantCulture),
                            MaxTileRow = long.Parse(Text(l, "MaxTileRow"), CultureInfo.InvariantCulture),
                            MinTileCol = long.Parse(Text(l, "MinTileCol"), CultureInfo.InvariantCulture),
                            MaxTileCol = long.Parse(Text(l, "MaxTileCol"), CultureInfo.InvariantCulture)
                        }).ToList()
                    }).ToList()
                });
            }
            return layers;
        }

        private static List<TileMatrixSet> ParseTileMatrixSets(XmlDocument doc)
        {
            var sets = new List<TileMatrixSet>();
            foreach (XmlElement node in Children(Children(doc.DocumentElement, "Contents").FirstOrDefault(), "TileMatrixSet"))
            {
                var set = new TileMatrixSet
                {
                    Title = Text(node, "Title"),
                    Abstract = Text(node, "Abstract"),
                    Identifier = Text(node, "Identifier"),
                    SupportedCRS = Text(node, "SupportedCRS"),
                    WellKnownScaleSet = Text(node, "WellKnownScaleSet")
                };
                // The set is created before its matrices so that each one can be parsed with a
                // reference to it; the matrices keep document order.
                set.TileMatrixs = Children(node, "TileMatrix").Select(m => ParseTileMatrix(set, m)).ToList();
                sets.Add(set);
            }
            return sets;
        }

        /// <summary>
        /// Each tile matrix is read together with the set it belongs to. The top left corner keeps
        /// the document's order (latitude first for most geographic systems).
        /// </summary>
        private static TileMatrix ParseTileMatrix(TileMatrixSet tileMatrixSet, XmlNode node)
        {
            // TopLeftCorner must hold at least two numbers: a missing element makes Numbers fail
            // on null text, and fewer than two values makes the indexing throw, while extra values
            // are ignored.
            double[] corner = Numbers(Text(node, "TopLeftCorner"));
            return new TileMatrix
            {
                Identifier = Text(node, "Identifier"),
                ScaleDenominator = double.Parse(Text(node, "ScaleDenominator"), CultureInfo.InvariantCulture),
                TopLeftCorner = new Point2D(corner[0], corner[1]),
                TileWidth = int.Parse(Text(node, "TileWidth"), CultureInfo.InvariantCulture),
                TileHeight = int.Parse(Text(node, "TileHeight"), CultureInfo.InvariantCulture),
                MatrixWidth = long.Parse(Text(node, "MatrixWidth"), CultureInfo.InvariantCulture),
                MatrixHeight = long.Parse(Text(node, "MatrixHeight"), CultureInfo.InvariantCulture)
            };
        }

        /// <summary>
        /// The child elements of the node of that local name, whatever their namespace (ows or
        /// wmts); none for a null node.
        /// </summary>
        internal static IEnumerable<XmlElement> Children(XmlNode node, string localName)
        {
            // Only direct children are searched, not descendants, and comparing LocalName ignores
            // prefixes, so ows:Title and Title both match.
            return node == null ? Enumerable.Empty<XmlElement>() : node.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == localName);
        }

        /// <summary>
        /// The trimmed text of the first child element of that local name, or null.
        /// </summary>
        internal static string Text(XmlNode node, string localName)
        {
            XmlElement child = Children(node, localName).FirstOrDefault();
            return child == null ? null : child.InnerText.Trim();
        }

        /// <summary>
        /// The numbers of a blank-separated pair such as "-20037508.34 20037508.34".
        /// </summary>
        internal static double[] Numbers(string text)
        {
            // RemoveEmptyEntries stops runs of blanks or line breaks from yielding empty strings
            // that double.Parse would reject; "90", a newline, then " -180 " gives [90, -180]. The
            // invariant culture reads '.' as the decimal point on any machine.
            return text.Split(new[] { ' ', '\t', '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        #endregion
    }
}
