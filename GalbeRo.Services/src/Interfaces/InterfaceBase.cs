using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Xml.Linq;
using GalbeRo.CommonUtil;
using GalbeRo.Services.Components;
using GalbeRo.Services.Components.Map;
using GalbeRo.Services.Interfaces.WMTS;

namespace GalbeRo.Services.Interfaces
{
    /// <summary>
    /// One interface a component is published through: its name, kind, component and address
    /// below the server root. The services that answer on an interface derive from it and share
    /// its request helpers. A service object serves one request at a time.
    /// </summary>
    public abstract class InterfaceBase
    {
        /// <summary>
        /// How long a rendered response stays in the output cache.
        /// </summary>
        private static readonly TimeSpan OutputCacheTtl = TimeSpan.FromHours(1);

        /// <summary>
        /// Written in stored documents where the service's own address goes; each request puts
        /// the address it came in on in its place.
        /// </summary>
        public const string ServiceUrlPlaceholder = "{ServiceUrl}";

        protected static readonly XNamespace Ows = "http://www.opengis.net/ows/1.1";
        protected static readonly XNamespace Wmts = "http://www.opengis.net/wmts/1.0";

        protected InterfaceBase(string interfaceName, InterfaceTypes interfaceType, ComponentBase component, string urlTemplate)
        {
            Name = interfaceName;
            InterfaceType = interfaceType;
            Component = component;
            UrlTemplate = urlTemplate;
        }

        public string Name { get; private set; }

        public InterfaceTypes InterfaceType { get; private set; }

        public ComponentBase Component { get; private set; }

        /// <summary>
        /// The interface's address below the server root, e.g. wmts/roads.
        /// </summary>
        public string UrlTemplate { get; private set; }

        /// <summary>
        /// The current request's parameters by name.
        /// </summary>
        protected Dictionary<string, string> parametersDict = new Dictionary<string, string>();

        /// <summary>
        /// The service's own properties (e.g. servicename, mimetypes).
        /// </summary>
        protected Dictionary<string, string> ServiceProperties { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The files behind request kinds, by lower-cased request name (e.g. getcapabilities).
        /// </summary>
        protected Dictionary<string, string> RequestParamsDictionaryPhysicalPath { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Expiry time for a response cached now.
        /// </summary>
        protected DateTimeOffset DateTtl
        {
            get { return DateTimeOffset.Now.Add(OutputCacheTtl); }
        }

        /// <summary>
        /// Answers 400 with an OWS exception report naming the code and the reason.
        /// </summary>
        protected Stream BadRequestResponse(string exceptionCode, string exceptionText)
        {
            var report = new XDocument(
                new XElement(Ows + "ExceptionReport",
                    new XAttribute(XNamespace.Xmlns + "ows", Ows.NamespaceName),
                    new XAttribute("version", "1.1.0"),
                    new XElement(Ows + "Exception",
                        new XAttribute("exceptionCode", exceptionCode ?? ""),
                        new XElement(Ows + "ExceptionText", exceptionText ?? ""))));
            HttpContext.Current.Response.StatusCode = (int)HttpStatusCode.BadRequest;
            HttpContext.Current.Response.ContentType = "text/xml";
            return XmlStreamAssembler.ToStream(report);
        }

        /// <summary>
        /// True when a tile matrix lies outside the allowed ranges, i.e. is not one of the levels
        /// the component publishes.
        /// </summary>
        protected bool ValidateDirectoryFreeze(string tileMatrix)
        {
            var map = Component as MapComponent;
            if (map == null)
            {
                return false;
            }
            int level;
            return !int.TryParse(tileMatrix, out level) || !map.Levels.Contains(level);
        }

        /// <summary>
        /// Answers a capabilities request from the stored document: the service address the
        /// request came in on replaces the placeholder, only the component's own layer is kept
        /// unless all layers are asked for, and JPEG replaces PNG when asked for. The document is
        /// written to the response as XML and returned; null when it can't be made.
        /// </summary>
        protected XDocument RequestGetCapabilitiesOperation(Uri requestUrl, XDocument capabilities, bool allLayers, Dictionary<string, string> serviceProperties, bool jpeg)
        {
            try
            {
                string serviceUrl = GetServiceUrl(requestUrl);
                var document = new XDocument(capabilities);
                foreach (XAttribute attribute in document.Descendants().Attributes())
                {
                    attribute.Value = attribute.Value.Replace(ServiceUrlPlaceholder, serviceUrl);
                }
                foreach (XText text in document.DescendantNodes().OfType<XText>())
                {
                    text.Value = text.Value.Replace(ServiceUrlPlaceholder, serviceUrl);
                }
                if (!allLayers)
                {
                    document.Descendants(Wmts + "Layer")
                        .Where(l => (string)l.Element(Ows + "Identifier") != Component.Name)
                        .ToList()
                        .ForEach(l => l.Remove());
                }
                if (jpeg)
                {
                    foreach (XElement format in document.Descendants(Wmts + "Format"))
                    {
                        format.Value = "image/jpeg";
                    }
                    foreach (XElement resource in document.Descendants(Wmts + "ResourceURL"))
                    {
                        resource.SetAttributeValue("format", "image/jpeg");
                        resource.SetAttributeValue("template", ((string)resource.Attribute("template")).Replace(".png", ".jpg"));
                    }
                }
                HttpContext.Current.Response.ContentType = "text/xml";
                HttpContext.Current.Response.Write(document.Declaration + Environment.NewLine + document.ToString());
                return document;
            }
            catch (Exception ex)
            {
                LogWriter.ToLog("GetCapabilities failed: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The interface's address as the request reached it: scheme, host and port of the
        /// request, then its path up to and including the interface's own path.
        /// </summary>
        protected string GetServiceUrl(Uri requestUrl)
        {
            string path = requestUrl.AbsolutePath;
            string own = "/" + UrlTemplate.Trim('/');
            int at = path.IndexOf(own, StringComparison.OrdinalIgnoreCase);
            string servicePath = at >= 0 ? path.Substring(0, at + own.Length) : own;
            return requestUrl.GetLeftPart(UriPartial.Authority) + servicePath;
        }

        /// <summary>
        /// Answers one tile of the component at a level, column and row of its grid (counted from
        /// the top left): the stored bytes, typed PNG or JPEG by their content. 404 when the level
        /// is not published, the position is not a number or the source has no tile there.
        /// </summary>
        protected Stream GetTileResponse(MapComponent component, string level, string column, string row)
        {
            var parameters = new WMTSRequestParameters(component.Name, "default", component.TileMatrixSet.Identifier, level, row, column, "GetTile");
            if (!parameters.IsValidWMTSRequest || ValidateDirectoryFreeze(parameters.TileMatrixParam.First()))
            {
                throw new HttpException((int)HttpStatusCode.NotFound, "No tile " + level + "/" + column + "/" + row + " in '" + component.Name + "'.");
            }
            Stream tile = component.GetImageByParams(ref parameters);
            if (tile == null)
            {
                throw new HttpException((int)HttpStatusCode.NotFound, "No tile " + level + "/" + column + "/" + row + " in '" + component.Name + "'.");
            }
            HttpContext.Current.Response.ContentType = GetImageType(tile);
            return tile;
        }

        /// <summary>
        /// image/png or image/jpeg from the first bytes, else application/octet-stream; the
        /// stream is put back at its start.
        /// </summary>
        protected static string GetImageType(Stream image)
        {
            var head = new byte[4];
            int read = image.Read(head, 0, head.Length);
            image.Seek(0, SeekOrigin.Begin);
            if (read >= 4 && head[0] == 0x89 && head[1] == 0x50 && head[2] == 0x4E && head[3] == 0x47)
            {
                return "image/png";
            }
            if (read >= 2 && head[0] == 0xFF && head[1] == 0xD8)
            {
                return "image/jpeg";
            }
            return "application/octet-stream";
        }
    }
}
