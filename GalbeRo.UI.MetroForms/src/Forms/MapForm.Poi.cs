/*
 * Runs a batch POI query on a background worker and shows its results on the map.
 * worker_DoPoiQueryStart chooses a PoiTool call from the query-type string passed as the worker
 * argument and from the poiQuery* fields set elsewhere on the form, and returns the placemarks as
 * the worker result. worker_PoiQueryCompleted hands that result to AddToLayerTreeAndDisplay on the
 * UI thread, which draws it in a new overlay and lists it in the layer tree. Progress callbacks
 * are marshalled to the UI thread to update the bar and label. The other handlers stop the query
 * through the static PoiTool.RunPoiQuery flag and browse, search, export or clear poiResult,
 * sharing poiResult, currentSearchIndex and count.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using GalbeRo.Util;
using GalbeRo.Business;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;
using GalbeRo.Business.GeoProcessing;
using GalbeRo.Business.Util;
using GalbeRo.CommonTypes.AdministrativeDivision;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;

//Poi批量查询

namespace GalbeRo.UI.MetroForms.Forms
{
    partial class MapForm
    {
        /// <summary>
        /// Worker body, run off the UI thread; its only output is e.Result, which stays null on the
        /// early return, when the argument is not a non-empty string, or when an exception is
        /// caught below, and the completion handler then shows the no-results prompt.
        /// </summary>
        private void worker_DoPoiQueryStart(object sender, DoWorkEventArgs e)
        {
            // A disabled export button is taken to mean an earlier run is still busy, so this run
            // warns and ends without querying.
            if (!poiExportButtonX.Enabled)
            {
                this.WarnX(BLLStirng.提示事情还未处理完请稍等, 5, eToastPosition.BottomRight);
                return;
            }
            // Drops the previous result before querying, so export and grid search report no data
            // while the new query runs.
            poiResult = null;
            List<Placemark> searchResultPlaceMarks = new List<Placemark>();
            try
            {
                string queryType = e.Argument as string;
                if (!string.IsNullOrEmpty(queryType))
                {
                    // Set before each run; the stop button clears this static flag to ask the
                    // running query to halt.
                    PoiTool.RunPoiQuery = true;
                    PoiTool poiTool = new PoiTool();
                    poiTool.TotalProgressEvent += this.poiTool_TotalProgressEvent;
                    // Passed by ref to each PoiTool call; its value is not read again in this
                    // method.
                    int count2 = 0;
                    if (queryType == BLLStirng.多边形查询)
                    {
                        searchResultPlaceMarks = poiTool.GetPoiByRegionName(poiQueryManufacturer, poiQueryKeyWords, poiQueryRegionName, queryProgressEvent, ref count2, poiQueryFilter);
                    }
                    else if (queryType == BLLStirng.矩形查询混和搜索)
                    {
                        // Keyword searches over the rectangle are split into map tiles; other
                        // query types send poiQueryRectangleStr in a single call.
                        if (poiQueryType == POIQueryType.Keywords)
                        {
                            // Smaller areas get deeper tile levels: an Area of 30 fails the first
                            // test, matches the second and gives 17, while an Area of 0 or less,
                            // or above 5000, keeps the default 14.
                            int blockLevel = 14;
                            if (poiQueryRectangle.Area > 0.0 && poiQueryRectangle.Area <= 20.0)
                            {
                                blockLevel = 18;
                            }
                            else if (poiQueryRectangle.Area > 20.0 && poiQueryRectangle.Area <= 50.0)
                            {
                                blockLevel = 17;
                            }
                            else if (poiQueryRectangle.Area > 50.0 && poiQueryRectangle.Area <= 200.0)
                            {
                                blockLevel = 16;
                            }
                            else if (poiQueryRectangle.Area > 200.0 && poiQueryRectangle.Area <= 5000.0)
                            {
                                blockLevel = 15;
                            }
                            searchResultPlaceMarks = poiTool.GetPoiByBlocks(poiQueryManufacturer, poiQueryKeyWords, this.MapControl.MapProvider, poiQueryRectangle, blockLevel, queryProgressEvent, ref count2, poiQueryFilter);
                        }
                        else
                        {
                            searchResultPlaceMarks = poiTool.GetPoiByRectangle(poiQueryManufacturer, poiQueryKeyWords, poiQueryRectangleStr, queryProgressEvent, ref count2, poiQueryFilter);
                        }
                    }
                    else if (queryType == BLLStirng.矩形查询)
                    {
                        // The polygon Tag is cast to the administrative level of the chosen
                        // region; a null Tag counts as UNDEFINED.
                        AdministrativeDivisionType areaType;
                        if (this.poiQueryPolygon.Tag == null)
                        {
                            areaType = AdministrativeDivisionType.UNDEFINED;
                        }
                        else
                        {
                            areaType = (AdministrativeDivisionType)this.poiQueryPolygon.Tag;
                        }
                        // Tiles are used when the region name is BLLStirng.自动选择 or the level is
                        // UNDEFINED, for any Baidu keyword search, for Tencent keyword searches at
                        // COUNTRY or PROVINCE level, and for any Tencent search at CITY level;
                        // every other case queries by region name. For example, a Tencent keyword
                        // search on a CITY region goes by tiles, while a Tencent non-keyword
                        // search on a named PROVINCE region goes by name.
                        bool queryByBlocks = poiQueryRegionName == BLLStirng.自动选择
                            || areaType == AdministrativeDivisionType.UNDEFINED
                            || (poiQueryType == POIQueryType.Keywords && poiQueryManufacturer == POIQueryManufacturer.Baidu)
                            || (poiQueryType == POIQueryType.Keywords && poiQueryManufacturer == POIQueryManufacturer.Tencent
                                && (areaType == AdministrativeDivisionType.COUNTRY || areaType == AdministrativeDivisionType.PROVINCE))
                            || (poiQueryManufacturer == POIQueryManufacturer.Tencent && areaType == AdministrativeDivisionType.CITY);
                        if (queryByBlocks)
                        {
                            // Same area-to-level mapping as the rectangle branch, applied to the
                            // polygon Area.
                            int blockLevel = 14;
                            if (poiQueryPolygon.Area > 0.0 && poiQueryPolygon.Area <= 20.0)
                            {
                                blockLevel = 18;
                            }
                            else if (poiQueryPolygon.Area > 20.0 && poiQueryPolygon.Area <= 50.0)
                            {
                                blockLevel = 17;
                            }
                            else if (poiQueryPolygon.Area > 50.0 && poiQueryPolygon.Area <= 200.0)
                            {
                                blockLevel = 16;
                            }
                            else if (poiQueryPolygon.Area > 200.0 && poiQueryPolygon.Area <= 5000.0)
                            {
                                blockLevel = 15;
                            }
                            searchResultPlaceMarks = poiTool.GetPoiByBlocks(poiQueryManufacturer, poiQueryKeyWords, this.MapControl.MapProvider, poiQueryPolygon, blockLevel, queryProgressEvent, ref count2, poiQueryFilter);
                        }
                        else
                        {
                            searchResultPlaceMarks = poiTool.GetPoiByRegionName(poiQueryManufacturer, poiQueryKeyWords, poiQueryRegionName, queryProgressEvent, ref count2, poiQueryFilter);
                        }
                    }
                    e.Result = searchResultPlaceMarks;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown as a toast and logged rather than rethrown, so the completion
                // handler gets no e.Error for them, only a null result.
                this.ErrorX(BLLStirng.事件处理失败 + ex.Message, 7, eToastPosition.BottomRight);
                LogUtil.Error(ex, null);
            }
        }

        /// <summary>
        /// Receives overall progress from PoiTool; off the UI thread it re-posts itself through
        /// BeginInvoke and returns, so the progress bar is set only on the UI thread.
        /// </summary>
        private void poiTool_TotalProgressEvent(int progress)
        {
            try
            {
                if (base.InvokeRequired)
                {
                    base.BeginInvoke(new POITotalProgressDelegate(this.poiTool_TotalProgressEvent), new object[]
                {
                    progress
                });
                    return;
                }
                this.poiProgressBarX.Value = progress;
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex, null);
            }
        }

        /// <summary>
        /// Re-posts itself to the UI thread when needed; there it updates the label at most about
        /// once per second, using _lastLogTime. For example, counts 120 and 130 arriving 0.4 s
        /// apart show only 120.
        /// </summary>
        private void PoiQueryProgressHandler(long completedCount, long total)
        {
            try
            {
                if (base.InvokeRequired)
                {
                    this.BeginInvoke(new QueryProgressDelegate(this.PoiQueryProgressHandler), new object[]
                    {
                    completedCount,
                    total
                    });
                }
                else
                {
                    TimeSpan ts = DateTime.Now - _lastLogTime;
                    if (ts.TotalSeconds > 1)
                    {
                        _lastLogTime = DateTime.Now;

                        this.poiInfoLabel.Text = string.Format(BLLStirng.当前已获取数量, completedCount);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex, null);
            }
        }

        /// <summary>
        /// Clears the static flag that the worker sets before each query; nothing here waits for
        /// the worker or resets the form.
        /// </summary>
        private void poiStopQueryButtonX_Click(object sender, EventArgs e)
        {
            PoiTool.RunPoiQuery = false;
        }

        /// <summary>
        /// The completion work is posted with BeginInvoke, so the layer updates run on the UI
        /// thread and this handler returns at once.
        /// </summary>
        private void worker_PoiQueryCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MethodInvoker m = delegate
            {
                try
                {
                    // Lets pending UI messages, such as queued progress updates, run before the
                    // results are drawn.
                    Application.DoEvents();
                    if (e.Error != null)
                    {
                        // Shows the full exception text, stack trace included, as a warning.
                        this.WarnX(e.Error.ToString());
                    }
                    else
                    {
                        // A missing or non-list result becomes null here, which
                        // AddToLayerTreeAndDisplay reports as no results.
                        List<Placemark> placemarks = e.Result as List<Placemark>;
                        this.AddToLayerTreeAndDisplay(placemarks, "");
                    }
                }
                catch (Exception ex)
                {
                    LogUtil.Error(ex, null);
                }
            };
            try
            {
                this.BeginInvoke(m);
            }
            catch (Exception ex2)
            {
                LogUtil.Error(ex2, null);
            }
        }

        /// <summary>
        /// Builds a new overlay for the placemarks and registers it in the layer tree. It returns
        /// early on no data, on a declined large-result prompt, or when DrawPoints reports nothing
        /// drawn, and in each of these cases no tree entry is added.
        /// </summary>
        private void AddToLayerTreeAndDisplay(List<Placemark> poisQueryResult, string title = "")
        {
            if (poisQueryResult == null || poisQueryResult.Count <= 0)
            {
                this.PromptX(BLLStirng.没有找到任何查询结果, 5, eToastPosition.BottomRight);
                return;
            }
            // Above 10000 placemarks the user must confirm; answering No drops the whole result.
            if (poisQueryResult.Count > 10000)
            {
                DialogResult result = PromptUtil.Prompt(title + BLLStirng.提示查询到了很多结果可能会导致计算机死, BLLStirng.提示, MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                {
                    return;
                }
            }
            // The Guid suffix keeps each overlay's initial name distinct while its points are
            // drawn.
            GalbeRoOverlay groupOverlay = new GalbeRoOverlay(BLLStirng.搜索图层 + Guid.NewGuid().ToString());
            // poiDispMarker is cast directly, so it must hold a GalbeRoMarkerGoogleType value.
            GalbeRoMarkerGoogleType searchDispMarker = (GalbeRoMarkerGoogleType)poiDispMarker;
            bool hasDrawn = this.DrawPoints(groupOverlay, poisQueryResult, searchDispMarker);
            if (!hasDrawn)
            {
                return;
            }
            // Renamed after drawing to the keywords, plus "_" and the region name when one is set:
            // keywords "hotel" with region "X" give "hotel_X". This name is then passed to the
            // tree.
            groupOverlay.Name = poiQueryKeyWords + (string.IsNullOrEmpty(poiQueryRegionName) ? "" : ("_" + poiQueryRegionName));
            // Baidu results are tagged with the BAIDU offset type and every other provider with
            // WEBGLE.
            this.AddLayerToTree(groupOverlay.Name, groupOverlay.Id, poisQueryResult.Count, searchDispMarker.ToString(), (poiQueryManufacturer == POIQueryManufacturer.Baidu) ? OffsetType.BAIDU : OffsetType.WEBGLE);
            this.ShowLayerControl();
        }

        /// <summary>
        /// Uses the selected row index directly as an index into poiResult.Points, so grid rows
        /// must stay in list order; a null poiResult throws and is only logged.
        /// </summary>
        private void poiResultDataGridViewX_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.poiResultDataGridViewX.SelectedRows.Count > 0)
                {
                    PointLatLngWithProperty currentProperty = this.poiResult.Points[this.poiResultDataGridViewX.SelectedRows[0].Index];
                    this.MapControl.Position = new PointLatLng(currentProperty.Point.Lat, currentProperty.Point.Lng);
                    GalbeRoMarkerGoogle currentMarker = new GalbeRoMarkerGoogle(currentProperty.Point, GalbeRoMarkerGoogleType.orange_pushpin);
                    // Tooltip text is built from the address, telephone and uid properties, with
                    // the address used twice.
                    currentMarker.ToolTipText = "&address=" + currentProperty.Properties["address"] + "@" + currentProperty.Properties["address"] + "&tel=" + currentProperty.Properties["telephone"] + "&uid=" + currentProperty.Properties["uid"];
                    currentMarker.ToolTipMode = MarkerTooltipMode.Always;
                    // Clearing the default markers layer first leaves only the marker of the
                    // latest selection on the map.
                    this._defaultMarkersLayer.Clear();
                    this._defaultMarkersLayer.Markers.Add(currentMarker);
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex, null);
            }
        }

        private void poiExportButtonX_Click(object sender, EventArgs e)
        {
            try
            {
                // Export needs a non-null result with at least one point; otherwise the user is
                // warned and the info label is reset.
                if (this.poiResult != null && this.poiResult.Points != null && this.poiResult.Points.Count > 0)
                {
                    ExportFileForm expFileFrom = new ExportFileForm(this.poiResult);
                    expFileFrom.ShowDialog();
                }
                else
                {
                    this.WarnX(BLLStirng.没有数据无法导出, 5, eToastPosition.BottomRight);
                    this.poiInfoLabel.Text = BLLStirng.未获取到数据;
                }
            }
            catch (Exception ex)
            {
                this.ErrorX(BLLStirng.导出POI数据失败 + ex.Message, 7, eToastPosition.BottomRight);
                LogUtil.Error(ex, null);
            }
        }

        private void poiResultSearchButtonX_Click(object sender, EventArgs e)
        {
            try
            {
                // Searching needs loaded results and a non-empty search text; if either is
                // missing, the user is warned and no search runs.
                if (this.poiResult == null || this.poiResult.Points == null || this.poiResult.Points.Count <= 0)
                {
                    this.WarnX(BLLStirng.请先获取数据, 5, eToastPosition.BottomRight);
                    return;
                }
                if (string.IsNullOrEmpty(this.poiResultSearchTextBoxX.Text))
                {
                    this.WarnX(BLLStirng.提示查询结果为空, 5, eToastPosition.BottomRight);
                    return;
                }
                // QueryByDataGridViewX moves this.count and currentSearchIndex; comparing count
                // with its value before the call tells whether a new row was found.
                int countBefore = this.count;
                this.QueryByDataGridViewX(this.poiResultSearchTextBoxX.Text);
                // After a match (the count grew), currentSearchIndex points one past the found
                // row, hence the minus one; no match asks whether to restart from the top.
                if (this.count > countBefore)
                {
                    this.poiResultDataGridViewX.Rows[this.currentSearchIndex - 1].Selected = true;
                    this.poiResultDataGridViewX.FirstDisplayedScrollingRowIndex = this.currentSearchIndex - 1;
                }
                else
                {
                    CheckBoxMsgBox mb = new CheckBoxMsgBox();
                    mb.SetCheckedBoxVisible(false);
                    mb.Text = string.Format(BLLStirng.已到结尾无法继续查找, this.count);
                    if (mb.ShowDialog() == DialogResult.Yes)
                    {
                        // Confirming resets both cursors, so the next click searches again from
                        // the first row; declining leaves them at the end.
                        this.currentSearchIndex = 0;
                        this.count = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                this.ErrorX(BLLStirng.搜索数据失败 + ex.Message, 7, eToastPosition.BottomRight);
            }
        }

        private void poiClearButtonX_Click(object sender, EventArgs e)
        {
            // Resets the map layers, grid rows, search position and stored result, so export and
            // search warn until a new query completes.
            this.ClearGraphicLayer(GraphicType.Null);
            this.ClearMarkersLayer();
            this.poiResultDataGridViewX.Rows.Clear();
            this.currentSearchIndex = 0;
            this.poiResult = null;
        }
    }
}
