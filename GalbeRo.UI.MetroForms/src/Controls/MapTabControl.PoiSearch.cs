/*
 * Runs the map tab's POI search and its sheet-line scale picker. A query area comes from one of
 * three sources: the cascading administrative-division boxes (through GetRegionBoundaries), a
 * drawn rectangle, or a polygon. Each query entry point first stores keywords, area and progress
 * callback in fields. It then disables the panel with SetPoiControl(false) and starts a
 * BackgroundWorker with a code of "1", "2" or "3". worker_DoPoiQueryStart fills poisQueryResult
 * off the UI thread, and worker_PoiQueryCompleted re-enables the panel and loads the grid. The
 * grid, export, in-result search and layer display all read that same list.
 */
using DevComponents.DotNetBar.Validator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalbeRo.Util;
using GalbeRo.Business.Util;
using System.ComponentModel;
using GalbeRo.Business;
using GalbeRo.UI.MetroForms.Forms;
using DevComponents.DotNetBar;
using System.Drawing;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class MapTabControl : UserControl
    {
        /// <summary>
        /// Puts the user's rectangle on the graphic layer as a queryable shape. Its always-visible
        /// tooltip marker sits at route.To and shows Area with six decimals, so 12.3456789 shows as
        /// "12.345679".
        /// </summary>
        private void DrawPoiRectangleCallBack(RectLatLng rect)
        {
            // Runs before anything is added, so the new rectangle goes onto a cleared graphic
            // layer.
            ClearGraphicLayer(GraphicType.Null);

            GalbeRoRectangle route = new GalbeRoRectangle(new PointLatLng(rect.Top, rect.Left), new PointLatLng(rect.Bottom, rect.Right));
            route.Stroke = DefaultRectangleStroke;
            route.Fill = DefaultRectangleFill;

            // Hit testing and right click must be on for the double-click query and context menu
            // that the Title text promises.
            route.IsHitTestVisible = true;
            route.EnableRightClick = true;
            route.Title = "双击查询（右击更多操作）";

            GalbeRoMarkerEllipse marker = new GalbeRoMarkerEllipse(route.To.Value);
            marker.ToolTipText = string.Format("总面积：{0}平方千米", route.Area.ToString("0.000000"));
            marker.ToolTipMode = MarkerTooltipMode.Always;
            route.ToolTipMarker = marker;
            route.ToolTipPosition = MapRouteToolTipPosition.Start;

            graphicLayer.Polygons.Add(route);
            // Called only after the shape is in graphicLayer.Polygons, so the nodes made draggable
            // belong to a displayed shape.
            EnableRouteNodesDragable(route);
        }

        /// <summary>
        /// Keeps the three division boxes cascading: box 0 fills box 1, and box 1 fills box 2. It
        /// then redraws and centers the outline of the deepest selected region. A null sender, a
        /// non-ComboBox sender or an empty selection does nothing.
        /// </summary>
        private void administrativeDivision_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            ComboBox comboBox = sender as ComboBox;
            if (comboBox == null)
            {
                return;
            }

            object admin = comboBox.SelectedItem;
            if (admin == null)
            {
                return;
            }

            if (sender == administrativeDivisionComboBox0)
            {
                // Box 0 can hold Province or City items. A Province with a null Id hides box 1 and
                // returns without centering. Any other Province fills box 1 with cities, and a
                // City fills it with zones.
                if (admin is GalbeRo.CommonTypes.AdministrativeDivision.Province)
                {
                    GalbeRo.CommonTypes.AdministrativeDivision.Province province = admin as GalbeRo.CommonTypes.AdministrativeDivision.Province;
                    if (province.Id == null)
                    {
                        administrativeDivisionComboBox1.Visible = false;
                        return;
                    }
                    FillCities(administrativeDivisionComboBox1, province);
                }

                if (admin is GalbeRo.CommonTypes.AdministrativeDivision.City)
                {
                    GalbeRo.CommonTypes.AdministrativeDivision.City city = admin as GalbeRo.CommonTypes.AdministrativeDivision.City;
                    FillZones(administrativeDivisionComboBox1, city);
                }

                administrativeDivisionComboBox1.Visible = true;
                administrativeDivisionComboBox2.Visible = false;
                // Setting SelectedIndex can raise SelectedIndexChanged on box 1 and re-enter this
                // handler with box 1 as sender. Afterwards this call still goes on to the
                // CenterToRegion at the end, so centering can run twice.
                administrativeDivisionComboBox1.SelectedIndex = 0;
            }

            if (sender == administrativeDivisionComboBox1)
            {
                if (admin is GalbeRo.CommonTypes.AdministrativeDivision.City)
                {
                    GalbeRo.CommonTypes.AdministrativeDivision.City city = admin as GalbeRo.CommonTypes.AdministrativeDivision.City;
                    // A City with a null Id centers on whatever GetRegionBoundaries falls back to
                    // at this point, and only then hides box 2.
                    if (city.Id == null)
                    {
                        CenterToRegion(false, true);
                        administrativeDivisionComboBox2.Visible = false;
                        return;
                    }
                    FillZones(administrativeDivisionComboBox2, city);
                    administrativeDivisionComboBox2.Visible = true;
                    administrativeDivisionComboBox2.SelectedIndex = 0;
                }

                // A Zone in box 1 has no deeper level, so box 2 is hidden and GetRegionBoundaries
                // reads the zone from box 1.
                if (admin is GalbeRo.CommonTypes.AdministrativeDivision.Zone)
                {
                    administrativeDivisionComboBox2.Visible = false;
                }
            }

            CenterToRegion(false, true);
        }

        /// <summary>
        /// Draws the selected region's outline as the only polygon on graphicLayer and, if
        /// isCenterTo is true, zooms the map to it. If no boundary is found, nothing changes.
        /// isRectify is passed unchanged to GetRegionBoundaries.
        /// </summary>
        private  void CenterToRegion(bool isRectify, bool isCenterTo)
        {
            MapRoute bounds = GetRegionBoundaries(isRectify);
            if(bounds == null)
            {
                return;
            }

            // The overlay is added once and reused, so repeated calls do not stack duplicate
            // overlays.
            if (!MapControl.Overlays.Contains(graphicLayer))
            {
                MapControl.Overlays.Add(graphicLayer);
            }
            graphicLayer.Clear();
            MapControl.Refresh();

            // The GUID suffix gives each outline a distinct name even when the same region is
            // drawn again.
            GalbeRoPolygon polygon = new GalbeRoPolygon(bounds.Points, "POI_Region_Boundaries_" + Guid.NewGuid().ToString());
            polygon.Stroke = DefaultPolygonStroke;
            polygon.Fill = DefaultPolygonFill;

            polygon.IsHitTestVisible = true;
            polygon.EnableRightClick = true;
            polygon.Title = "双击查询（右击更多操作）";

            GalbeRoMarkerEllipse marker = new GalbeRoMarkerEllipse(polygon.To.Value);
            marker.ToolTipText = string.Format("总面积：{0}平方千米", polygon.Area.ToString("0.000000"));
            marker.ToolTipMode = MarkerTooltipMode.Always;
            polygon.ToolTipMarker = marker;
            polygon.ToolTipPosition = MapRouteToolTipPosition.Start;

            graphicLayer.Polygons.Add(polygon);
            // With isCenterTo false, the outline is drawn but the current view is kept.
            if (isCenterTo)
            {
                MapControl.ZoomAndCenterRoute(polygon);
                MapControl.Refresh();
            }
        }

        /// <summary>
        /// Picks a boundary in priority order: a Zone in visible box 2, then a Zone or City in
        /// visible box 1, then a Province or City in box 0. Items with a null Id in boxes 1 and 2
        /// are skipped. Each hit also sets poiQueryRegionName, which the region query needs. Null
        /// is returned only when no box yields a boundary.
        /// </summary>
        private MapRoute GetRegionBoundaries(bool isRectify)
        {
            MapRoute result = null;

            if (administrativeDivisionComboBox2.Visible && result == null)
            {
                GalbeRo.CommonTypes.AdministrativeDivision.Zone zone = administrativeDivisionComboBox2.SelectedItem as GalbeRo.CommonTypes.AdministrativeDivision.Zone;
                if (zone != null && zone.Id != null)
                {
                    result = zone.Boundaries;
                    this.poiQueryRegionName = zone.Name;
                }
            }

            if (administrativeDivisionComboBox1.Visible && result == null)
            {
                GalbeRo.CommonTypes.AdministrativeDivision.Zone zone = administrativeDivisionComboBox1.SelectedItem as GalbeRo.CommonTypes.AdministrativeDivision.Zone;
                if (zone != null && zone.Id != null)
                {
                    result = zone.Boundaries;
                    this.poiQueryRegionName = zone.Name;
                }
                else
                {
                    GalbeRo.CommonTypes.AdministrativeDivision.City city = administrativeDivisionComboBox1.SelectedItem as GalbeRo.CommonTypes.AdministrativeDivision.City;
                    if (city != null && city.Id != null)
                    {
                        result = city.Boundaries;
                        this.poiQueryRegionName = city.Name;
                    }
                }
            }

            // Box 0 items are taken without an Id check. A Boundaries value of null still sets
            // poiQueryRegionName, but CenterToRegion then draws nothing.
            if (result == null)
            {
                if (administrativeDivisionComboBox0.SelectedItem is GalbeRo.CommonTypes.AdministrativeDivision.Province)
                {
                    GalbeRo.CommonTypes.AdministrativeDivision.Province province = administrativeDivisionComboBox0.SelectedItem as GalbeRo.CommonTypes.AdministrativeDivision.Province;
                    result = province.Boundaries;
                    this.poiQueryRegionName = province.Name;
                }
                if (administrativeDivisionComboBox0.SelectedItem is GalbeRo.CommonTypes.AdministrativeDivision.City)
                {
                    GalbeRo.CommonTypes.AdministrativeDivision.City city = administrativeDivisionComboBox0.SelectedItem as GalbeRo.CommonTypes.AdministrativeDivision.City;
                    result = city.Boundaries;
                    this.poiQueryRegionName = city.Name;
                }
            }

            return result;
        }


        #region Poi

        /// <summary>
        /// Starts a region-name query after validating the keywords and region and getting user
        /// confirmation. Empty keywords highlight the text box red, and a valid entry clears the
        /// highlight.
        /// </summary>
        private void poiQueryButtonX_Click(object sender, EventArgs e)
        {
            try
            {
                // poiExportButtonX.Enabled serves as the idle flag, because SetPoiControl(false)
                // disables it for the whole run of a query.
                if (!this.poiExportButtonX.Enabled)
                {
                    PromptUtilX.WarnX(this, "查询已启动，请等待查询完成...", 5, eToastPosition.BottomRight);
                    return;
                }
                this.poiQueryKeyWords = this.poiKeywordTextBoxX.Text;

                if (string.IsNullOrEmpty(this.poiQueryKeyWords))
                {
                    PromptUtilX.WarnX(this, "关键词不能为空！", 5, eToastPosition.BottomRight);
                    highlighter.SetHighlightColor(this.poiKeywordTextBoxX, eHighlightColor.Red);
                    return;
                }
                highlighter.SetHighlightColor(this.poiKeywordTextBoxX, eHighlightColor.None);



                // Only combo indices 0 and 1 take the region path. Any other index leaves the try
                // block without doing anything.
                if (poiQueryTypeComboBox.SelectedIndex < 2)  // 区域查询
                {
                    // poiQueryRegionName is set only by GetRegionBoundaries, so a region must have
                    // been selected and resolved beforehand.
                    if (string.IsNullOrEmpty(this.poiQueryRegionName))
                    {
                        PromptUtilX.WarnX(this, "请先选择要查询的区域！", 5, eToastPosition.BottomRight);
                        return;
                    }
                    else
                    {
                        string msg = "即将查询【{0}】范围内包含 【{1}】的所有POI数据，查询大范围数据耗时可能较长，是否继续？";
                        // When SN.Registered returns true, a fixed notice about a 5000-record
                        // result limit is prepended before formatting. Either branch returns if
                        // the user answers No.
                        if(SN.Registered(Function.POI, Function.Query))
                        {
                            msg = string.Format("注意：试用版查询结果限制为5000条，购买注册请联系蓝海软件客服。\r\n" + msg, this.poiQueryRegionName, this.poiQueryKeyWords);
                            if (PromptUtil.Prompt(msg,
                                "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                return;
                            }
                        }
                        else
                        {
                            if (PromptUtil.Prompt(string.Format(msg, this.poiQueryRegionName, this.poiQueryKeyWords),
                                "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                return;
                            }
                        }

                        // Controls are disabled before the worker starts, so the Enabled check
                        // above rejects a second start.
                        SetPoiControl(false);

                        BackgroundWorker workerPolyQuery = new BackgroundWorker();
                        workerPolyQuery.DoWork += new DoWorkEventHandler(worker_DoPoiQueryStart);
                        workerPolyQuery.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_PoiQueryCompleted);
                        // The worker reads queryProgressEvent from this field, so it has to be set
                        // before RunWorkerAsync.
                        queryProgressEvent = new QueryProgressDelegate(this.PoiQueryProgressHandler);
                        workerPolyQuery.RunWorkerAsync("1");
                    }


                    return;
                }
            }
            catch (Exception ex)
            {
                PromptUtilX.ErrorX(this, "抱歉，查询POI时出现异常：" + ex.Message, 7, eToastPosition.BottomRight);
            }
        }

        /// <summary>
        /// Stores the rectangle and its coordinate string in fields, asks for confirmation, and
        /// starts the worker in rectangle mode "2".
        /// </summary>
        private void PoiQueryByRect(GalbeRoRectangle inRect)
        {
            try
            {
                if (!this.poiExportButtonX.Enabled)
                {
                    PromptUtilX.WarnX(this, "查询已启动，请等待查询完成...", 5, eToastPosition.BottomRight);
                    return;
                }
                this.poiQueryKeyWords = this.poiKeywordTextBoxX.Text;

                this.poiQueryRectangle = inRect;

                RectLatLng rect = RectLatLng.FromMapRoute(inRect);
                // Builds "bottom lat,left lng,top lat,right lng". A top-left corner of (40, 116)
                // with a bottom-right corner of (39, 117) gives "39,116,40,117".
                this.poiQueryRectangleStr = rect.LocationRightBottom.Lat + "," + rect.LocationTopLeft.Lng + "," +
                    rect.LocationTopLeft.Lat + "," + rect.LocationRightBottom.Lng;
                if (PromptUtil.Prompt(string.Format("即将查询【{0}】范围内包含 【{1}】的所有POI数据，是否继续？",
                      this.poiQueryRectangleStr, this.poiQueryKeyWords),
                     "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                poiInfoLabel.Text = "准备查询...";

                SetPoiControl(false);

                BackgroundWorker workerPolyQuery = new BackgroundWorker();
                workerPolyQuery.DoWork += new DoWorkEventHandler(worker_DoPoiQueryStart);
                workerPolyQuery.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_PoiQueryCompleted);
                queryProgressEvent = new QueryProgressDelegate(this.PoiQueryProgressHandler);
                workerPolyQuery.RunWorkerAsync("2");
            }
            catch (Exception ex)
            {
                PromptUtilX.ErrorX(this, "抱歉，查询POI时出现异常：" + ex.Message, 7, eToastPosition.BottomRight);
            }
        }

        /// <summary>
        /// Stores the polygon and starts the worker in polygon mode "3". The prompt names
        /// poiQueryRegionName, not coordinates, and that name also decides the worker's strategy.
        /// </summary>
        private void PoiQueryByPoly(GalbeRoPolygon inPoly)
        {
            try
            {
                if (!this.poiExportButtonX.Enabled)
                {
                    PromptUtilX.WarnX(this, "查询已启动，请等待查询完成...", 5, eToastPosition.BottomRight);
                    return;
                }
                this.poiQueryKeyWords = this.poiKeywordTextBoxX.Text;

                this.poiQueryPolygon = inPoly;

                if (PromptUtil.Prompt(string.Format("即将查询【{0}】范围内包含 【{1}】的所有POI数据，是否继续？",
                       this.poiQueryRegionName, this.poiQueryKeyWords),
                     "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                poiInfoLabel.Text = "准备查询...";

                SetPoiControl(false);

                BackgroundWorker workerPolyQuery = new BackgroundWorker();
                workerPolyQuery.DoWork += new DoWorkEventHandler(worker_DoPoiQueryStart);
                workerPolyQuery.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_PoiQueryCompleted);
                queryProgressEvent = new QueryProgressDelegate(this.PoiQueryProgressHandler);
                workerPolyQuery.RunWorkerAsync("3");
            }
            catch (Exception ex)
            {
                PromptUtilX.ErrorX(this, "抱歉，查询POI时出现异常：" + ex.Message, 7, eToastPosition.BottomRight);
            }
        }

        /// <summary>
        /// Toggles the query panel as one unit. The wait picture is visible exactly while the
        /// inputs, grid, export and clear buttons are disabled. The stop button is not in this
        /// list, so it stays usable while a query runs.
        /// </summary>
        private void SetPoiControl(bool isEnable)
        {
            poiQueryWaitPic.Visible = !isEnable;

            this.poiKeywordTextBoxX.Enabled = isEnable;
            this.poiQueryTypeComboBox.Enabled = isEnable;
            this.administrativeDivisionPanel.Enabled = isEnable;
            this.poiResultDataGridViewX.Enabled = isEnable;
            this.poiExportButtonX.Enabled = isEnable;
            this.poiClearButtonX.Enabled = isEnable;

            // Repaints now, so the disabled state shows before the worker begins.
            this.Refresh();


        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_DoPoiQueryStart(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and writes its outcome only to poisQueryResult and
            // poiQueryCount, which worker_PoiQueryCompleted reads. The mode comes from e.Argument:
            // "1" queries by region name, "2" by rectangle, "3" by polygon.
            try
            {
                ts1 = new TimeSpan(DateTime.Now.Ticks);

                string poitype = e.Argument as string;
                // With no mode given, poisQueryResult keeps whatever list it held before.
                if (string.IsNullOrEmpty(poitype))
                    return;
                // Reset before querying, so if the tool throws, the completed handler finds an
                // empty list and reports that nothing was found.
                this.poisQueryResult = new List<Placemark>();
                poiQueryCount = 0;

                // Static flag that poiStopQueryButtonX_Click sets false to ask the running query
                // to stop.
                PoiTool.RunPoiQuery = true;
                PoiTool pTool = new PoiTool();
                if (poitype == "1")
                {
                    poisQueryResult = pTool.GetPoiByRegionName(useBaiduPoiCheckBoxX.Checked,
                        poiQueryKeyWords, poiQueryRegionName, queryProgressEvent, ref poiQueryCount,
                        poiFilterCheckBoxX.Checked);
                }
                else if (poitype == "2")
                {
                    // Rectangles with Area above 100 are queried block by block at level 14 using
                    // the map provider. Smaller ones send the coordinate string in a single
                    // rectangle query.
                    if (poiQueryRectangle.Area > 100)
                    {
                        poisQueryResult = pTool.GetPoiByBlocks(useBaiduPoiCheckBoxX.Checked, poiQueryKeyWords,
                            MapControl.MapProvider, poiQueryRectangle, 14, queryProgressEvent, ref poiQueryCount,
                            poiFilterCheckBoxX.Checked);
                    }
                    else
                    {
                        poisQueryResult = pTool.GetPoiByRectangle(useBaiduPoiCheckBoxX.Checked, poiQueryKeyWords,
                            poiQueryRectangleStr, queryProgressEvent,
                            ref poiQueryCount, poiFilterCheckBoxX.Checked);
                    }
                }
                else if (poitype == "3")
                {
                    // A polygon goes through the name query only if all three hold: Area at most
                    // 100, the useBaiduPoiCheckBoxX flag off, and a region name other than "多边形".
                    // For example, Area 50 named "多边形" goes to blocks.
                    if (poiQueryPolygon.Area <= 100 && !useBaiduPoiCheckBoxX.Checked && poiQueryRegionName != "多边形")
                    {
                        poisQueryResult = pTool.GetPoiByRegionName(false, poiQueryKeyWords, poiQueryRegionName,
                            queryProgressEvent, ref poiQueryCount, poiFilterCheckBoxX.Checked);
                    }
                    else
                    {
                        int blockLevel = 14;
                        // Block level is 15 below an Area of 500, otherwise 14. An Area of 300
                        // gives 15, and 800 gives 14.
                        if (poiQueryPolygon.Area < 500)
                        {
                            blockLevel = 15;
                        }
                        poisQueryResult = pTool.GetPoiByBlocks(useBaiduPoiCheckBoxX.Checked, poiQueryKeyWords,
                            MapControl.MapProvider, poiQueryPolygon,
                            blockLevel, queryProgressEvent, ref poiQueryCount, poiFilterCheckBoxX.Checked);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error toast is marshalled to the UI thread. Because the exception is caught
                // here, RunWorkerCompleted still runs and re-enables the panel.
                this.BeginInvoke(new Action(() => PromptUtilX.ErrorX(this, "抱歉，查询POI时出现异常：" + ex.Message, 7, eToastPosition.BottomRight)));
            }
        }

        private void poiStopQueryButtonX_Click(object sender, EventArgs e)
        {
            PoiTool.RunPoiQuery = false;
        }

        /// <summary>
        /// Runs on the UI thread after the worker ends. It re-enables the panel first, so even a
        /// failed query leaves the controls usable.
        /// </summary>
        private void worker_PoiQueryCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                SetPoiControl(true);

                if (poisQueryResult != null && poisQueryResult.Count != 0)
                {
                    ts2 = new TimeSpan(DateTime.Now.Ticks);
                    string title = string.Format("共为您找到：{0}条POI信息。", poisQueryResult.Count);
                    poiInfoLabel.Text = title;
                    // Rows are added in list order and each row's Tag holds its Placemark. The
                    // selection handler relies on row index equaling list index.
                    poiResultDataGridViewX.Rows.Clear();
                    foreach (Placemark p in poisQueryResult)
                    {
                        object[] row = new object[] { p.Name, p.Address, p.Tel, p.Category };
                        int rowIndex = poiResultDataGridViewX.Rows.Add(row);
                        DataGridViewRow theRow = poiResultDataGridViewX.Rows[rowIndex];
                        theRow.Tag = p;
                    }
                    // Moves the map to the first result before the results are added as a layer.
                    MapControl.Position = poisQueryResult[0].Point;
                    AddToLayerTreeAndDisplay(title);
                }
                else
                {
                    string title = "抱歉，没有找到您需要的POI信息！";
                    PromptUtilX.WarnX(this, title, 5, eToastPosition.BottomRight);
                    poiInfoLabel.Text = title;
                }
            }
            catch (Exception ex)
            {
                PromptUtilX.ErrorX(this, "抱歉，查询POI时出现异常：" + ex.Message, 7, eToastPosition.BottomRight);
            }
        }

        /// <summary>
        /// Turns poisQueryResult into a new marker overlay using the selected marker style and
        /// registers it in the layer tree. Results above 10000 need the user's consent first.
        /// </summary>
        private void AddToLayerTreeAndDisplay(string title = "")
        {
            if (poisQueryResult != null && poisQueryResult.Count > 0)
            {
                if (poisQueryResult.Count > 10000)
                {
                    if (PromptUtil.Prompt(title + "\r\n将为您加入图层显示，在左侧图层控制中，您可以进行更多操作（如：数据纠偏、数据导出等）。\r\n注意：\r\n1、数据量过大会导致显示缓慢；\r\n2、下载的POI数据存在偏移，同有偏移的地图叠加显示无任何问题，但同无偏移的地图叠加会出现偏移。\r\n是否继续？",
                        "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
                // The GUID-based Id keeps each imported layer distinct in the tree.
                var mapOverlay = new GalbeRoOverlay("IMPORT_LAYER_" + Guid.NewGuid().ToString());

                // Requires a selected marker style whose ComboItem Tag holds a
                // GalbeRoMarkerGoogleType.
                GalbeRoMarkerGoogleType theType = (GalbeRoMarkerGoogleType)(((DevComponents.Editors.ComboItem)this.markerStyleComboBoxEx.SelectedItem).Tag);

                // If DrawPoints reports failure, the layer is not named or added to the tree.
                if (!DrawPoints(mapOverlay, poisQueryResult, theType))
                {
                    return;
                }

                // Keywords "hotel" and region "X" give "hotel_X". With no region, the name is the
                // keywords alone.
                mapOverlay.Name = this.poiQueryKeyWords + (string.IsNullOrEmpty(this.poiQueryRegionName) ? "" : ("_" + this.poiQueryRegionName));
                AddLayerToTree(mapOverlay.Name, mapOverlay.Id, this.poisQueryResult.Count, theType.ToString());
                this.ShowLayerControl();
            }
            else
            {
                PromptUtilX.PromptX(this, "没有查询结果，无法加入图层显示。", 5, eToastPosition.BottomRight);
            }
        }

        /// <summary>
        /// Called from the worker thread through queryProgressEvent. It re-posts itself to the UI
        /// thread with BeginInvoke before touching the label, and only completedCount is shown.
        /// </summary>
        private void PoiQueryProgressHandler(long completedCount, long total)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<long, long>(PoiQueryProgressHandler), completedCount, total);
                return;
            }
            poiInfoLabel.Text = string.Format("已找到：{0}条POI，拼命查询中...", completedCount);
        }

        /// <summary>
        /// Centers the map on the selected result and shows it as the single pink marker in
        /// defaultMarkersLayer, with a hover tooltip. Any exception here is swallowed without a
        /// message.
        /// </summary>
        private void poiResultDataGridViewX_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (poiResultDataGridViewX.SelectedRows == null)
                {
                    return;
                }

                if (poiResultDataGridViewX.SelectedRows.Count > 0)
                {
                    // Indexes poisQueryResult by grid row index, which depends on rows matching
                    // list order.
                    Placemark record = poisQueryResult[poiResultDataGridViewX.SelectedRows[0].Index];
                    MapControl.Position = new PointLatLng(record.Point.Lat, record.Point.Lng);

                    GalbeRoMarkerGoogle marker = new GalbeRoMarkerGoogle(record.Point, GalbeRoMarkerGoogleType.pink_dot);
                    marker.ToolTipText = "名称：" + record.Name + "\r\n地址：" + record.Address + "\r\n电话：" + record.Tel + "\r\n类别：" + record.Category;
                    marker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                    // The layer is cleared first, so only the current selection has a marker.
                    defaultMarkersLayer.Clear();
                    this.defaultMarkersLayer.Markers.Add(marker);
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Copies each result into a FileEntity point with four labelled properties and opens the
        /// export dialog modally. An empty or null result only shows a warning.
        /// </summary>
        private void poiExportButtonX_Click(object sender, EventArgs e)
        {
            try
            {
                if (poisQueryResult != null && poisQueryResult.Count > 0)
                {
                    FileEntity exportPois = new FileEntity();
                    exportPois.Points = new List<PointLatLngWithProperty>();
                    foreach (Placemark p in poisQueryResult)
                    {
                        PointLatLngWithProperty point = new PointLatLngWithProperty();
                        point.Point = new PointLatLng(p.Point.Lat, p.Point.Lng);
                        Dictionary<string, string> p2 = new Dictionary<string, string>();
                        p2.Add("名称", p.Name);
                        p2.Add("地址", p.Address);
                        p2.Add("电话", p.Tel);
                        p2.Add("类别", p.Category);
                        point.Properties = p2;
                        exportPois.Points.Add(point);
                    }

                    ExportFileForm exportForm = new ExportFileForm(exportPois);
                    exportForm.ShowDialog();
                }
                else
                {
                    PromptUtilX.WarnX(this, "结果为空，无法导出！", 5, eToastPosition.BottomRight);
                }
            }
            catch (Exception ex)
            {
                PromptUtilX.ErrorX(this, "抱歉，导出POI时出现异常：" + ex.Message, 7, eToastPosition.BottomRight);
            }
        }

        /// <summary>
        /// Finds the next row whose Name or Address contains the text, continuing from the previous
        /// match. count is a running total of matches. If a search leaves it unchanged, the end was
        /// reached and the user may restart from the top.
        /// </summary>
        private void poiResultSearchButtonX_Click(object sender, EventArgs e)
        {
            try
            {
                if (poisQueryResult != null && poisQueryResult.Count != 0)
                {
                    if (string.IsNullOrEmpty(this.poiResultSearchTextBoxX.Text))
                    {
                        PromptUtilX.WarnX(this, "请输入关键词", 5, eToastPosition.BottomRight);
                        return;
                    }
                    int countBefore = count;
                    this.QueryByDataGridViewX(this.poiResultSearchTextBoxX.Text);
                    if (count == countBefore)
                    {
                        GalbeRo.UI.MetroForms.Forms.CheckBoxMsgBox form = new GalbeRo.UI.MetroForms.Forms.CheckBoxMsgBox();
                        form.SetCheckedBoxVisible(false);
                        form.Text = string.Format(string.Format("已搜索到末尾，共找到：{0}个，是否从头开始搜索？", count));
                        if (form.ShowDialog() == DialogResult.Yes)
                        {
                            // Resetting both fields makes the next click scan from row 0.
                            currentSearchIndex = 0;
                            count = 0;
                        }
                        return;
                    }
                    // QueryByDataGridViewX leaves currentSearchIndex one past the matched row,
                    // hence the minus one.
                    this.poiResultDataGridViewX.Rows[this.currentSearchIndex - 1].Selected = true;
                    this.poiResultDataGridViewX.FirstDisplayedScrollingRowIndex = this.currentSearchIndex - 1;
                }
                else
                {
                    PromptUtilX.WarnX(this, "无POI可搜索", 5, eToastPosition.BottomRight);
                    return;
                }
            }
            catch (Exception ex)
            {
                PromptUtilX.ErrorX(this, "抱歉，搜索时出现异常：" + ex.Message, 7, eToastPosition.BottomRight);
            }
        }

        /// <summary>
        /// Clears the graphic and marker layers, the grid and the result list, and resets the
        /// search position to row 0.
        /// </summary>
        private void poiClearButtonX_Click(object sender, EventArgs e)
        {
            ClearGraphicLayer(GraphicType.Null);
            ClearMarkersLayer();
            this.poiResultDataGridViewX.Rows.Clear();
            this.currentSearchIndex = 0;
            poisQueryResult = new List<Placemark>();
        }

        /// <summary>
        /// Scans forward from currentSearchIndex and stops at the first match. Every examined row
        /// advances currentSearchIndex, including the match. Starting at 0 with a match at row 3,
        /// the loop checks rows 0 to 3, leaves the index at 4 and adds one to count.
        /// </summary>
        private void QueryByDataGridViewX(string searchText)
        {
            for (int i = this.currentSearchIndex; i < poisQueryResult.Count; i++)
            {
                currentSearchIndex++;
                Placemark record = poisQueryResult[i];
                // A null or empty Name or Address is skipped. string.Contains compares ordinally,
                // so matching is case-sensitive.
                if ((!string.IsNullOrEmpty(record.Name) && record.Name.Contains(searchText)) || (!string.IsNullOrEmpty(record.Address) && record.Address.Contains(searchText)))
                {
                    count++;
                    break;
                }
            }
        }

        #endregion

        #region SheetLines


        /// <summary>
        /// 根据比例尺添加相应的级别
        /// </summary>
        private void InitSheetLinesScale()
        {
            // Items are cleared first, so repeated calls do not duplicate entries.
            this.sheetLineDownloadComboBox.Items.Clear();
            // Higher _currentLevel values offer finer scales. Level 5 lists three scales, level 8
            // lists five up to 1:5万, and level 12 lists all seven.
            if (_currentLevel < 7)  // 100万
            {
                this.sheetLineDownloadComboBox.Items.Add("1:100万");
                this.sheetLineDownloadComboBox.Items.Add("1:50万");
                this.sheetLineDownloadComboBox.Items.Add("1:25万");
            }
            else if (_currentLevel < 10)  // 25万
            {
                this.sheetLineDownloadComboBox.Items.Add("1:100万");
                this.sheetLineDownloadComboBox.Items.Add("1:50万");
                this.sheetLineDownloadComboBox.Items.Add("1:25万");
                this.sheetLineDownloadComboBox.Items.Add("1:10万");
                this.sheetLineDownloadComboBox.Items.Add("1:5万");
            }
            else                   // 10万
            {
                this.sheetLineDownloadComboBox.Items.Add("1:100万");
                this.sheetLineDownloadComboBox.Items.Add("1:50万");
                this.sheetLineDownloadComboBox.Items.Add("1:25万");
                this.sheetLineDownloadComboBox.Items.Add("1:10万");
                this.sheetLineDownloadComboBox.Items.Add("1:5万");
                this.sheetLineDownloadComboBox.Items.Add("1:2.5万");
                this.sheetLineDownloadComboBox.Items.Add("1:1万");
            }
        }

        #endregion


        private void useBlockDownloadCheckBoxX_CheckedChanged(object sender, EventArgs e)
        {
            // 清除上一次底图块
            blockLayer.Clear();
            // Checking the box refills the scale list from the current level. Unchecking drops the
            // cached tiles and disables the scale and name options.
            if (useSheetLineDownloadCheckBoxX.Checked)
            {
                this.sheetLineDownloadComboBox.Enabled = true;
                this.dispSheetLineNameCheckBoxX.Enabled = true;
                InitSheetLinesScale();
            }
            else
            {
                this.currentSheetLineTiles = null;
                this.sheetLineDownloadComboBox.Enabled = false;
                this.dispSheetLineNameCheckBoxX.Enabled = false;
            }
        }

        private void blockDownloadComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null after the list is cleared, and no sheet lines are generated
            // then.
            if (sheetLineDownloadComboBox.SelectedItem == null)
            {
                return;
            }
            // The chosen scale is stored in lastSheetLinesScale before generating, together with
            // the current show-names setting.
            lastSheetLinesScale = sheetLineDownloadComboBox.SelectedItem.ToString();
            GenerageSheetLinesByScale(lastSheetLinesScale, dispSheetLineNameCheckBoxX.Checked);
        }
    }
}
