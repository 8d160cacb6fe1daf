/*
 * Partial class code for the map tab that covers four areas: drawing and picking KML placemarks,
 * switching Google satellite and street tile versions, converting and copying coordinates, and
 * importing marker layers from files. Version changes go through the shared GoogleMap provider
 * object. After any version change, ClearCurrentCache runs before MapControl.ReloadMap, so tiles
 * already fetched under the same DbId are not served again. The history-version probe runs on a
 * BackgroundWorker and saves and restores the provider's version settings around its loop. The
 * completion handler then fills the version combo box, and picking an item there feeds
 * UpdateMapByVersion.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using SharpKml.Base;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using GalbeRo.MapProviders;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;
using GalbeRo.Util;
using GalbeRo.CommonTypes;
using GalbeRo.Business;
using GalbeRo.Business.Util;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.UI.MetroForms.Controls;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class MapTabControl : UserControl
    {

        /// <summary>
        /// 在地图上绘制单个地标
        /// 当单击搜索的地标时调用
        /// </summary>
        /// <param type="KmlPlaceMark" name="placeMark">地标</param>
        private void DrawPlaceMark(KmlPlaceMark placeMark, Boolean centerToMark = true, Boolean showToolTip = true, GalbeRoMarkerGoogleType markerType = GalbeRoMarkerGoogleType.lightblue, Boolean isTempMark = false)
        {
            // A placemark with no geometry or no points draws nothing, so the Points[...] and [0]
            // lookups below always have at least one point to read.
            if (placeMark == null || placeMark.Geometry == null || placeMark.Geometry.Points.Count == 0)
                return;
            switch (placeMark.Geometry.GeoType)
            {
                case GeometryType.Point:
                    // Points go into defaultMarkersLayer, while polylines and polygons go into
                    // graphicLayer, so the ClearGraphicLayer options do not remove point
                    // placemarks.
                    GalbeRoMarkerGoogle pointMarker = new GalbeRoMarkerGoogle(placeMark.Geometry.ToPointLatLngs()[0], markerType);
                    defaultMarkersLayer.Markers.Add(pointMarker);
                    if (showToolTip) //显示Tooltip
                    {
                        // A temporary mark shows its Description and keeps the marker's default
                        // tooltip mode. A normal mark shows its Name only on mouse-over.
                        if (isTempMark)
                        {
                            pointMarker.ToolTipText = placeMark.Description;
                        }
                        else
                        {
                            pointMarker.ToolTipText = placeMark.Name;
                            pointMarker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                        }
                    }
                    if (centerToMark)
                    {
                        // This fits the view to every marker in defaultMarkersLayer, not just the
                        // new one, so earlier points still affect the zoom.
                        MapControl.ZoomAndCenterMarkers(defaultMarkersLayer.Id);
                    }
                    break;
                case GeometryType.Polyline:
                    GalbeRoRoute route = new GalbeRoRoute(placeMark.Geometry.ToPointLatLngs(), "kmlPolyline");
                    route.IsHitTestVisible = true;
                    if (showToolTip) //显示Tooltip
                    {
                        // The tooltip anchor is the middle vertex by integer division. With 5
                        // points, 5/2 = 2 picks the third point. With 4 points it also picks index
                        // 2.
                        Int32 ptnum = placeMark.Geometry.Points.Count;
                        Int32 center = ptnum / 2;
                        Point2D pt = placeMark.Geometry.Points[center];
                        GalbeRoMarkerEllipse marker = new GalbeRoMarkerEllipse(pt.ToPointLatLngs()[0]);
                        marker.ToolTipText = string.Format("名称:{0}\r\n类型:{1}\r\n描述:{2}", placeMark.Name, "多边形", placeMark.Description);
                        marker.ToolTipMode = MarkerTooltipMode.OnMouseOver;

                        // The ellipse marker is attached to the route as its tooltip marker rather
                        // than added to a layer, and it is positioned at the route's end.
                        route.ToolTipMarker = marker;
                        route.ToolTipPosition = MapRouteToolTipPosition.End;
                    }
                    graphicLayer.Routes.Add(route);
                    if (centerToMark)
                    {
                        MapControl.ZoomAndCenterRoute(route);
                    }
                    break;
                case GeometryType.Polygon:
                    // An unnamed placemark gets the fixed name "kmlPolygon". A named one gets its
                    // name plus "_kmlPolygon", for example "Lake" becomes "Lake_kmlPolygon".
                    GalbeRoPolygon mapPolygon = new GalbeRoPolygon(placeMark.Geometry.ToPointLatLngs(), string.IsNullOrEmpty(placeMark.Name) ? "kmlPolygon" : placeMark.Name + "_kmlPolygon");
                    mapPolygon.Stroke = DefaultPolygonStroke;
                    mapPolygon.Fill = DefaultPolygonFill;
                    mapPolygon.IsHitTestVisible = true;
                    mapPolygon.EnableRightClick = true;
                    if (showToolTip)
                    {
                        // The tooltip marker sits at the polygon's To point. Its text shows Area
                        // with six decimals, for example 1.5 shows as "1.500000".
                        PointLatLng? to = mapPolygon.To;
                        GalbeRoMarkerEllipse marker = new GalbeRoMarkerEllipse(to.Value);
                        marker.ToolTipText = string.Format("总面积：{0}平方千米", mapPolygon.Area.ToString("0.000000"));
                        marker.ToolTipMode = MarkerTooltipMode.OnMouseOver;

                        mapPolygon.ToolTipMarker = marker;
                        mapPolygon.ToolTipPosition = MapRouteToolTipPosition.Center;
                    }
                    graphicLayer.Polygons.Add(mapPolygon);
                    if (centerToMark)
                    {
                        MapControl.ZoomAndCenterRoute(mapPolygon);
                    }
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// 选择KML文件中多边形进行下载
        /// </summary>
        private void cbx_SelectKML_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The download button is disabled first, so it stays off for a negative index, an
            // out-of-range index, or any non-polygon placemark. Only the polygon branch below
            // turns it back on.
            btn_DonwoadByKML.Enabled = false;
            int i = cbx_SelectKML.SelectedIndex;
            if (i < 0)
            {
                return;
            }
            if (currentKmlPlaceMark != null && i < currentKmlPlaceMark.Count)
            {
                KmlPlaceMark currentMark = currentKmlPlaceMark[i];
                Point2D centerPnt = currentMark.Geometry.Center;
                // Geometry points keep X as longitude and Y as latitude, and PointLatLng takes
                // latitude first, hence (Y, X).
                MapControl.Position = new PointLatLng(centerPnt.Y, centerPnt.X);

                if (currentMark.Geometry.GeoType == GeometryType.Point)
                {
                    // A single point has no extent to fit, so the zoom is set five levels below
                    // the maximum. For example, MaxZoom 20 gives zoom 15.
                    MapControl.Zoom = MapControl.MaxZoom - 5;
                }
                else
                {
                    BoundingBox bbox = currentMark.Geometry.Envelope;
                    // Lines and polygons are fitted to their bounding box. FromLTRB takes left,
                    // top, right and bottom in that order.
                    MapControl.SetZoomToFitRect(RectLatLng.FromLTRB(bbox.Left, bbox.Top, bbox.Right, bbox.Bottom));
                }

                if (currentMark.Geometry.GeoType == GeometryType.Polygon)
                {
                    btn_DonwoadByKML.Enabled = true;
                }
            }
        }
        private void btn_DonwoadByKML_Click(object sender, EventArgs e)
        {
            try
            {
                // The selection and range checks are repeated here because the click handler works
                // on whatever is selected at click time.
                int i = cbx_SelectKML.SelectedIndex;
                if (i < 0)
                {
                    return;
                }

                if (currentKmlPlaceMark != null && i < currentKmlPlaceMark.Count)
                {
                    // A geometry that is not a Polygon gives null from the cast, and the click
                    // then does nothing.
                    Polygon region = currentKmlPlaceMark[i].Geometry as Polygon;
                    if (region == null)
                    {
                        return;
                    }
                    // A new map polygon is built from the region's points for the download form
                    // only; it is not added to any layer here.
                    GalbeRoPolygon mapPolygon = new GalbeRoPolygon(region.ToPointLatLngs(), "_kmlPolygon");
                    mapPolygon.Name = currentKmlPlaceMark[i].Name;
                    ShowDownloadTypeChooseForm(mapPolygon);
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the polygon or opening the download form is logged
                // and shown, instead of escaping the click handler.
                string msg = "无法启动下载，异常信息：" + ex.Message;
                LogUtil.Error(msg, ex);
                PromptUtilX.ErrorX(this, msg);
            }
        }
        private void btn_cancelDownlodByKML_Click(object sender, EventArgs e)
        {
            gpbx_SelectKMLPolygon.Visible = false;
        }

        /// <summary>
        /// 谷歌卫星/中国卫星地图版本切换
        /// </summary>
        private void googleVersionSwitchButton_ValueChanged(object sender, EventArgs e)
        {
            // Switching off restores automatic version correction and the provider's final
            // satellite version. It also disables the version picker and its refresh button.
            if (googleVersionSwitchButton.Value == false)
            {
                googleSatVersionComboBoxEx.Enabled = false;
                updateGoogleSatVersionButton.Enabled = false;

                GoogleMapProviderBase provider = (GalbeRoProviders.GoogleMap as GoogleMapProviderBase);
                provider.TryCorrectVersion = true;
                provider.GoogleSatelliteVersion = provider.GoogleFinalSatelliteVersion;

                // The cache must be cleared before ReloadMap. Otherwise tiles stored under the
                // same provider DbId from the previous version would be shown again.
                ClearCurrentCache();
                MapControl.ReloadMap();
            }
            else
            {
                // Switching on shows the progress picture and starts a fresh probe of history
                // versions for the current view.
                progressPic.Visible = true;
                googleSatVersionComboBoxEx.Enabled = true;
                updateGoogleSatVersionButton.Enabled = true;
                DoUpdateGoogleSatVersionTask();
            }
        }

        private void updateGoogleSatVersionButton_Click(object sender, EventArgs e)
        {
            progressPic.Visible = true;
            DoUpdateGoogleSatVersionTask();
        }

        private void DoUpdateGoogleSatVersionTask()
        {
            PromptUtilX.PromptX(this, "获取本区域当前级别的历史地图版本中，请稍后...", 10);

            // A new BackgroundWorker is created for every request. UpdateVersion runs off the UI
            // thread, and UpdateVersionCompleted runs back on the thread that started the worker,
            // where it can touch controls.
            BackgroundWorker UpdateVersionBackgroundWorker = new BackgroundWorker();
            UpdateVersionBackgroundWorker.DoWork += UpdateVersion;
            UpdateVersionBackgroundWorker.RunWorkerCompleted += UpdateVersionCompleted;
            UpdateVersionBackgroundWorker.RunWorkerAsync();
        }
        void UpdateVersionCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressPic.Visible = false;
            // The result is the dictionary built by UpdateVersion, which maps tile byte length to
            // version number.
            Dictionary<long, int> VersionDic = e.Result as Dictionary<long, int>;
            // One or no distinct tile size means every probed version returned the same image, so
            // there is nothing to choose between. The prompt asks the user to zoom in or move the
            // map.
            if (VersionDic.Count <= 1)
            {
                PromptUtilX.PromptX(this, "此区域无历史地图，请放大地图或更换区域后再点【更新版本】", 10);
                return;
            }

            // The old list is cleared before refilling, so repeated probes do not pile up
            // versions. Each item is a version number, which SelectedIndexChanged passes on as
            // text.
            googleSatVersionComboBoxEx.Text = string.Empty;
            googleSatVersionComboBoxEx.Items.Clear();
            foreach (KeyValuePair<long, int> kvp in VersionDic)
            {
                googleSatVersionComboBoxEx.Items.Add(kvp.Value);
            }
            PromptUtilX.PromptX(this, string.Format("此区域获取到{0}个版本的历史地图，请选择版本浏览", VersionDic.Count), 10);
        }
        void UpdateVersion(object sender, DoWorkEventArgs e)
        {
            Dictionary<long, int> VersionDic = new Dictionary<long, int>();

            GoogleMapProviderBase provider = (GalbeRoProviders.GoogleMap as GoogleMapProviderBase);
            // The provider's version and correction flag are saved because the loop below
            // overwrites both. They are restored after the loop.
            string oldSatelliteVersion = provider.GoogleSatelliteVersion;
            bool oldTryCorrectVersion = provider.TryCorrectVersion;
            // Correction is turned off so each probe requests exactly the version number set in
            // the loop.
            provider.TryCorrectVersion = false;
            // Versions 200 down to 61 are tried, 140 requests in all. Each request fetches the
            // tile under the current center at the current zoom.
            for (int i = 200; i > 60; i--)
            {
                try
                {
                    PureImage img = null;
                    // The China hybrid and China satellite maps are probed through
                    // GoogleChinaSatelliteMap; every other map uses GoogleSatelliteMap. In both
                    // cases the version is set on the GoogleMap provider object.
                    if (!(MapControl.MapProvider is GoogleChinaHybridMapProvider) && 
                        !(MapControl.MapProvider is GoogleChinaSatelliteMapProvider))
                    {
                        provider.GoogleSatelliteVersion = i.ToString();
                        img = GalbeRoProviders.GoogleSatelliteMap.GetTileImage(MapControl.MapProvider.Projection.FromLatLngToTileXY(MapControl.Position, (int)MapControl.Zoom), (int)MapControl.Zoom);
                    }
                    else
                    {
                        provider.GoogleSatelliteVersion = i.ToString();
                        img = GalbeRoProviders.GoogleChinaSatelliteMap.GetTileImage(MapControl.MapProvider.Projection.FromLatLngToTileXY(MapControl.Position, (int)MapControl.Zoom), (int)MapControl.Zoom);
                    }
                    // Tiles are told apart only by byte length. Because the loop counts down, each
                    // size keeps the highest version that produced it. For example, if 200–150
                    // give 12000 bytes and 149–61 give 9800, the dictionary holds {12000:200,
                    // 9800:149}.
                    if(img != null && img.Data != null && img.Data.Length > 0 && !VersionDic.ContainsKey(img.Data.Length))
                    {
                        VersionDic.Add(img.Data.Length, i);
                        Console.WriteLine("i=" + i + "data=" + img.Data.Length);
                    }
                }
                catch
                {

                }
            }
            // Restoring here also covers versions whose requests threw, because each exception is
            // swallowed inside the loop and the loop always finishes.
            provider.GoogleSatelliteVersion = oldSatelliteVersion;
            provider.TryCorrectVersion = oldTryCorrectVersion;
            e.Result = VersionDic;
        }

        private void googleSatVersionComboBoxEx_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateMapByVersion(googleSatVersionComboBoxEx.Text);
        }
        private void UpdateMapByVersion(string satVer)
        {
            // An empty combo text, such as after the list is cleared, leaves the map unchanged.
            if (string.IsNullOrEmpty(satVer))
            {
                return;
            }
            GoogleMapProviderBase provider = (GalbeRoProviders.GoogleMap as GoogleMapProviderBase);
            // Correction is switched off so the chosen history version is used as given. The
            // version switch's off branch turns it back on.
            provider.TryCorrectVersion = false;
            provider.GoogleSatelliteVersion = satVer;

            ClearCurrentCache();
            MapControl.ReloadMap();
        }

        private void googleStreetVersionComboBoxEx_SelectedIndexChanged(object sender, EventArgs e)
        {
            GoogleMapProviderBase provider = (GalbeRoProviders.GoogleMap as GoogleMapProviderBase);
            provider.TryCorrectVersion = false;

            // The number picked in the combo box gets the "m@" prefix before use. For example,
            // "385" becomes "m@385", and that prefixed text is written back into the box.
            string ver = string.Format("m@{0}", googleStreetVersionComboBoxEx.Text);
            provider.GoogleStreetVersion = ver;

            googleStreetVersionComboBoxEx.Text = ver;

            ClearCurrentCache();
            MapControl.ReloadMap();
        }

        /// <summary>
        /// 坐标经纬度显示根据格式要求显示值
        /// </summary>
        /// <param name="lng"></param>
        /// <param name="lat"></param>
        private void SetCurrentLatlng(double lng, double lat)
        {
            // The output format follows what the longitude box already shows. Text containing all
            // of °, ' and " is treated as DMS; anything else is treated as decimal degrees.
            if (lngCurrentText.Text.Contains("°") && lngCurrentText.Text.Contains("'") && lngCurrentText.Text.Contains("\""))
            {
                lngCurrentText.Text = TransLatLngToDMS(_currentCenter.Lng).ToString(CultureInfo.InvariantCulture);
                latCurrentText.Text = TransLatLngToDMS(_currentCenter.Lat).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                lngCurrentText.Text = _currentCenter.Lng.ToString(CultureInfo.InvariantCulture);
                latCurrentText.Text = _currentCenter.Lat.ToString(CultureInfo.InvariantCulture);
            }
        }

        private void latlngFormatChange_Click(object sender, EventArgs e)
        {
            try
            {
                string lng = lngCurrentText.Text;
                string lat = latCurrentText.Text;
                // The button toggles the format. DMS text, which must contain all three symbols,
                // is turned into decimal degrees, and anything else is parsed as a number and
                // turned into DMS.
                if (lng.Contains("°") && lng.Contains("'") && lng.Contains("\""))
                {
                    lngCurrentText.Text = TransDMSToLatLng(lng).ToString(CultureInfo.InvariantCulture);
                    latCurrentText.Text = TransDMSToLatLng(lat).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    lngCurrentText.Text = TransLatLngToDMS(Double.Parse(lng)).ToString(CultureInfo.InvariantCulture);
                    latCurrentText.Text = TransLatLngToDMS(Double.Parse(lat)).ToString(CultureInfo.InvariantCulture);
                }
            }
            catch (Exception ex)
            {
                // A parse failure in either box is reported, and the box values already changed by
                // then stay changed.
                PromptUtilX.ErrorX(this, ex.Message);
            }
        }

        /// <summary>
        /// 点击复制当前中心点坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void copyCurrentLaLngButtonX_Click(object sender, EventArgs e)
        {
            try
            {
                // The text is copied as "lng,lat" in whatever format the boxes show. Clipboard
                // failures are ignored without a prompt.
                Clipboard.SetText(lngCurrentText.Text + "," + latCurrentText.Text);
                PromptUtilX.PromptX(this, "已复制此坐标", 5);
            }
            catch
            {
            }
        }

        /// <summary>
        /// DMS格式坐标转换为浮点型坐标
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private double TransDMSToLatLng(string value)
        {
            // Splitting "113°30'45\"" gives "113", "30", "45" and a trailing empty part. The
            // result is 113 + 30/60 + 45/3600 = 113.5125, so at least degrees, minutes and seconds
            // must be present. A leading '-' negates the whole value.
            string[] latlngs = value.Split('°', '\'', '"');
            double latlng = Math.Abs(Convert.ToDouble(latlngs[0])) + Convert.ToDouble(latlngs[1]) / 60 + Convert.ToDouble(latlngs[2]) / 60 / 60;
            return latlngs[0].Trim().StartsWith("-") ? -latlng : latlng;
        }

        /// <summary>
        /// 浮点型坐标转换为DMS格式坐标
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string TransLatLngToDMS(double value)
        {
            // ChangeValue gives "deg|min|sec", and LgetValid splits it into three parts. For
            // example, 113.5125 gives 113°30'45".
            ArrayList latlngs = LgetValid(value);
            if (latlngs == null)
            {
                return string.Empty;
            }
            if (latlngs.Count != 3)
            {
                return string.Empty;
            }
            return string.Format("{0}°{1}'{2}\"", latlngs[0], latlngs[1], latlngs[2]);
        }

        private ArrayList LgetValid(double value)
        {
            ArrayList lnglat = new ArrayList();
            string strlnglat = ChangeValue(value);
            // ChangeValue always emits two '|' separators, so the split yields exactly three
            // parts, which are stored in order as degrees, minutes and seconds.
            string[] arrlnglat = strlnglat.Split('|');

            lnglat.Insert(0, arrlnglat[0]);
            lnglat.Insert(1, arrlnglat[1]);
            lnglat.Insert(2, arrlnglat[2]);
            return lnglat;
        }

        private string ChangeValue(double degree)
        {
            // The sign is removed first so the integer casts below cut toward zero on a positive
            // value.
            string sign = string.Empty;
            if (degree < 0)
            {
                sign = "-";
                degree = -degree;
            }
            // The sign goes before the degrees, so -113.5125 gives "-113|30|45":
            // 0.5125*60 = 30.75 gives 30 minutes, and 0.75*60 = 45 gives 45 seconds. Each part is
            // cut to an integer, not rounded.
            double d = (double)((degree - (int)degree) * 60);
            double f = (double)((d - (int)d) * 60);
            return sign + ((int)degree).ToString() + "|" + ((int)d).ToString() + "|" + ((int)f).ToString();
        }

        /// <summary>
        /// 清除缓存
        /// 图片缓存，数据库图片（然后再清理数据库（删除上次图片、压缩数据库））
        /// </summary>
        public void ClearCurrentCache()
        {
            // The memory cache is cleared in full. The primary and secondary stores drop only the
            // current provider's entries, because they are filtered by its DbId.
            MapControl.Manager.MemoryCache.Clear();//内存缓存
            // Using DateTime.Now as the cutoff removes every tile this provider stored before the
            // call.
            MapControl.Manager.PrimaryCache.DeleteOlderThan(DateTime.Now, MapControl.MapProvider.DbId);//SqLite数据库本地缓存
            // A secondary cache is optional, so it is cleaned only when one is set.
            if (MapControl.Manager.SecondaryCache != null)
                MapControl.Manager.SecondaryCache.DeleteOlderThan(DateTime.Now, MapControl.MapProvider.DbId);//SqLite数据库缓存
        }

        /// <summary>
        /// 清除图层中的绘制的图形
        /// </summary>
        private void ClearGraphicLayer(GraphicType gpType = GraphicType.Null)
        {
            // Rectangle and Polygon clear the same collections. Route and Maker clear only their
            // own kind. Null and any other value clear every graphic in both layers.
            switch (gpType)
            {
                case GraphicType.Rectangle:
                    graphicLayer.Polygons.Clear();
                    blockLayer.Polygons.Clear();
                    MapControl.ClearPolygons();
                    break;
                case GraphicType.Polygon:
                    graphicLayer.Polygons.Clear();
                    blockLayer.Polygons.Clear();
                    MapControl.ClearPolygons();
                    break;
                case GraphicType.Route:
                    graphicLayer.Routes.Clear();
                    MapControl.ClearRoutes();
                    break;
                case GraphicType.Maker:
                    graphicLayer.Markers.Clear();
                    MapControl.ClearMakers();
                    break;
                case GraphicType.Null:
                default:
                    graphicLayer.Clear();
                    blockLayer.Clear();
                    MapControl.ClearAllGraphics();
                    break;
            }

            // Editing and drag state is reset for every graphic type, so a later drag or edit does
            // not refer to a shape that was just removed.
            currentSheetLineTiles = null;
            currentDragableRoute = null;
            currentDragableNode = null;
            draggedMarker = null;
            startEdit = false;
        }
        private void ClearMarkersLayer()
        {
            // Nothing happens without custom layers. The user is asked only when those layers hold
            // at least one marker in total.
            if (customLayers == null || customLayers.Count <= 0) return;
            var num = customLayers.Sum(layer => layer.Value.Markers.Count);
            if (num > 0 && PromptUtil.Warn("检测到有地标图层，是否全部清除？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                foreach (KeyValuePair<String, GalbeRoOverlay> layer in customLayers) // 逐个获取overlay中的地标
                {
                    // Markers are cleared layer by layer before ClearAllLayersExceptDefault runs.
                    // Refresh then repaints the map without them.
                    layer.Value.Markers.Clear();
                }
                ClearAllLayersExceptDefault();
                MapControl.Refresh();
            }
        }
        /// <summary>
        /// 移动地图时清除掉正常绘制的路线的端点
        /// </summary>
        private void ClearRouteNodes(MapRoute route)
        {
            // For each route point, a marker is built only to match on position and on its index
            // as Tag. The pen and fill set here play no part in the match.
            for (Int32 i = 0; i < route.Points.Count; i++)
            {
                GalbeRoMarkerEllipse marker = new GalbeRoMarkerEllipse(route.Points[i]);
                marker.Pen = new Pen(Color.Blue);
                marker.Pen.Width = 2.0f;
                marker.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                marker.Fill = new SolidBrush(Color.FromArgb(255, Color.AliceBlue));
                marker.Tag = i;
                // At most one ellipse marker is removed per point: the first one in graphicLayer
                // at the same position with the same index Tag.
                GalbeRoMarkerEllipse existing = graphicLayer.Markers.OfType<GalbeRoMarkerEllipse>().FirstOrDefault(m => m.Position == marker.Position && Equals(m.Tag, marker.Tag));
                if (existing != null)
                    graphicLayer.Markers.Remove(existing);
            }
        }
        /// <summary>
        /// 两种转换方式只能有一个被选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rectifyCheckBoxX_CheckedChanged(object sender, EventArgs e)
        {
            // Checking this box unchecks the other one. Unchecking does nothing, so both boxes can
            // end up unchecked.
            if (GCJ02ToWGS84CheckBoxX.Checked == true)
            {
                GCJ02ToWGS84CheckBoxX.Checked = true;
                WGS84ToGCJ02CheckBoxX.Checked = false;
            }
        }

        /// <summary>
        /// 两种转换方式只能有一个被选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notRectifyCheckBoxX_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the GCJ-02 box: checking this box unchecks the GCJ-02 box, and
            // unchecking has no effect.
            if (WGS84ToGCJ02CheckBoxX.Checked == true)
            {
                WGS84ToGCJ02CheckBoxX.Checked = true;
                GCJ02ToWGS84CheckBoxX.Checked = false;
            }
        }

        /// <summary>
        /// 纠偏操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rectifyButtonX_Click(object sender, EventArgs e)
        {
            try
            {
                rectifyResultTextBoxX.Text = string.Empty;
                // Only a checked GCJ-02 box picks the GCJ-02 to WGS-84 branch. If neither box is
                // checked, the else branch converts WGS-84 to GCJ-02.
                if (GCJ02ToWGS84CheckBoxX.Checked)//GCJ02转WGS84
                {
                    // Both boxes are parsed with the invariant culture, so the decimal separator
                    // must be '.'. PointLatLng takes latitude first.
                    double lng = Double.Parse(lngText.Text, CultureInfo.InvariantCulture);
                    double lat = Double.Parse(latText.Text, CultureInfo.InvariantCulture);
                    List<PointLatLng> entryList = new List<PointLatLng>();
                    entryList.Add(new PointLatLng(lat, lng));

                    var result = rectifyTool.GCJ02ListToWGS84(entryList, 0d, 0d);
                    if (result != null)
                    {
                        // The result is written as "lng,lat", the form that
                        // rectifyRestultGotoButtonX_Click splits on the comma.
                        rectifyResultTextBoxX.Text = result[0].Lng + "," + result[0].Lat;
                    }
                }
                else//WGS84转GCJ02：原点转偏移坐标
                {
                    double lng = Double.Parse(lngText.Text, CultureInfo.InvariantCulture);
                    double lat = Double.Parse(latText.Text, CultureInfo.InvariantCulture);
                    List<PointLatLng> entryList = new List<PointLatLng>();
                    entryList.Add(new PointLatLng(lat, lng));

                    var result = rectifyTool.WGS84ListToGCJ02(entryList);
                    if (result != null)
                    {
                        rectifyResultTextBoxX.Text = result[0].Lng + "," + result[0].Lat;
                    }
                }
            }
            catch (Exception ex)
            {
                PromptUtilX.WarnX(this, ex.Message);
            }
        }

        /// <summary>
        /// 坐标纠偏前坐标定位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rectifyGotoButtonX_Click(object sender, EventArgs e)
        {
            try
            {
                double lng = Double.Parse(lngText.Text, CultureInfo.InvariantCulture);
                double lat = Double.Parse(latText.Text, CultureInfo.InvariantCulture);

                // The map centers on the input coordinate and adds a small red marker whose
                // tooltip is always shown. Each click adds another marker to graphicLayer.
                MapControl.Position = new PointLatLng(lat, lng);
                GalbeRoMarkerGoogle markerRed = new GalbeRoMarkerGoogle(MapControl.Position, GalbeRoMarkerGoogleType.red_small);
                markerRed.IsHitTestVisible = true;
                markerRed.ToolTipText = "转换前";
                markerRed.ToolTipMode = MarkerTooltipMode.Always;
                graphicLayer.Markers.Add(markerRed);
            }
            catch (Exception ex)
            {
                PromptUtilX.WarnX(this, ex.Message);
            }
        }

        /// <summary>
        /// 坐标纠偏后坐标定位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rectifyRestultGotoButtonX_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty result box does nothing. Otherwise the text is split on the comma into
                // longitude and latitude, and the map centers there with a small blue marker.
                if (!string.IsNullOrEmpty(rectifyResultTextBoxX.Text))
                {
                    string[] lnglat = rectifyResultTextBoxX.Text.Split(',');
                    double lng = Double.Parse(lnglat[0], CultureInfo.InvariantCulture);
                    double lat = Double.Parse(lnglat[1], CultureInfo.InvariantCulture);

                    MapControl.Position = new PointLatLng(lat, lng);
                    GalbeRoMarkerGoogle marker = new GalbeRoMarkerGoogle(MapControl.Position, GalbeRoMarkerGoogleType.blue_small);
                    marker.IsHitTestVisible = true;
                    marker.ToolTipText = "转换后";
                    marker.ToolTipMode = MarkerTooltipMode.Always;
                    graphicLayer.Markers.Add(marker);
                }
            }
            catch (Exception ex)
            {
                PromptUtilX.WarnX(this, ex.Message);
            }
        }

        /// <summary>
        /// 坐标纠偏说明
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rectifyAboutButtonX_Click(object sender, EventArgs e)
        {
            PromptUtil.Prompt("国内大部分在线地图因相关政策法规均存在偏移问题，" +
                "现有如下3种标准：\r\nWGS84：无偏移，国际标准（谷歌、天地图、必应等标注【无偏移】的地图或GPS使用）" +
                "\r\nGCJ-02：有偏移，中国标准（谷歌、腾讯、高德、ArcGIS、OpenStreetMap等地图使用）\r\nBD-09：" +
                "有偏移，百度标准（百度地图使用）\r\n", "提示");
        }

        /// <summary>
        /// 坐标纠偏界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cordsRectifyButtonX_Click(object sender, EventArgs e)
        {
            // The request is raised only when something is subscribed to the event; otherwise the
            // click does nothing.
            if (OpenFunctionInMainformEvent != null)
            {
                OpenFunctionInMainformEvent(FunctionForm.CordsRectify);
            }
        }
        private void closeLayerPanelButtonX_Click(object sender, EventArgs e)
        {
            // The splitter is collapsed before it is hidden. readFileForm_ReadComplete shows it
            // and expands it again.
            if (expandableSplitter1.Expanded)
            {
                expandableSplitter1.Expanded = false;
            }
            expandableSplitter1.Visible = false;//收缩分割栏
        }

        /// <summary>
        /// 14.从文件导入地标图层（从文件导入图层读取地标文件数据:先给入地标文件读取到静态类中）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openReadFileFormButtonX_Click(object sender, EventArgs e)
        {
            ReadFileForm readFileForm = new ReadFileForm();
            // The handler is attached before the modal ShowDialog call, so a completed read runs
            // readFileForm_ReadComplete with the form as sender.
            readFileForm.ReadComplete += new ReadFileForm.ReadCompleteHandler(readFileForm_ReadComplete);
            readFileForm.ShowDialog();
        }
        /// <summary>
        /// 从读取的文件中绘制地标图层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void readFileForm_ReadComplete(Object sender, EventArgs e)
        {
            try
            {
                ReadFileForm readFileForm = sender as ReadFileForm;
                if (readFileForm == null)
                {
                    return;
                }
                // A missing or empty point list only shows the "no placemarks" prompt and creates
                // no layer.
                if (readFileForm.FileEntity.Points != null && readFileForm.FileEntity.Points.Count > 0)
                {
                    PromptUtilX.PromptX(this, string.Format("共读取到地标：{0}个", readFileForm.FileEntity.Points.Count), 5);

                    expandableSplitter1.Visible = true;
                    if (expandableSplitter1.Expanded == false)
                    {
                        expandableSplitter1.Expanded = true;//如果收缩则展开
                    }
                    //添加图层
                    GalbeRoOverlay mapOverlay = new GalbeRoOverlay("IMPORT_LAYER_" + Guid.NewGuid());
                    // If DrawPoints reports failure, the handler stops before naming the layer,
                    // moving the map or adding a tree entry.
                    if (!DrawPoints(mapOverlay, readFileForm.FileEntity))
                    {
                        return;
                    }
                    var name = readFileForm.FileEntity.FileName;//默认以文件名为名称
                    mapOverlay.Name = name;
                    // The map centers on the first imported point, and CurrentCenter is set to
                    // match. The layer tree entry records the file name, overlay id, point count
                    // and marker style.
                    MapControl.Position = readFileForm.FileEntity.Points[0].Point;
                    CurrentCenter = MapControl.Position;
                    AddLayerToTree(name, mapOverlay.Id, readFileForm.FileEntity.Points.Count, readFileForm.FileEntity.MarkerStyle.ToString());
                }
                else
                {
                    PromptUtilX.PromptX(this, "未读取到地标！", 5);
                }
            }
            catch (Exception ex)
            {
                // Any error while drawing is logged and shown with a prefix, instead of escaping
                // the event handler.
                String msg = "绘制图层错误：" + ex.Message;
                LogUtil.Error(msg, ex);
                PromptUtilX.ErrorX(this, msg);
            }
        }
    }
}
