/*
 * Handles the map tab's side panels: typed coordinates, address search, administrative-division
 * selection with boundary drawing, the download dialog, shape-editing helpers and KML placemark
 * loading. Typed coordinates go through GetPositionByCustom, which falls back to the map centre,
 * and feed both the go-to button and reverse address lookup. Keyword searches fill the shared
 * results list, and the result list box relies on its items staying index-aligned with it. The
 * three cascading division combo boxes are read deepest visible level first to pick a boundary,
 * which is drawn as a polygon on graphicLayer. Boundaries or rectangles become a bounding box that
 * StartDownloadTaskForm turns into download parameters together with the custom-layer markers
 * inside it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System.Globalization;
using GalbeRo.CommonTypes.AdministrativeDivision;
using GalbeRo.MapProviders;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;
using GalbeRo.CommonTypes;
using GalbeRo.Util;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.DB;
namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// 地图Tab
    /// </summary>
    public partial class MapTabControl : UserControl
    {
        #region 公共
        /// <summary>
        /// 当前地图中心经纬度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void currentLatLonButton_Click(object sender, EventArgs e)
        {
            // Copies the map's current centre into the coordinate text boxes, passing longitude
            // first as SetCurrentLatlng expects.
            this.SetCurrentLatlng(MapControl.Position.Lng, MapControl.Position.Lat);
        }
        /// <summary>
        /// 定位经纬度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gotoButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Parse errors from GetPositionByCustom, such as non-numeric text, surface here as
                // an error prompt, and the map position is left unchanged.
                MapControl.Position = GetPositionByCustom();
            }
            catch (Exception ex)
            {
                PromptUtilX.ErrorX(this, ex.Message);
            }
        }
        /// <summary>
        /// 获取自定义经纬度
        /// </summary>
        /// <returns></returns>
        private PointLatLng GetPositionByCustom()
        {
            // Both boxes must hold text. If either is empty, the current map centre is returned,
            // so callers always get a usable point.
            if (!string.IsNullOrEmpty(this.latCurrentText.Text) && !string.IsNullOrEmpty(this.lngCurrentText.Text))
            {
                // Only the longitude text is checked for the degree, minute and second marks. When
                // all three are present, both texts go to TransDMSToLatLng.
                if (this.lngCurrentText.Text.Contains("°") && this.lngCurrentText.Text.Contains("'") && this.lngCurrentText.Text.Contains("\""))
                {
                    return new PointLatLng(TransDMSToLatLng(this.latCurrentText.Text), TransDMSToLatLng(this.lngCurrentText.Text));
                }
                else
                {
                    // Invariant culture means a '.' decimal separator is expected whatever the
                    // system locale. For example, "116.40" parses to 116.4 even on a comma-decimal
                    // system.
                    double lng = double.Parse(this.lngCurrentText.Text, CultureInfo.InvariantCulture);//经度
                    double lat = double.Parse(this.latCurrentText.Text, CultureInfo.InvariantCulture);//纬度
                    return new PointLatLng(lat, lng);
                }
            }
            else
            {
                return MapControl.Position;
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// Reverse lookup: asks the SoSo provider for placemarks at the typed or current position
        /// and lists their addresses, one per line.
        /// </summary>
        private void queryAddressButtonX_Click(object sender, EventArgs e)
        {
            try
            {
                List<Placemark> pks = null;
                var pt = GetPositionByCustom();
                // The point is rebuilt from the same latitude and longitude before the call. A
                // null or empty result list is treated as a failed query.
                GalbeRoProviders.SoSoMap.GetPlacemarks(new PointLatLng(pt.Lat, pt.Lng), out pks);
                if (pks != null && pks.Count > 0)
                {
                    this.addressTextBoxX.Visible = true;
                    this.addressTextBoxX.Text = "";
                    foreach (Placemark placemark in pks)
                    {
                        this.addressTextBoxX.Text += placemark.Address + "\r\n";
                    }
                    // Grows the panel so that the now-visible address box fits.
                    this.InitSuperTabItem1Style(true);
                }
                else
                {
                    PromptUtilX.PromptX(this, "查询失败");
                }

            }
            catch (Exception ex)
            {
                PromptUtilX.ErrorX(this, "查询时出现异常：" + ex.Message);
            }
        }
        /// <summary>
        /// Keyword search through the SoSo provider. It fills the shared results field that
        /// queryResultList_SelectedIndexChanged indexes into, so list item i always describes
        /// results[i].
        /// </summary>
        private void queryBySouSouButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(queryText.Text))
                {
                    PromptUtilX.WarnX(this, "地址不能为空！");
                    return;
                }
                this.results = new List<Placemark>();
                queryResultList.Items.Clear();
                // The out parameter replaces whatever results held. A null list is handled by the
                // check below.
                SoSoMapProvider.Instance.GetPlacemarksByKeywords(queryText.Text, out results);
                if (results != null && results.Count > 0)
                {
                    // Jumps to the first hit and fits its bounding box before adding a marker for
                    // every hit.
                    MapControl.Position = this.results[0].Point;
                    MapControl.SetZoomToFitRect(this.results[0].LatLonBox);
                    queryResultList.Items.Clear();
                    foreach (Placemark placemark in results)
                    {
                        queryResultList.Items.Add(placemark.Address);
                        MapControl.AddMarker(placemark.Point, placemark.Address);

                    }
                    queryResultList.Visible = true;
                    this.InitSuperTabItem2Style(true);
                }
                else
                {
                    PromptUtilX.WarnX(this, "未找到此地址！");
                }
            }
            catch (Exception ex)
            {
                PromptUtilX.ErrorX(this, "查询时出现异常：" + ex.Message);
            }

        }

        /// <summary>
        /// Same flow as the SoSo search, using the Google provider, and it also refills the shared
        /// results field.
        /// </summary>
        private void queryByGoogleButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(queryText.Text))
                {
                    PromptUtilX.WarnX(this, "地址不能为空！");
                    return;
                }
                this.results = new List<Placemark>();
                queryResultList.Items.Clear();
                GoogleMapProvider.Instance.GetPlacemarksByKeywords(queryText.Text, out results);
                if (results != null && results.Count > 0)
                {
                    MapControl.Position = this.results[0].Point;
                    MapControl.SetZoomToFitRect(this.results[0].LatLonBox);
                    queryResultList.Items.Clear();
                    foreach (Placemark placemark in results)
                    {
                        queryResultList.Items.Add(placemark.Address);
                        MapControl.AddMarker(placemark.Point, placemark.Address);
                    }
                    queryResultList.Visible = true;
                    this.InitSuperTabItem2Style(true);
                }
                else
                {
                    PromptUtilX.WarnX(this, "未找到此地址！");
                }
            }
            catch (Exception ex)
            {
                PromptUtilX.ErrorX(this, "查询时出现异常：" + ex.Message);
            }

        }


        /// <summary>
        /// Maps the selected list index back to the results list, so it depends on the list having
        /// been filled from the current results in the same order. With no selection, it returns
        /// early.
        /// </summary>
        private void queryResultList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (queryResultList.SelectedItem == null)
            {
                return;
            }
            var placemark = results[queryResultList.SelectedIndex];
            MapControl.Position = new PointLatLng(placemark.Point.Lat, placemark.Point.Lng);
            // Fitting the placemark's LatLonBox sets the zoom after the position has been set.
            MapControl.SetZoomToFitRect(placemark.LatLonBox);//定位红区            
        }
        private void superTabItem1_Click(object sender, EventArgs e)
        {
             InitSuperTabItem1Style(this.addressTextBoxX.Visible);
        }
        /// <summary>
        /// Sets the expandable panel height from the visible controls plus fixed padding. For
        /// example, with 21-pixel text boxes and a 100-pixel address box: 21 + 21 + 100 + 90 = 232
        /// when results are shown, or 132 without them.
        /// </summary>
        private void InitSuperTabItem1Style(bool isDispQueryResult) {
            if (isDispQueryResult)
            {
                this.expandablePanel2.Height = this.lngCurrentText.Height + this.latCurrentText.Height + this.addressTextBoxX.Height + 90;
            }
            else
            {
                this.expandablePanel2.Height = this.lngCurrentText.Height + this.latCurrentText.Height + 90;
            }
        }

        private void superTabItem2_Click(object sender, EventArgs e)
        {
            InitSuperTabItem2Style(this.queryResultList.Visible);
        }
        /// <summary>
        /// Same sizing rule for the search tab with 60 pixels of padding. For example, a 21-pixel
        /// query box and a 150-pixel result list give 231, or 81 when the list is hidden.
        /// </summary>
        private void InitSuperTabItem2Style(bool isDispQueryResult)
        {
            if (isDispQueryResult)
            {
                this.expandablePanel2.Height = this.queryText.Height + this.queryResultList.Height + 60;
            }
            else
            {
                this.expandablePanel2.Height = this.queryText.Height + 60;
            }
        }
        #endregion

        #region 下载
        private void superTabItem3_Click(object sender, EventArgs e)
        {
            InitSuperTabItem3Style();
        }
        private void InitSuperTabItem3Style()
        {
            // Download tab height is the button, region panel and sheet-line checkbox heights plus
            // 70.
            this.expandablePanel2.Height = this.rectDownloadButtonX.Height + this.regionDownloadPanel.Height + this.useSheetLineDownloadCheckBoxX.Height + 70;
        }
        private void superTabItem4_Click(object sender, EventArgs e)
        {
            // Rectify tab height is the sum of its five controls plus 70.
            this.expandablePanel2.Height = this.GCJ02ToWGS84CheckBoxX.Height + this.lngText.Height + this.latText.Height + this.rectifyButtonX.Height + this.rectifyResultTextBoxX.Height + 70;
        }
        private void currentLatlngButtonX_Click(object sender, EventArgs e)
        {
            // Writes with invariant culture, so the boxes get '.' as the decimal separator
            // regardless of locale.
            this.lngText.Text = _currentCenter.Lng.ToString(CultureInfo.InvariantCulture);
            this.latText.Text = _currentCenter.Lat.ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Fills the top level of both division combo box sets with the same data and hides their
        /// lower levels.
        /// </summary>
        private void FillProvices()
        {
            #region 红区
            //设置初始位置
            this.CBX_AdministrativeDivision0.Visible = true;
            this.CBX_AdministrativeDivision1.Visible = false;
            this.CBX_AdministrativeDivision2.Visible = false;      
                  
            // Top-level items are a blank Province first, then municipalities as City objects,
            // then provinces. The selection handler therefore branches on the item type.
            List<Province> provinces = BaiduDBHelper.GetProvinces();
            List<City> cities = BaiduDBHelper.GetMunicipalities();
            // The blank entry sets no Id. The selection handler uses a null Id to mean "nothing
            // chosen".
            this.CBX_AdministrativeDivision0.Items.Add(new Province { Name = "" });
            foreach (var city in cities)
            {
                this.CBX_AdministrativeDivision0.Items.Add(city);
            }

            foreach (Province cntainer in provinces)
            {
                this.CBX_AdministrativeDivision0.Items.Add(cntainer);
            }

            

            this.CBX_AdministrativeDivision0.DisplayMember = "Name";
            // Index 0 selects the blank entry.
            this.CBX_AdministrativeDivision0.SelectedIndex = 0;
            #endregion

            #region 下红区
            //设置初始位置            
            this.administrativeDivisionComboBox0.Visible = true;
            this.administrativeDivisionComboBox1.Visible = false;
            this.administrativeDivisionComboBox2.Visible = false;

            this.administrativeDivisionComboBox0.Items.Add(new Province { Name = ""});
            foreach (var city in cities)
            {
                this.administrativeDivisionComboBox0.Items.Add(city);
            }
            foreach (Province cntainer in provinces)
            {
                this.administrativeDivisionComboBox0.Items.Add(cntainer);
            }
            this.administrativeDivisionComboBox0.DisplayMember = "Name";
            // The second set starts on its blank entry too.
            this.administrativeDivisionComboBox0.SelectedIndex = 0;


            #endregion
        }


        /// <summary>
        /// Refills a lower-level combo box with a province's cities. Clearing first keeps repeated
        /// selections from piling up items.
        /// </summary>
        private void FillCities(System.Windows.Forms.ComboBox contianer, Province province)
        {
            List<City> cities = BaiduDBHelper.GetCities(province);
            contianer.Items.Clear();
            // The blank City at index 0 carries no Id. It lets the user step back to the parent
            // level's boundary.
            contianer.Items.Add(new City { Name = ""});
            foreach (var city in cities)
            {
                contianer.Items.Add(city);
            }
            contianer.DisplayMember = "Name";
        }

        /// <summary>
        /// Refills a combo box with a city's zones behind a blank Zone that has no Id, following
        /// the same pattern as FillCities.
        /// </summary>
        private void FillZones(System.Windows.Forms.ComboBox contianer, City city)
        {
            List<Zone> zones = BaiduDBHelper.GetZones(city);
            contianer.Items.Clear();
            contianer.Items.Add(new Zone { Name = "" });
            foreach (var zone in zones)
            {
                contianer.Items.Add(zone);
            }

            contianer.DisplayMember = "Name";
        }

        /// <summary>
        /// 市局行政边界和做矫正
        /// </summary>
        /// <param name="isRectify"></param>
        private void CenterToAdministrativeDivisionBoundaries(bool isRectify,bool isCenterTo)
        {            
            // The graphic layer is cleared before the lookup, so a selection with no boundary
            // still removes the previous polygon.
            ClearGraphicLayer(GraphicType.Null);
            MapRoute boundaries = this.GetAdministrativeDivisionBoundaries(isRectify);
            if (boundaries == null)
            {
                return;
            }
            // Adds the layer to the map's overlays only once, so repeated calls never add it
            // twice.
            if (!MapControl.Overlays.Contains(graphicLayer))
            {
                MapControl.Overlays.Add(graphicLayer);
            }
            graphicLayer.Clear();
            MapControl.Refresh();
            // The polygon takes its name from the boundary, which
            // GetAdministrativeDivisionBoundaries set to the selected division's display name.
            var polygon = new GalbeRoPolygon(boundaries.Points, boundaries.Name);
            polygon.Stroke = DefaultPolygonStroke;
            polygon.Fill = DefaultPolygonFill;
            polygon.Title = "双击下载（右击更多操作）";
            polygon.IsHitTestVisible = true;
            polygon.EnableRightClick = true;

            // The area tooltip is anchored on an ellipse marker at the polygon's To point.
            PointLatLng toPoint = polygon.To.Value;
            var markEllipse = new GalbeRoMarkerEllipse(toPoint);
            // The area is formatted to six decimals. For example, 1234.5 shows as
            // "总面积：1234.500000平方千米".
            markEllipse.ToolTipText = string.Format("总面积：{0}平方千米",polygon.Area.ToString("0.000000"));
            markEllipse.ToolTipMode = MarkerTooltipMode.OnMouseOver;
            polygon.ToolTipMarker = markEllipse;
            polygon.ToolTipPosition = MapRouteToolTipPosition.Middle;

            this.graphicLayer.Polygons.Add(polygon);
            // When isCenterTo is false, the polygon is redrawn without moving or zooming the map,
            // as the rectify switch handler requests.
            if (isCenterTo)
            {
                MapControl.ZoomAndCenterRoute(polygon);
                MapControl.Refresh();
            }
        }
        /// <summary>
        /// 获取边界数据
        /// </summary>
        /// <param name="isRectify"></param>
        /// <returns></returns>
        private MapRoute GetAdministrativeDivisionBoundaries(bool isRectify)
        {
            // Searches from the deepest visible level upward and stops at the first level that
            // yields boundaries.
            MapRoute boundaries = null;
            #region 红区
            // At level 2, only a zone with an Id counts, so the blank entry falls through to level
            // 1.
            if (this.CBX_AdministrativeDivision2.Visible && boundaries == null)
            {
                var cachezone = this.CBX_AdministrativeDivision2.SelectedItem as Zone;
                if (cachezone != null && cachezone.Id != null)
                {
                    boundaries = cachezone.Boundaries;
                }
            }

            // Level 1 can hold Zones (under a municipality) or Cities (under a province), so both
            // types are tried.
            if (this.CBX_AdministrativeDivision1.Visible && boundaries == null)
            {
                Zone cachezone = this.CBX_AdministrativeDivision1.SelectedItem as Zone;
                if (cachezone != null && cachezone.Id != null)
                {
                    boundaries = cachezone.Boundaries;
                }
                else
                {
                    City cachecity = this.CBX_AdministrativeDivision1.SelectedItem as City;
                    if (cachecity != null && cachecity.Id != null)
                    {
                        boundaries = cachecity.Boundaries;
                    }
                }
            }


            // Level 0 is read even when nothing deeper matched. The first item is a Province and
            // municipalities are City objects, so both casts are tested.
            if (boundaries == null)
            {
                // For example, with a province and a real city chosen and level 2 on its blank
                // zone, the level 2 Id check fails and the city's boundaries are used.
                if (this.CBX_AdministrativeDivision0.SelectedItem is Province)
                {
                    Province cacheprovince = CBX_AdministrativeDivision0.SelectedItem as Province;
                    boundaries = cacheprovince.Boundaries;
                }
                if (this.CBX_AdministrativeDivision0.SelectedItem is City)
                {
                    City cachecity = CBX_AdministrativeDivision0.SelectedItem as City;
                    boundaries = cachecity.Boundaries;
                }
            }
            #endregion

            if (boundaries == null)
            {
                return null;
            }
            // Renames the returned route to the deepest non-blank name, which becomes the drawn
            // polygon's name.
            boundaries.Name = GetSelectedAdministrativeDivisionName();   
            return boundaries;
        }
        /// <summary>
        /// 获取行政区名字
        /// </summary>
        /// <returns></returns>
        private string GetSelectedAdministrativeDivisionName()
        {
            // Uses the same deepest-first order as GetAdministrativeDivisionBoundaries, but judges
            // blank entries by an empty Name rather than a null Id.
            if (this.CBX_AdministrativeDivision2.Visible)
            {
                var cachezone = this.CBX_AdministrativeDivision2.SelectedItem as Zone;
                if (cachezone != null && !cachezone.Name.Equals(""))
                {
                    return cachezone.Name;
                }
            }
            if (this.CBX_AdministrativeDivision1.Visible)
            {
                Zone cachezone = this.CBX_AdministrativeDivision1.SelectedItem as Zone;
                if (cachezone != null && !cachezone.Name.Equals(""))
                {
                    return cachezone.Name;
                }
                else
                {
                    City cachecity = this.CBX_AdministrativeDivision1.SelectedItem as City;
                    if (cachecity != null && !cachecity.Name.Equals(""))
                    {
                        return cachecity.Name;
                    }
                }
            }
            if (this.CBX_AdministrativeDivision0.Visible)
            {
                Province cacheprovince = CBX_AdministrativeDivision0.SelectedItem as Province;
                if (cacheprovince != null && !cacheprovince.Name.Equals(""))
                {
                    return cacheprovince.Name;
                }
                City cachecity = CBX_AdministrativeDivision0.SelectedItem as City;
                if (cachecity != null && !cachecity.Name.Equals(""))
                {
                    return cachecity.Name;
                }
            }
            // Returned when every visible level sits on its blank entry.
            return "";
        }
        /// <summary>
        /// Drives the cascade. A level 0 choice fills level 1, a level 1 city fills level 2, and
        /// every path except a blank level 0 choice ends by redrawing and centring on the boundary.
        /// </summary>
        private void CBX_AdministrativeDivision_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == null) return;
            System.Windows.Forms.ComboBox comboBox = sender as System.Windows.Forms.ComboBox;
            if (comboBox == null) return;
            var selectItem = comboBox.SelectedItem;
            if (selectItem == null)
            {
                return;
            }
            if (sender == this.CBX_AdministrativeDivision0)
            {
                if (selectItem is Province)
                {
                    var pro = selectItem as Province;
                    // The blank province hides level 1 and returns before redrawing, so the
                    // previous polygon stays on the map.
                    if (pro.Id == null)
                    {
                        this.CBX_AdministrativeDivision1.Visible = false;
                        return;
                    }
                    else
                    {
                        this.FillCities(this.CBX_AdministrativeDivision1, pro);
                    }


                }
                // A municipality at level 0 skips the city level and fills level 1 directly with
                // its zones.
                if (selectItem is City)
                {
                    var pro = selectItem as City;
                    this.FillZones(this.CBX_AdministrativeDivision1, pro);
                }

                // Level 2 is hidden and level 1 is reset to its blank entry, so
                // GetAdministrativeDivisionBoundaries resolves the level 0 item.
                this.CBX_AdministrativeDivision1.Visible = true;
                this.CBX_AdministrativeDivision2.Visible = false;
                this.CBX_AdministrativeDivision1.SelectedIndex = 0;
            }
            if (sender == this.CBX_AdministrativeDivision1)
            {
                #region city
                if (selectItem is City)
                {
                    var city = selectItem as City;
                    // A blank city hides level 2 and redraws, so the parent province boundary is
                    // shown.
                    if (city.Id == null)
                    {
                        this.CBX_AdministrativeDivision2.Visible = false;
                        CenterToAdministrativeDivisionBoundaries(false, true);
                        return;
                    }
                    else
                    {
                        // A real city reveals level 2 on its blank entry, so the city's own
                        // boundary is the one drawn.
                        this.FillZones(this.CBX_AdministrativeDivision2, city);
                        this.CBX_AdministrativeDivision2.Visible = true;
                        this.CBX_AdministrativeDivision2.SelectedIndex = 0;
                    }
                }
                #endregion

                #region 区县
                // A zone at level 1 means a municipality branch with no third level, so level 2
                // stays hidden.
                if (selectItem is Zone)
                {
                    this.CBX_AdministrativeDivision2.Visible = false;

                }
                #endregion
            }
            // Also reached for level 2 changes, which need no cascade work and only redraw.
            CenterToAdministrativeDivisionBoundaries(false, true);
        }
        /// <summary>
        /// 通过红区进行下载
        /// </summary>
        /// <param name="boundaries"></param>
        /// <param name="taskName"></param>
        private void DownloadByBoundaries(MapRoute boundaries, string taskName)
        {
            // A null boundary does nothing and no dialog opens.
            if (boundaries == null)
            {
                return;
            }
            // Downloads the boundary's bounding rectangle and passes the route along, so the form
            // also gets the exact outline points.
            var bounds = RectLatLng.FromMapRoute(boundaries);
            this.StartDownloadTaskForm(bounds, taskName, boundaries);
        }
        /// <summary>
        /// 按行政区划矫正
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rectifySwitchButton_ValueChanged(object sender, EventArgs e)
        {
            // Redraws the current selection without recentring the map.
            CenterToAdministrativeDivisionBoundaries(false, false);//矫正也要求保证第一次定位不矫正
        }
        /// <summary>
        /// 开始下载
        /// </summary>
        private void StartDownloadTaskForm(RectLatLng bounds,string taskName="", MapRoute boundaries = null)
        {
            // X is longitude and Y is latitude: Left and Right give the longitude range, and
            // Bottom and Top give the latitude range.
            var downloadParam = new Business.Download.NewDownloadTaskParam()
            {
                MinX = bounds.Left,
                MaxX = bounds.Right,
                MinY = bounds.Bottom,
                MaxY = bounds.Top,
                CurrentLevel = MapControl.Zoom,
            };
            //导出标记点 
            var dlMarkers = new List<Business.Download.Marker>() ;
            // customLayers is enumerated as key/value pairs, and only the values' markers are
            // examined.
            if (this.customLayers != null && this.customLayers.Count > 0)
            {
                foreach (var customLayer in this.customLayers)
                {
                    if (customLayer.Value.Markers != null && customLayer.Value.Markers.Count > 0)
                    {
                        foreach (var marker in customLayer.Value.Markers)
                        {
                            // Bounds are inclusive on every edge. For example, with Left 116,
                            // Right 117, Bottom 39 and Top 40, a marker at longitude 116.0 and
                            // latitude 39.5 is exported.
                            if (marker.Position.Lng >= bounds.Left && marker.Position.Lng <= bounds.Right  && marker.Position.Lat >= bounds.Bottom &&  marker.Position.Lat <= bounds.Top)
                            {
                                // Markers that are not GalbeRoMarkerGoogle export an empty Style.
                                var azm = marker as GalbeRoMarkerGoogle;
                                dlMarkers.Add(new Business.Download.Marker
                                {
                                    Point = marker.Position,
                                    Text = marker.ToolTipText,
                                    Style = azm != null ? azm.Style.ToString() : ""
                                });
                            }
                            
                        }
                    }
                }
            }
            // A null task name becomes "". The outline points are passed only when a boundary
            // route was given.
            Forms.NewDownloadTaskForm downloadForm = new Forms.NewDownloadTaskForm()
            {
                tbxTaskName = { Text = taskName??"" },
                MapControl = MapControl,
                Param = downloadParam,
                Bounaries = boundaries != null ? boundaries.Points : null,
                Markers = dlMarkers
            };

            // Sheet-line tiles go to the form only when the checkbox is ticked and at least one
            // tile exists.
            if (this.useSheetLineDownloadCheckBoxX.Checked && currentSheetLineTiles != null && currentSheetLineTiles.Count > 0)
            {
                downloadForm.SheetLineTiles = currentSheetLineTiles;
            }
            
            // Modal: this method does not return until the download form closes.
            downloadForm.ShowDialog();
        }
        /// <summary>
        /// 保存矩形属性要素进行下载
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="name"></param>
        private void DownloadByRectangle(GalbeRoRectangle rectangle, string name)
        {
            // Takes the rectangle's bounding box, with no outline points, and normalises a null
            // name to "".
            var bounds = RectLatLng.FromMapRoute(rectangle);
            this.StartDownloadTaskForm(bounds, string.IsNullOrEmpty(name) ? "" : name);
        }
        /// <summary>
        /// 矩形拉伸后对应更新矩形点位置
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="index"></param>
        private void UpdateRectanglePointsByIndex(GalbeRoRectangle rectangle, int index)
        {
            // Rebuilds the rectangle from the dragged corner and its diagonal opposite, pairing 0
            // with 2 and 1 with 3. For example, dragging corner 1 to P creates a rectangle from P
            // and the untouched corner 3.
            var bounds = RectLatLng.FromMapRoute(rectangle);
            PointLatLng latLon = rectangle.Points[index];
            GalbeRoRectangle newRect = null;
            if (index == 0)
            {
                newRect = new GalbeRoRectangle(latLon, rectangle.Points[2]);
            }
            if (index == 1)
            {
                newRect = new GalbeRoRectangle(latLon, rectangle.Points[3]);
            }
            if (index == 2)
            {
                newRect = new GalbeRoRectangle(latLon, rectangle.Points[0]);
            }
            if (index == 3)
            {
                newRect = new GalbeRoRectangle(latLon, rectangle.Points[1]);
            }
            // An index outside 0 to 3 leaves the corners unchanged, but the node markers below are
            // still repositioned.
            if (newRect != null)
            {
                for (int i = 0; i < newRect.Points.Count; i++)
                {
                    // Copies the new corners into the existing Points list in place, so the
                    // rectangle object already on the layer is the one that changes.
                    rectangle.Points[i] = newRect.Points[i];
                }
            }
            //设置标记点的位置
            foreach (GalbeRoMarker marke in graphicLayer.Markers)
            {
                // Drag nodes are found by their integer Tag, the vertex index set in
                // EnableRouteNodesDragable. Markers without an int Tag, or with a tag beyond the
                // point count, are left alone.
                if (marke is GalbeRoMarkerEllipse)
                {
                    var mk = marke as GalbeRoMarkerEllipse;
                    var tag = mk.Tag as int?;
                    if (tag != null && tag < rectangle.Points.Count)
                    {
                        mk.Position = rectangle.Points[(int)tag];
                        MapControl.UpdateMarkerLocalPosition(mk);
                    }

                }
            }
        }
        /// <summary>
        /// 更新路线本地坐标位置
        /// </summary>
        /// <param name="route"></param>
        private void UpdateRouteLocaltion(MapRoute route)
        {
            // Picks the matching local-position refresh by type. A route that is neither type is
            // not refreshed.
            if (route is GalbeRoPolygon)
            {
                MapControl.UpdatePolygonLocalPosition(route as GalbeRoPolygon);
            }
            if (route is GalbeRoRoute)
            {
                MapControl.UpdateRouteLocalPosition(route as GalbeRoRoute);
            }
        }
        /// <summary>
        /// 设置路线结点可拖拽
        /// </summary>
        /// <param name="route"></param>
        private void EnableRouteNodesDragable(MapRoute route)
        {
            // Remembers the route being edited and replaces the node list with one new node per
            // vertex.
            this.currentDragableRoute = route;
            this.currentDragableNodes = new List<GalbeRoMarkerEllipse>();
            for (int i = 0; i < route.Points.Count; i++)
            {
                GalbeRoMarkerEllipse node = new GalbeRoMarkerEllipse(route.Points[i]);
                node.Pen = new Pen(Color.Blue);
                node.Pen.Width = 2;
                node.Pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                node.Fill = new SolidBrush(Color.FromArgb(255, Color.AliceBlue));
                // Tag holds the vertex index, which UpdateRectanglePointsByIndex uses to move each
                // node back onto its point.
                node.Tag = i;
                this.currentDragableNodes.Add(node);
                // Each node is added to graphicLayer, so it is drawn and hit-tested with the other
                // graphics.
                this.graphicLayer.Markers.Add(node);
            }
        }
        /// <summary>
        /// 初始化kml标记
        /// </summary>
        /// <param name="placeMarks"></param>
        private void InitKMLPlaceMarks(List<KmlPlaceMark> placeMarks)
        {
            // Clearing the selection before the items resets the combo box, then one item is added
            // per placemark in list order, so item i corresponds to placeMarks[i].
            this.gpbx_SelectKMLPolygon.Visible = true;
            cbx_SelectKML.SelectedIndex = -1;
            cbx_SelectKML.Items.Clear();
            this.currentKmlPlaceMark = placeMarks;
            GalbeRo.CommonTypes.Polygon allPolygon = new GalbeRo.CommonTypes.Polygon();
            // The counter is 1-based. For example, a third placemark that is an unnamed point is
            // listed as "点:3".
            int index = 0;
            foreach (var placeMark in placeMarks)
            {
                index++;
                // Any geometry type other than point or polyline is labelled as a polygon.
                string gType = "多边形";
                if (placeMark.Geometry.GeoType == GeometryType.POINT)
                {
                    gType = "点";
                }
                if (placeMark.Geometry.GeoType == GeometryType.POLYLINE)
                {
                    gType = "折线";
                }

                if (string.IsNullOrEmpty(placeMark.Name))
                {
                    cbx_SelectKML.Items.Add(string.Format("{0}:{1}", gType, index));

                }
                else
                {
                    cbx_SelectKML.Items.Add(string.Format("{0}", placeMark.Name));

                }

                // Every placemark is drawn as it is listed, using the pink pushpin marker type.
                this.DrawPlaceMark(placeMark,false,true,GalbeRoMarkerGoogleType.pink_pushpin,false);
                // All placemark points are gathered into one polygon only to get their combined
                // envelope for the final view.
                allPolygon.Points.AddRange(placeMark.Geometry.Points);
            }
            GalbeRo.CommonTypes.BoundingBox allBox = allPolygon.Envelope;
            // Fits the view to the envelope of all placemarks, then centres it. The centre's Y is
            // latitude and X is longitude.
            MapControl.SetZoomToFitRect(RectLatLng.FromLTRB(allBox.Left, allBox.Top, allBox.Right, allBox.Bottom));
            MapControl.Position = new PointLatLng(allBox.Center.Y, allBox.Center.X);
        }
        #endregion
    }
}
