using System;
using System.Collections.Generic;
using System.Linq;
using GalbeRo.Services.Components.Map;

namespace GalbeRo.Services.Interfaces.WMTS
{
    /// <summary>
    /// The parameters of one WMTS request (key-value pairs or a RESTful path), checked against the
    /// published layers: after construction IsValidWMTSRequest tells whether the request can be
    /// answered, and ErrorCode/ErrorMessage say why not (OGC exception codes).
    /// </summary>
    public class WMTSRequestParameters
    {
        public const string ServiceName = "WMTS";
        public const string DefaultVersion = "1.0.0";
        public const string DefaultFormat = "image/png";

        /// <summary>
        /// From key-value pairs (names in any case): SERVICE, REQUEST, VERSION, LAYER, STYLE,
        /// FORMAT, TILEMATRIXSET, TILEMATRIX (several may be given, comma-separated), TILEROW,
        /// TILECOL.
        /// </summary>
        public WMTSRequestParameters(Dictionary<string, string> parameters)
        {
            RequestParamsDictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string, string> pair in parameters)
            {
                if (pair.Key != null)
                {
                    RequestParamsDictionary[pair.Key] = pair.Value;
                }
            }
            Read();
        }

        /// <summary>
        /// A capabilities request of a service, e.g. ("WMTS", "GetCapabilities", "1.0.0").
        /// </summary>
        public WMTSRequestParameters(string service, string operation, string version)
        {
            RequestParamsDictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "service", service },
                { "request", operation },
                { "version", version }
            };
            Read();
        }

        /// <summary>
        /// A tile request from a RESTful path; the format is PNG.
        /// </summary>
        public WMTSRequestParameters(string layer, string style, string tileMatrixSet, string tileMatrix, string tileRow, string tileCol, string operation)
        {
            RequestParamsDictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "service", ServiceName },
                { "request", operation },
                { "version", DefaultVersion },
                { "layer", layer },
                { "style", style },
                { "format", DefaultFormat },
                { "tilematrixset", tileMatrixSet },
                { "tilematrix", tileMatrix },
                { "tilerow", tileRow },
                { "tilecol", tileCol }
            };
            Read();
        }

        /// <summary>
        /// The parameters by name, in any case.
        /// </summary>
        public Dictionary<string, string> RequestParamsDictionary { get; private set; }

        /// <summary>
        /// The REQUEST value ("" when absent).
        /// </summary>
        public string Operation { get; private set; }

        public string Version { get; private set; }

        /// <summary>
        /// The LAYER value, or "all" when none is named.
        /// </summary>
        public string SelectedLayer { get; private set; }

        public string StyleParam { get; private set; }

        /// <summary>
        /// The FORMAT value, image/png when absent.
        /// </summary>
        public string FormatParam { get; private set; }

        public string TileMatrixSetParam { get; private set; }

        /// <summary>
        /// The requested tile matrices, in the order given.
        /// </summary>
        public List<string> TileMatrixParam { get; private set; }

        public long TileRowParam { get; private set; }

        public long TileColParam { get; private set; }

        /// <summary>
        /// The published layer the request names; null when none does.
        /// </summary>
        public WMTSLayer Layer { get; private set; }

        /// <summary>
        /// The requested tile matrix set of that layer; null when the layer has no such set.
        /// </summary>
        public WMTSTileMatrixSet TileMatrixSet { get; private set; }

        public bool IsValidWMTSRequest { get; private set; }

        public string ErrorCode { get; private set; }

        public string ErrorMessage { get; private set; }

        private string Get(string name)
        {
            string value;
            return RequestParamsDictionary.TryGetValue(name, out value) && !string.IsNullOrWhiteSpace(value) ? value.Trim() : null;
        }

        private void Read()
        {
            Operation = Get("request") ?? "";
            Version = Get("version") ?? DefaultVersion;
            SelectedLayer = Get("layer") ?? "all";
            StyleParam = Get("style") ?? "";
            FormatParam = Get("format") ?? DefaultFormat;
            TileMatrixSetParam = Get("tilematrixset");
            TileMatrixParam = (Get("tilematrix") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).ToList();

            MapComponent component = MapComponent.Find(SelectedLayer);
            if (component != null)
            {
                Layer = component.Layer;
                if (component.TileMatrixSet.Identifier == TileMatrixSetParam)
                {
                    TileMatrixSet = component.TileMatrixSet;
                }
            }

            IsValidWMTSRequest = Check();
        }

        private bool Check()
        {
            string service = Get("service");
            if (service == null)
            {
                return Fail("MissingParameterValue", "SERVICE is missing");
            }
            if (!service.Equals(ServiceName, StringComparison.OrdinalIgnoreCase))
            {
                return Fail("InvalidParameterValue", "SERVICE must be WMTS");
            }
            if (!Operation.Equals("GetTile", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            foreach (string name in new[] { "layer", "tilematrixset", "tilematrix", "tilerow", "tilecol" })
            {
                if (Get(name) == null)
                {
                    return Fail("MissingParameterValue", name.ToUpperInvariant() + " is missing");
                }
            }
            if (Layer == null)
            {
                return Fail("InvalidParameterValue", "LAYER '" + SelectedLayer + "' is not published");
            }
            if (TileMatrixSet == null)
            {
                return Fail("InvalidParameterValue", "TILEMATRIXSET '" + TileMatrixSetParam + "' is not offered for LAYER '" + SelectedLayer + "'");
            }
            long row, col;
            if (!long.TryParse(Get("tilerow"), out row))
            {
                return Fail("InvalidParameterValue", "TILEROW must be a whole number");
            }
            if (!long.TryParse(Get("tilecol"), out col))
            {
                return Fail("InvalidParameterValue", "TILECOL must be a whole number");
            }
            TileRowParam = row;
            TileColParam = col;
            return true;
        }

        private bool Fail(string code, string message)
        {
            ErrorCode = code;
            ErrorMessage = message;
            return false;
        }
    }
}
