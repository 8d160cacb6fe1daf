/*
 * Turns a published tile service into a flat "key: value," text block of map metadata, and lets
 * the user start or stop a Memcache service on the server. GetMetadataForJs works out the
 * capabilities, service, tile and template URLs from the service's interface kind. It then
 * requests WMTS capabilities from the first of these and reads layer, CRS, extent, centre and
 * per-level scale data from the first layer and its first tile matrix set. It calls
 * GetDPIFromWMTSService for the DPI and GetResolution for each level, and both need the EPSG code
 * that is parsed first. The click handler sends a GET to the Memcache start or close endpoint,
 * depending on the switch state, and reports the outcome in toasts and labelX11, which the DPI
 * reader also uses for its error text.
 */
using GalbeRo.Business.Util;
using GalbeRo.CommonTypes;
using GalbeRo.CommonTypes.OGC.WMTS;
using GalbeRo.CommonTypes.Services.CommonTypes;
using GalbeRo.Projections;
using GalbeRo.Util;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalbeRo.UI.MetroForms.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class ServicePublishControl : UserControl
    {
        #region Get Inter Method

        /// <summary>
        /// 获取Matedata 信息
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>
        private string GetMetadataForJs(ServiceInstance service)
        {
            string capaUrl = "";
            string url = "";
            string tileUrl = "";
            string tileTemplateUrl = "";
            // For each interface kind, the field that matches that kind keeps service.Url
            // unchanged. Every other field has the server placeholder and that kind's alias
            // replaced by their configured values. An Interface outside the four cases leaves all
            // four strings empty.
            switch (service.Interface)
            {
                case "FileService":
                    capaUrl = service.Url;
                    url = service.Url.Replace(ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER,
                                              ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER_VALUE)
                                 .Replace(ConstStrUtil.Config_FILESERVICE_ALIAS_NAME,
                                          ConstStrUtil.Config_FILESERVICE_ALIAS_NAME_VALUE);
                    tileUrl = service.Url.Replace(ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER,
                                              ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER_VALUE)
                                 .Replace(ConstStrUtil.Config_FILESERVICE_ALIAS_NAME,
                                          ConstStrUtil.Config_FILESERVICE_ALIAS_NAME_VALUE);
                    tileTemplateUrl = service.Url.Replace(ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER,
                                              ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER_VALUE)
                                 .Replace(ConstStrUtil.Config_FILESERVICE_ALIAS_NAME,
                                          ConstStrUtil.Config_FILESERVICE_ALIAS_NAME_VALUE);
                    break;
                case "WMTS":
                    capaUrl = service.Url.Replace(ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER,
                                              ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER_VALUE)
                                 .Replace(ConstStrUtil.Config_WMTSSERVICE_ALIAS_NAME,
                                          ConstStrUtil.Config_WMTSSERVICE_ALIAS_NAME_VALUE);
                    url = service.Url;
                    tileUrl = service.Url.Replace(ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER,
                                              ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER_VALUE)
                                 .Replace(ConstStrUtil.Config_WMTSSERVICE_ALIAS_NAME,
                                          ConstStrUtil.Config_WMTSSERVICE_ALIAS_NAME_VALUE);
                    tileTemplateUrl = service.Url.Replace(ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER,
                                              ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER_VALUE)
                                 .Replace(ConstStrUtil.Config_WMTSSERVICE_ALIAS_NAME,
                                          ConstStrUtil.Config_WMTSSERVICE_ALIAS_NAME_VALUE);
                    break;
                // Google uses the MBTile alias pair, while TMS below uses the separate TMS alias
                // pair.
                case "Google":
                    capaUrl = service.Url.Replace(ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER,
                                              ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER_VALUE)
                                 .Replace(ConstStrUtil.Config_MBTILESERVICE_ALIAS_NAME,
                                          ConstStrUtil.Config_MBTILESERVICE_ALIAS_NAME_VALUE);
                    url = service.Url.Replace(ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER,
                                              ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER_VALUE)
                                 .Replace(ConstStrUtil.Config_MBTILESERVICE_ALIAS_NAME,
                                          ConstStrUtil.Config_MBTILESERVICE_ALIAS_NAME_VALUE);
                    tileUrl = service.Url;
                    tileTemplateUrl = service.Url.Replace(ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER,
                                              ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER_VALUE)
                                 .Replace(ConstStrUtil.Config_MBTILESERVICE_ALIAS_NAME,
                                          ConstStrUtil.Config_MBTILESERVICE_ALIAS_NAME_VALUE);
                    break;
                case "TMS":
                    capaUrl = service.Url.Replace(ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER,
                                              ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER_VALUE)
                                 .Replace(ConstStrUtil.Config_MBTILESERVICE_ALIAS_TMS,
                                          ConstStrUtil.Config_MBTILESERVICE_ALIAS_TMS_VALUE);
                    url = service.Url.Replace(ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER,
                                              ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER_VALUE)
                                 .Replace(ConstStrUtil.Config_MBTILESERVICE_ALIAS_TMS,
                                          ConstStrUtil.Config_MBTILESERVICE_ALIAS_TMS_VALUE);
                    tileUrl = service.Url.Replace(ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER,
                                              ConstStrUtil.Config_TILE_URL_REPLACEMENT_SERVER_VALUE)
                                 .Replace(ConstStrUtil.Config_MBTILESERVICE_ALIAS_TMS,
                                          ConstStrUtil.Config_MBTILESERVICE_ALIAS_TMS_VALUE);
                    tileTemplateUrl = service.Url;
                    break;
            }

            //获取WMTS信息
            var wmtsClient = new WMTSClient(capaUrl);
            // Capabilities are always read from capaUrl, so FileService requests the raw service
            // URL and the other kinds request the rewritten one.
            var wmtsGc = wmtsClient.RequestCapabilities();
            var sb = new StringBuilder();
            //获取Layer信息
            var layer = wmtsGc.Contents.Layers[0];
            // Only the first layer, its first tile matrix set link and that set's matrices feed
            // the output; any further layers or sets are ignored.
            var tmsSet = layer.TileMatrixSetLinks[0].TileMatrixSet;
            var dpi = GetDPIFromWMTSService(wmtsGc);

            // The EPSG code is the text after "EPSG:" with leading colons removed. For example,
            // "urn:ogc:def:crs:EPSG::3857" splits into "urn:ogc:def:crs:" and ":3857", which trims
            // to 3857. A CRS string without "EPSG:" yields a single part, so indexing [1] throws
            // and the exception reaches the caller.
            int epsg = int.Parse(Regex.Split(tmsSet.SupportedCRS, "EPSG:", RegexOptions.IgnoreCase)[1].TrimStart(':'));

            // Each entry is written as "key: value," without quoting, so the text ends with a
            // trailing comma and numbers follow the current culture's formatting.
            sb.Append(string.Format("capaUrl: {0},", capaUrl));

            sb.Append(string.Format("url: {0},", url));

            sb.Append(string.Format("tileUrl: {0},", tileUrl));

            sb.Append(string.Format("tileTemplateUrl: {0},", tileTemplateUrl));

            // Layer carries the service's component name, while Style carries the identifier of
            // the capabilities layer.
            sb.Append(string.Format("Layer: {0},", service.Component));

            sb.Append(string.Format("Style: {0},", layer.Identifier));

            sb.Append(string.Format("cID: {0},", tmsSet.Identifier));

            // srid and epsg both carry the same parsed code.
            sb.Append(string.Format("srid: {0},", epsg));

            sb.Append(string.Format("epsg: {0},", epsg));

            sb.Append(string.Format("dpi: {0},", dpi));

            sb.Append(string.Format("Format: {0},", layer.Formats[0]));

            // Ext strips "image/" from the first format, so "image/png" gives "png"; a format
            // without that prefix passes through unchanged.
            sb.Append(string.Format("Ext: {0},", layer.Formats[0].Replace("image/", "")));

            // This fixed default centre is used when the tile extent covers the whole world box
            // below; PointLatLng takes latitude first.
            var center = new PointLatLng(33.231954, 106.8368);
            var tileBbox = new BoundingBox();
            var centerLatLng = center;
            BoundingBox wgs84Bbox;
            // The tile extent prefers the first bounding box in the layer's own CRS and otherwise
            // uses the WGS84 box. In the second case tileBbox is the WGS84 box in the service's
            // CRS (projected for 3857), so the centre below is taken from it.
            if (layer.BoundingBoxes != null && layer.BoundingBoxes.Count > 0)
            {
                tileBbox = layer.BoundingBoxes[0];
                // Left, Bottom, Right, Top
                sb.Append(string.Format("tileLeftX: {0},tileBottomY: {1},tileRightX: {2},tileTopY: {3},",
                    tileBbox.Left, tileBbox.Bottom,
                    tileBbox.Right, tileBbox.Top));
            }
            else
            {
                wgs84Bbox = layer.WGS84BoundingBox;
                // Left, Bottom, Right, Top
                sb.Append(string.Format("tileLeftX: {0},tileBottomY: {1},tileRightX: {2},tileTopY: {3},",
                    wgs84Bbox.Left, wgs84Bbox.Bottom,
                    wgs84Bbox.Right, wgs84Bbox.Top));
                // For EPSG 3857 the WGS84 corners are projected (latitude first), so tileBbox is
                // in metres; any other code keeps the degree box as it is.
                tileBbox = epsg != 3857 ? wgs84Bbox : new BoundingBox
                {
                    LowerCorner = SphericalMercatorProjection.Instance.GetProjectedPoint(new PointLatLng(wgs84Bbox.Bottom, wgs84Bbox.Left)),
                    UpperCorner = SphericalMercatorProjection.Instance.GetProjectedPoint(new PointLatLng(wgs84Bbox.Top, wgs84Bbox.Right))
                };
            }

            // The full extent is written only when the layer declares a WGS84 box, and it is
            // always in degrees whatever the CRS.
            if (layer.WGS84BoundingBox != null)
            {
                wgs84Bbox = layer.WGS84BoundingBox;
                // Left, Bottom, Right, Top
                sb.Append(string.Format("fullLeftX: {0},fullBottomY: {1},fullRightX: {2},fullTopY: {3},",
                    wgs84Bbox.Left, wgs84Bbox.Bottom,
                    wgs84Bbox.Right, wgs84Bbox.Top));
            }

            // projCenter starts as the middle of the tile extent. It is replaced by the fixed
            // centre only when that extent contains a near-world box of ±179° by ±84°, which is
            // first projected to metres for 3857.
            var projCenter = tileBbox.Center;
            var wgs84fullBoundingBox = new BoundingBox(-179.0, -84.0, 179.0, 84.0);
            if (epsg == 3857)
            {
                wgs84fullBoundingBox.LowerCorner =
                    SphericalMercatorProjection.Instance.GetProjectedPoint(
                        new PointLatLng(wgs84fullBoundingBox.LowerCorner.Y,
                            wgs84fullBoundingBox.LowerCorner.X));
                wgs84fullBoundingBox.UpperCorner =
                    SphericalMercatorProjection.Instance.GetProjectedPoint(
                        new PointLatLng(wgs84fullBoundingBox.UpperCorner.Y,
                            wgs84fullBoundingBox.UpperCorner.X));

                // For 3857, a world-sized extent uses the fixed centre. Otherwise the extent's
                // centre is transformed back to WGS84, so that defaultLng/defaultLat match
                // defaultX/defaultY.
                if (tileBbox.Contain(wgs84fullBoundingBox))
                {
                    projCenter = SphericalMercatorProjection.Instance.GetProjectedPoint(center);
                }
                else
                {
                    centerLatLng = CoordinateTransformUtil.TransformToWGS84(projCenter,
                        ProjectionUtil.GetWKTFromEpsgCode(epsg));
                }
            }
            else if (tileBbox.Contain(wgs84fullBoundingBox))
            {
                // For other codes the coordinates are treated as degrees, so X is the longitude
                // and Y the latitude of the fixed centre. In this branch, and when the extent is
                // smaller, centerLatLng keeps the fixed centre.
                projCenter = new Point2D(center.Lng, center.Lat);
            }

            sb.Append(string.Format("defaultX: {0},defaultY: {1},", projCenter.X, projCenter.Y));

            sb.Append(string.Format("defaultLng: {0},defaultLat: {1},", centerLatLng.Lng, centerLatLng.Lat));

            // Tile size is written as the constant 256 rather than read from the tile matrices.
            sb.Append("tileSize: 256,");

            // Each tile matrix adds four keys, numbered from 0 in capabilities order; Id and Level
            // both hold the matrix identifier.
            for (int i = 0; i < tmsSet.TileMatrixs.Count; i++)
            {
                sb.Append(string.Format("LOD{0}: {1},", i, tmsSet.TileMatrixs[i].ScaleDenominator));
                sb.Append(string.Format("Id{0}: {1},", i, tmsSet.TileMatrixs[i].Identifier));
                sb.Append(string.Format("Level{0}: {1},", i, tmsSet.TileMatrixs[i].Identifier));
                sb.Append(string.Format("Res{0}: {1},", i,
                                        GetResolution(tmsSet.TileMatrixs[i].ScaleDenominator, epsg, dpi)));
            }

            // The top-left corner comes from the first matrix only. For EPSG codes 4001 to 4999, X
            // and Y are swapped, so a corner stored latitude first is written longitude first.
            var topLeftCorner = tmsSet.TileMatrixs[0].TopLeftCorner;
            if (epsg > 4000 && epsg < 5000)
            {
                double x = topLeftCorner.X;
                topLeftCorner.X = topLeftCorner.Y;
                topLeftCorner.Y = x;
            }
            sb.Append(string.Format("topLeftX: {0},topLeftY: {1},",
                topLeftCorner.X,
                topLeftCorner.Y));

            var metadata = sb.ToString();
            return metadata;
        }

        /// <summary>
        /// Reads the DPI from the last word of the first tile matrix set's Abstract, dropping that
        /// word's final character; for example, a final word "96," parses as 96.
        /// </summary>
        private double GetDPIFromWMTSService(WMTSGetCapabilities capabilities)
        {
            try
            {
                var abstractStr = capabilities.Contents.TileMatrixSets[0].Abstract;
                string[] strings = abstractStr.Trim().Split(' ');
                string dpiStr = strings[strings.Length - 1];
                dpiStr = dpiStr.Trim();
                dpiStr = dpiStr.Substring(0, dpiStr.Length - 1);
                return double.Parse(dpiStr);
            }
            catch (Exception ex)
            {
                // Any failure falls back to WmtsDpi and shows the message in labelX11. Failures
                // include a missing abstract or matrix set, or a last word that leaves no number
                // the current culture can parse.
                labelX11.Text = ex.Message;
                return WmtsDpi;
            }
        }

        /// <summary>
        /// Converts a scale denominator to map units per pixel as scale × 0.0254 metres per inch ÷
        /// (metres per unit × dpi). At scale 1,000,000 and 96 dpi this gives about 264.58 m for
        /// 3857 and about 0.0023768 degrees for 4326.
        /// </summary>
        private double GetResolution(double scale, int epsgCode, double dpi)
        {
            double unit = 1;
            if (epsgCode >= 5000)
            {
                unit = 1;
            }
            else if (epsgCode >= 4000 && epsgCode < 5000)
            {
                // This is the number of metres per degree along the equator of a 6378137 m sphere,
                // used for codes 4000 to 4999; every other code is treated as metres.
                unit = 111319.49079327358;
            }
            else
            {
                unit = 1;
            }
            return scale*0.0254/(unit*dpi);
        }

        #endregion

        #region Regist event

        /// <summary>
        /// 启用Memcache服务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void memcacheSwitchButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (memcacheSwitchButton.Value)
                {
                    // The start request is a GET with an empty body, and the reply is deserialized
                    // into RequestResult.
                    string result = HttpUtil.RequestByJSON(ServerMemcacheUrl + "/Start", "GET", "");
                    bool isStart = false;
                    RequestResult requestResult = JSONUtil.JSONToObject(result, typeof(RequestResult)) as RequestResult;
                    // isStart is true only for a non-null, successful result, so an unreadable
                    // reply still takes the toast branch but shows the failure text.
                    isStart = requestResult != null && requestResult.Succed;
                    if (requestResult == null || requestResult.Succed)
                    {
                        PromptUtilX.PromptX(this, isStart ? "启动成功" : "启动失败", 5, eToastPosition.MiddleCenter);
                    }
                    else
                    {
                        // Only a non-null, unsuccessful result reaches here, and its Error
                        // supplies the message for both the label and the error toast.
                        this.labelX11.Text = requestResult.Error.ErrorMsg;
                        PromptUtilX.ErrorX(this, requestResult.Error.ErrorMsg, 7, eToastPosition.BottomCenter);
                    }
                }
                else
                {
                    string result = HttpUtil.RequestByJSON(ServerMemcacheUrl + "/Close", "GET", "");
                    // isStart is fixed at true when closing, so a null or successful reply shows
                    // the same text as a successful start.
                    bool isStart = true;
                    RequestResult requestResult = JSONUtil.JSONToObject(result, typeof (RequestResult)) as RequestResult;
                    if (requestResult == null || requestResult.Succed)
                    {
                        PromptUtilX.PromptX(this, isStart ? "启动成功" : "启动失败", 5, eToastPosition.MiddleCenter);
                    }
                    else
                    {
                        this.labelX11.Text = requestResult.Error.ErrorMsg;
                        PromptUtilX.ErrorX(this, requestResult.Error.ErrorMsg, 7, eToastPosition.BottomCenter);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the request, the parsing or the UI updates is shown in
                // labelX11, logged, and raised as an error toast.
                this.labelX11.Text = ex.Message;
                LogUtil.Error(ex);
                PromptUtilX.ErrorX(this, ex.Message, 7, eToastPosition.BottomCenter);
            }
        }

        #endregion
    }
}
