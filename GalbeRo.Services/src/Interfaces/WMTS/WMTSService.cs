/*
 * Serves OGC WMTS tile and capabilities requests, reached either through key-value query strings
 * or through RESTful route segments. Each entry point builds a WMTSRequestParameters instance into
 * the shared Params field and derives a cache key from the parameter dictionary. Tile requests
 * pass validation and a directory-freeze check before GetTileWithCaching. That method answers from
 * the output cache when it can; otherwise it checks the tile against the matrix set and optional
 * limits, renders it through the map component, and writes and caches the bytes. Capabilities
 * requests build the document first, then validate the format and optionally cache the result
 * under the cachedKey field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Web;
using System.Xml.Linq;
using GalbeRo.CommonTypes.OGC.WMTS;
using GalbeRo.CommonUtil;
using GalbeRo.Services.Components.Map;

namespace GalbeRo.Services.Interfaces.WMTS
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public partial class WMTSService : InterfaceBase, IWMTSService
    {
        /// <summary>
        /// Operation names handed to WMTSRequestParameters by the RESTful entry points, which have
        /// no REQUEST value of their own.
        /// </summary>
        private string TileOperation = "GetTile";
        private string CapabilitiesOperation = "GetCapabilities";

        private MapComponent mapComponent;
        /// <summary>
        /// Per-call request state: entry points overwrite Params and cachedKey before any
        /// processing method reads them.
        /// </summary>
        private WMTSRequestParameters Params;

        /// <summary>
        /// Read by proccessGetCapabilities when caching; GetTileWithCaching builds its own local
        /// key of the same shape instead.
        /// </summary>
        private string cachedKey;

        #region OGC Operations, there is no reason to split it

        public Stream KvpGet()
        {
            // Flattens the query string into a dictionary so the same pairs drive both parameter
            // parsing and the cache key.
            parametersDict = HttpContext.Current.Request.QueryString.AllKeys
                .Select(s => new KeyValuePair<string, string>(s, HttpContext.Current.Request.QueryString[s]))
                .ToDictionary(pair => pair.Key, pair => pair.Value);


            Params = new WMTSRequestParameters(parametersDict);
            // The key joins every pair as key=value with trimmed values, e.g.
            // "WMTS_GetTile_LAYER=soil_TILEROW=1"; different parameter order gives a different
            // key.
            cachedKey = String.Format("WMTS_{0}_{1}", Params.Operation, String.Join("_", parametersDict.Select(s => s.Key + "=" + s.Value.Trim())));

            // Dispatch is case-insensitive, so "gettile" and "GetTile" take the same branch.
            switch (Params.Operation.ToUpperInvariant())
            {
                case "GETTILE":
                    {
                        return proccessGetTileRequest(Params);
                    }
                case "GETCAPABILITIES":
                    {

                        // The capabilities template is reloaded from disk on every call; the flags
                        // passed on are whether LAYER selects "all" and whether the format is
                        // JPEG, compared ignoring case.
                        var cap = RequestGetCapabilitiesOperation(HttpContext.Current.Request.Url, XDocument.Load(RequestParamsDictionaryPhysicalPath["getcapabilities"]), Params.SelectedLayer.Equals("all"), ServiceProperties, Params.FormatParam.Equals("image/jpeg", StringComparison.OrdinalIgnoreCase));
                        // Marks the cache key by outcome, so a null document is stored under a
                        // separate "-error" key rather than beside good responses.
                        cachedKey += (cap == null) ? "-error" : "-ignore";
                        return proccessGetCapabilities(Params, XmlStreamAssembler.ToStream(cap));
                    }
                default:
                    {
                        return BadRequestResponse("RequestNotSupported","Operation is not supported, supported operations: GetTile|GetCapabilities");
                    }
            }
        }

        public Stream RestfullGetCapabilities(string version)
        {
            Params = new WMTSRequestParameters(ServiceProperties["servicename"].ToUpperInvariant(), CapabilitiesOperation, version);

            // Unlike the tile routes, this builds the key from parametersDict as it already
            // stands; it is not refilled from the route here.
            cachedKey = String.Format("WMTS_{0}_{1}", Params.Operation, String.Join("_", parametersDict.Select(s => s.Key + "=" + s.Value.Trim())));

            var cap = RequestGetCapabilitiesOperation(HttpContext.Current.Request.Url, XDocument.Load(RequestParamsDictionaryPhysicalPath["getcapabilities"]), Params.SelectedLayer.Equals("all"), ServiceProperties, Params.FormatParam.Equals("image/jpeg", StringComparison.OrdinalIgnoreCase));
            cachedKey += (cap == null) ? "-error" : "-ignore";
            return proccessGetCapabilities(Params, XmlStreamAssembler.ToStream(cap));
        }

        public Stream RestfullGetTile(string layer, string style, string tileMatrixSet,
            string tileMatrix, string tileRow, string tileCol)
        {
            // Route segments become named parameters; the operation comes from the field, because
            // a path carries no REQUEST value.
            Params = new WMTSRequestParameters(
                layer: layer,
                style: style,
                tileMatrixSet: tileMatrixSet,
                tileMatrix: tileMatrix,
                tileRow: tileRow,
                tileCol: tileCol,
                operation: TileOperation);

            // Replaces parametersDict so the local key built in GetTileWithCaching reflects these
            // route values instead of an earlier query string.
            parametersDict = Params.RequestParamsDictionary;
            cachedKey = String.Format("WMTS_{0}_{1}", Params.Operation, String.Join("_", parametersDict.Select(s => s.Key + "=" + s.Value.Trim())));
            return proccessGetTileRequest(Params);
        }

        public Stream RestfullGetTile2(string layer, string tileMatrixSet, string tileMatrix, string tileRow, string tileCol)
        {
            // Routes without a style segment pass an empty style.
            return RestfullGetTile(layer, "", tileMatrixSet, tileMatrix, tileRow, tileCol); ;
        }

        /// <summary>
        /// http://server/wmts/1.0.0/Layer/Style/TileMatrixSet/TileMatrix/TileRow/TileCol
        /// http://server/wmts/soil/model1/EPSG_4326_33Levels/28/1/1
        /// </summary>
        public Stream RestfullGetTile3(string version, string layer, string style, string tileMatrixSet, string tileMatrix, string tileRow, string tileCol)
        {
            // The version segment is accepted for the route shape but not passed on.
            return RestfullGetTile(layer, style, tileMatrixSet, tileMatrix, tileRow, tileCol);
        }

        public Stream RestfullGetTile4(string layer, string style, string tileMatrixSet, string tileMatrix, string tileRow, string tileCol)
        {
            return RestfullGetTile(layer, style, tileMatrixSet, tileMatrix, tileRow, tileCol);
        }

        public Stream RestfullGetTile5(string layer, string tileMatrixSet, string tileMatrix, string tileRow, string tileCol)
        {
            // The style is the first ';'-separated entry of the "styletilemtricandtitle" service
            // property.
            return RestfullGetTile(layer, ServiceProperties["styletilemtricandtitle"].Split(';')[0], tileMatrixSet, tileMatrix, tileRow, tileCol);
        }

        public Stream RestfullGetTile6(string version, string layer, string style, string tileMatrixSet, string tileMatrix, string tileRow, string tileCol)
        {
            // Both the version and style arguments are ignored; the style comes from the service
            // property as in RestfullGetTile5.
            return RestfullGetTile(layer, ServiceProperties["styletilemtricandtitle"].Split(';')[0], tileMatrixSet, tileMatrix, tileRow, tileCol);
        }


        #endregion

        #region OGC Operations re-writen for proper two-phase responce

        /// <summary>
        /// Cache-first tile producer: a hit returns the cached bytes, and a miss validates,
        /// renders, writes to the response and stores the result.
        /// </summary>
        private Stream GetTileWithCaching(WMTSRequestParameters Params)
        {
            var stopWatch = Stopwatch.StartNew();
            // This local key hides the cachedKey field, so the field's value has no effect on tile
            // caching.
            String cachedKey = "WMTS_" + Params.Operation + "_" + String.Join("_", parametersDict.Select(s => s.Key + "=" + s.Value.Trim()));

            Stream responseStream = ContainerCache.OutputCache.Fetch(cachedKey) as Stream;
            if (responseStream is MemoryStream)
            {
                // ToArray copies the cached bytes into a fresh stream at position 0, so reading
                // the returned stream never moves the cached instance.
                responseStream = new MemoryStream(((MemoryStream)responseStream).ToArray());
            }
            if (responseStream == null)
            {
                // Keeps only the part after the last ';', e.g. "x;image/png" gives "image/png".
                string formatParam = Params.FormatParam.Contains(";") ? Params.FormatParam.Split(';').Last() : Params.FormatParam;

                // Matrix and cut-off checks apply only to styles other than "default".
                if (Params.StyleParam != "default")
                {
                    // Every requested TileMatrix identifier must exist in the selected set;
                    // otherwise the request fails with 406.
                    if (!Params.TileMatrixParam.All(t => Params.TileMatrixSet.TileMatrix.Any(tm => tm.Identifier == t)))
                    {
                        HttpContext context = HttpContext.Current;
                        context.Response.StatusDescription = "TileMatrix not supported";
                        throw new HttpException((int)HttpStatusCode.NotAcceptable, "One OR more of the specified TileMatrix-es (" + String.Join(",", Params.TileMatrixParam) +
                            ") is not defined for the selected TileMatrixSet (" + Params.TileMatrixSetParam + ")");
                    }

                    if (ConfigurationWrapper.AppSettingValue("WmtsEnableCutOff") == "true")
                    {
                        // Takes the limits of the first link for the chosen set; First throws if
                        // the layer has no such link.
                        IEnumerable<TileMatrixLimits> limits = Params.Layer.TileMatrixSetLink.Where(tms => tms.TileMatrixSet == Params.TileMatrixSetParam)
                            .Select(tms => tms.TileMatrixSetLimits).First();

                        // Only the first requested matrix is checked against the limits: the row
                        // and column must lie within an inclusive Min..Max range, else 404.
                        if (!limits.Any(limit => limit.TileMatrix == Params.TileMatrixParam.First() &&
                            limit.MinTileRow <= Params.TileRowParam && limit.MaxTileRow >= Params.TileRowParam &&
                            limit.MinTileCol <= Params.TileColParam && limit.MaxTileCol >= Params.TileColParam))
                        {
                            HttpContext context = HttpContext.Current;
                            context.Response.StatusDescription = "Requested Tile is out of service area.";
                            throw new HttpException((int)HttpStatusCode.NotFound, "Requested Tile is out of service area.");
                        }

                        if (Params.TileMatrixParam.Count > 1)
                        {
                            // Limits are read in order, and the loop stops at the first one whose
                            // range does not contain the tile. Any containing limit whose matrix
                            // is requested twice, e.g. ["5","5"], raises 412.
                            foreach (var limit in limits)
                            {
                                if (!(limit.MinTileRow <= Params.TileRowParam && limit.MaxTileRow >= Params.TileRowParam &&
                                    limit.MinTileCol <= Params.TileColParam && limit.MaxTileCol >= Params.TileColParam))
                                { break; }
                                if (Params.TileMatrixParam.Count(t => t == limit.TileMatrix) > 1)
                                {
                                    HttpContext context = HttpContext.Current;
                                    context.Response.StatusDescription = "Summary displaying of two TileMatrix is limited to a single tile.";
                                    throw new HttpException((int)HttpStatusCode.PreconditionFailed, "Summary displaying of two TileMatrix is limited to a single tile.");
                                }
                            }
                        }
                    }
                }

                LogWriter.ToLog("TileMatrix done in: " + stopWatch.ElapsedMilliseconds);

                // Passed by ref, so the map component may replace this method's Params argument.
                Stream respo = mapComponent.GetImageByParams(ref Params);

                if (respo == null)
                {
                    // No image means 204 with no body; when CacheEmmptyResponses is enabled the
                    // null is stored under the key with "-empty" appended.
                    HttpContext.Current.Response.StatusCode = (int)HttpStatusCode.NoContent;
                    HttpContext.Current.Response.SuppressContent = true;
                    if (ConfigurationWrapper.AppSettingValue("CacheEmmptyResponses").ToBool())
                    {
                        cachedKey += "-empty";
                        ContainerCache.OutputCache.Set(cachedKey, respo, DateTtl);

                    }
                    return null;
                }

                // Copies the rendered image into memory and rewinds it, so it can be written to
                // the response and cached.
                var ms = new MemoryStream();
                respo.CopyTo(ms);
                ms.Seek(0, SeekOrigin.Begin);

                // Rewrites the request path to "Stream." plus the format subtype, e.g. "image/png"
                // gives "Stream.png".
                HttpContext.Current.RewritePath("Stream." + formatParam.Split('/').Last(), null, null);
                // WriteTo writes the whole buffer whatever the position, leaving ms at 0 for the
                // caller and the cache.
                ms.WriteTo(HttpContext.Current.Response.OutputStream);

                responseStream = ms;
                ContainerCache.OutputCache.Set(cachedKey, responseStream, DateTtl);
            }

            stopWatch.Stop();
            LogWriter.ToLog(String.Format("Tile Get processing in: {0} ms", stopWatch.ElapsedMilliseconds));

            return responseStream;
        }

        #endregion

        #region Private wmts operation methods

        /// <summary>
        /// Deserializes the capabilities template by saving the XDocument to memory and reading it
        /// back with DataContractSerializer; the 'as' cast gives null if the object is another
        /// type.
        /// </summary>
        private WMTSGetCapabilities LoadGetCapabilitiesDocument(WMTSRequestParameters parameters)
        {

            var getCaps = XDocument.Load(RequestParamsDictionaryPhysicalPath["getcapabilities"]);

            var xmlSerializer = new DataContractSerializer(typeof(WMTSGetCapabilities));
            using (var memStm = new MemoryStream())
            {
                getCaps.Save(memStm);
                memStm.Seek(0, SeekOrigin.Begin);
                return xmlSerializer.ReadObject(memStm) as WMTSGetCapabilities;
            }
        }

        private Stream proccessGetTileRequest(WMTSRequestParameters parameters)
        {
            if (!parameters.IsValidWMTSRequest)
            {
                return BadRequestResponse(parameters.ErrorCode, parameters.ErrorMessage);
            }

            // Only the first requested TileMatrix is checked against the directory-freeze rule.
            if (ValidateDirectoryFreeze(parameters.TileMatrixParam.First()))
            {
                return BadRequestResponse("DirectoryFreeze", "Forbidden directory freeze used, please, use directories from allowed ranges");
            }

            return GetTileWithCaching(parameters);
        }

        private Stream proccessGetCapabilities(WMTSRequestParameters parameters, Stream responseSream)
        {
            if (!parameters.IsValidWMTSRequest)
            {
                return BadRequestResponse(parameters.ErrorCode, parameters.ErrorMessage);
            }

            // The format must be the end of one of the ';'-separated configured MIME types,
            // ignoring case, so "png" matches "image/png".
            if ((ServiceProperties["mimetypes"].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Any(mt => mt.EndsWith(parameters.FormatParam, StringComparison.InvariantCultureIgnoreCase)) == false))
            {
                return BadRequestResponse("InvalidFormat", "Format '" + parameters.FormatParam + "' is not supported.");
            }

            if (ConfigurationWrapper.AppSettingValue("CacheGetCapResponses").ToBool())
            {
                // Stores the stream under the cachedKey field, which already carries the "-error"
                // or "-ignore" suffix.
                ContainerCache.OutputCache.Set(cachedKey, responseSream, DateTtl);
            }

            return responseSream;
        }

        #endregion
    }
}
