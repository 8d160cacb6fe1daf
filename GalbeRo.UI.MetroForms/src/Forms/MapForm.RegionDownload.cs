/*
 * Handles map region downloads for the map form: it draws an administrative boundary polygon and
 * zooms to it, reduces a drawn rectangle or boundary route to a latitude/longitude bounding box,
 * and opens a modal download dialog. That dialog is prefilled with the custom-layer markers inside
 * the box and, in some cases, the current sheet-line tiles. The form also supports dragging
 * rectangle corners and the sheet-line (map sheet grid) commands. The sheet-line enable command
 * sets sheetlinesEnable and clears _currentSheetLineTiles. StartDownloadTaskForm reads both later,
 * so the toggle state at the time of a download decides whether tiles go to the dialog. Graphics
 * live on the shared _graphicLayer, and sheet-line drawings live on _blockLayer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GalbeRo.Business.Download;
using GalbeRo.Business.Online_map;
using GalbeRo.CommonTypes;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GalbeRo.UI.MetroForms.DotNetBar;
using GalbeRo.UI.MetroForms.Panels;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;
using COMMON;
using GalbeRo.Util;
using GalbeRo.UI.MetroForms.Util;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MapForm : OfficeForm
    {
        #region 地图缩放图标切换事件
        /// <summary>
        /// 缩放地图并聚焦到行政区划范围区域
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CenterToAdministrativeDivisionBoundaries(MapRoute route, String name, AdministrativeDivision.AdministrativeDivisionType type)
        {
            // The clear runs before the null check, so even a null route removes the previous
            // graphics.
            ClearGraphicLayer(GraphicType.Null);

            if (route == null)
            {
                return;
            }

            // Adds the overlay only if it is missing, so repeated calls never register the same
            // layer twice.
            if (!MapControl.Overlays.Contains(_graphicLayer))
            {
                MapControl.Overlays.Add(_graphicLayer);
            }
            _graphicLayer.Clear();
            MapControl.Refresh();

            GalbeRoPolygon poly = new GalbeRoPolygon(route.Points, name);
            // The administrative division type travels with the polygon in its Tag.
            poly.Tag = type;

            poly.Stroke = DefaultPolygonStroke;
            poly.Fill = DefaultPolygonFill;

            poly.Title = Language.LanguageHelper.GetLanguage(LanBase.MapForm_ToolMenu_BoundaryLine);
            poly.IsHitTestVisible = true;

            poly.EnableRightClick = true;

            // The area tooltip marker is created only when the polygon supplies a tooltip point;
            // otherwise the polygon has no tooltip marker.
            var ptToolTip = poly.To;
            if (ptToolTip != null)
            {
                GalbeRoMarkerEllipse mk = new GalbeRoMarkerEllipse(ptToolTip.Value);
                // The format keeps at least one integer digit and two decimals, e.g. 1234.5
                // becomes "1234.50" and 0.5 becomes "0.50".
                mk.ToolTipText = string.Format(Language.LanguageHelper.GetLanguage(LanBase.MapForm_ToolMenu_BoundaryAreaTip), poly.Area.ToString("#####################0.00"));
                mk.ToolTipMode = MarkerTooltipMode.Always;
                poly.ToolTipMarker = mk;
            }
            poly.ToolTipPosition = MapRouteToolTipPosition.Right;

            _graphicLayer.Polygons.Add(poly);

            // Zooms to fit the polygon only after it is on the layer, then refreshes so it draws
            // at the new view.
            MapControl.ZoomAndCenterRoute(poly);
            MapControl.Refresh();
        }
        #endregion

        #region 一键下载

        /// <summary>
        /// 根据框选区域下载
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DownloadByRectangle(GalbeRoRectangle rectangle, String name, Boolean isRightClick)
        {
            // Reduces the rectangle to its lat/lng bounds; no boundary points are passed, so the
            // dialog receives only the box.
            var param = RectLatLng.FromMapRoute(rectangle);
            StartDownloadTaskForm(param, string.IsNullOrEmpty(name) ? "" : name, null, isRightClick);
        }

        /// <summary>
        /// 根据截图区域下载
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DownloadByBoundaries(MapRoute boundaries, String taskName, Boolean isRightClick)
        {
            // A null boundary does nothing and opens no dialog.
            if (boundaries == null)
            {
                return;
            }
            // The irregular boundary is reduced to its bounding box for the parameters, while its
            // exact points are passed separately as boundaries.
            var param = RectLatLng.FromMapRoute(boundaries);
            StartDownloadTaskForm(param, taskName, boundaries, isRightClick);
        }

        #region 私有方法(地图下载)

        /// <summary>
        /// 启动下载任务窗体
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartDownloadTaskForm(RectLatLng bounds, String taskName = "", MapRoute boundaries = null, Boolean isRightClick = false)
        {
            NewDownloadTaskParam param = new NewDownloadTaskParam();

            // Top and Bottom are the maximum and minimum latitudes, and Left and Right are the
            // minimum and maximum longitudes; the current zoom is recorded as the starting level.
            param.MaxY = bounds.Top;
            param.MinX = bounds.Left;
            param.MaxX = bounds.Right;
            param.MinY = bounds.Bottom;
            param.CurrentLevel = this.MapControl.Zoom;
            //框选下载地物地标
            List<Marker> markers = new List<Marker>();
            if (CustomLayers != null && CustomLayers.Count > 0)
            {
                foreach (var item in CustomLayers)
                {
                    if (item.Value.Markers != null && item.Value.Markers.Count > 0)
                    {
                        foreach (var marker in item.Value.Markers)
                        {
                            // The test is inclusive on every side. With Bottom 30, Top 31, Left
                            // 120 and Right 121, a marker at (30, 120.5) is included and one at
                            // (31.2, 120.5) is skipped.
                            if (marker.Position.Lat >= bounds.Bottom &&
                                marker.Position.Lat <= bounds.Top &&
                                marker.Position.Lng >= bounds.Left &&
                                marker.Position.Lng <= bounds.Right)
                            {
                                // Only GalbeRoMarkerGoogle exposes a Style; any other marker type is
                                // still added, but with an empty style string.
                                GalbeRoMarkerGoogle _marker = marker is GalbeRoMarkerGoogle span ? span : null;
                                markers.Add(new Marker()
                                {
                                    Point = marker.Position,
                                    Text = marker.ToolTipText,
                                    Style = _marker != null ? _marker.Style.ToString() : "",
                                });
                            }
                        }
                    }
                }
            }

            NewMapDownloadForm form = new NewMapDownloadForm();
            form.Markers = markers; //框选下载地物地标
            // A null task name becomes an empty text box.
            form.tbxTaskName.Text = taskName ?? "";
            form.Param = param;
            form.MapControl = this.MapControl;
            if (boundaries != null)
            {
                // Exact boundary points are given to the dialog only when the download came from a
                // boundary route.
                form.Bounaries = boundaries.Points;
            }

            // Sheet-line tiles are attached only when the download is not a right-click, sheet
            // lines are enabled, and the tile list is non-null and non-empty.
            if (!isRightClick)
            {
                if (sheetlinesEnable)
                {
                    if (_currentSheetLineTiles != null)
                    {
                        if (_currentSheetLineTiles.Count > 0)
                        {
                            form.SheetLineTiles = _currentSheetLineTiles;
                        }
                    }
                }
            }

            // Modal, so this method returns only after the download dialog is closed.
            form.ShowDialog();
        }

        #endregion
        #endregion

        #region 筛选/下载组件方法

        #region 图形编辑功能

        /// <summary>
        /// 更新Rectangle的点 index为Rectangle.Points的下标
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRectanglePointsByIndex(GalbeRoRectangle rectangle, Int32 index)
        {
            var rect = RectLatLng.FromMapRoute(rectangle);
            var movedPoint = rectangle.Points[index];
            GalbeRoRectangle newRectangle = null;
            // The dragged corner is paired with its diagonal opposite, index (index+2) mod 4.
            // Dragging point 1 rebuilds the rectangle from the new point 1 and the old point 3.
            // Any index outside 0..3 leaves the points unchanged, though the node sync below still
            // runs.
            if (index == 0)
            {
                newRectangle = new GalbeRoRectangle(movedPoint, rectangle.Points[2]);
            }
            if (index == 1)
            {
                newRectangle = new GalbeRoRectangle(movedPoint, rectangle.Points[3]);
            }
            if (index == 2)
            {
                newRectangle = new GalbeRoRectangle(movedPoint, rectangle.Points[0]);
            }
            if (index == 3)
            {
                newRectangle = new GalbeRoRectangle(movedPoint, rectangle.Points[1]);
            }
            if (newRectangle != null)
            {
                // Copies the new corners into the existing point list, so the same rectangle
                // object is updated rather than replaced.
                for (int i = 0; i < newRectangle.Points.Count; i++)
                {
                    rectangle.Points[i] = newRectangle.Points[i];
                }
            }

            // Moves every ellipse marker whose Tag is an integer point index to that point and
            // recomputes its screen position. EnableRouteNodesDragable creates node markers tagged
            // this way.
            using (var enumerator = _graphicLayer.Markers.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current as GalbeRoMarkerEllipse;
                    if (item != null)
                    {
                        var currenTag = item.Tag as Int32?;
                        // Markers without an integer tag, or with an index beyond the point count,
                        // are left where they are.
                        if (currenTag != null && currenTag < rectangle.Points.Count)
                        {
                            item.Position = rectangle.Points[(int)currenTag];
                            MapControl.UpdateMarkerLocalPosition(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 更新route的Local属性
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateRouteLocaltion(MapRoute route)
        {
            //多边形或者矩形
            if (route is GalbeRoPolygon) { MapControl.UpdatePolygonLocalPosition(route as GalbeRoPolygon); }
            // Recomputes screen coordinates for polygons or routes; any other MapRoute type is
            // ignored.
            if (route is GalbeRoRoute) { MapControl.UpdateRouteLocalPosition(route as GalbeRoRoute); }
        }

        #region 操作节点(绘制图形节点拖动功能)(暂未启用)

        /// <summary>
        /// 绘制图形节点拖动功能
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnableRouteNodesDragable(MapRoute route)
        {
            // Remembers the route and its node markers. Each node's Tag is its point index, which
            // the rectangle-update logic uses to match nodes back to points.
            _currentDragableRoute = route;
            _currentDragableNodes = new List<GalbeRoMarkerEllipse>();
            for (int i = 0; i < route.Points.Count; i++)
            {
                var node = new GalbeRoMarkerEllipse(route.Points[i]);
                node.Fill = new SolidBrush(Color.FromArgb(255, Color.AliceBlue));
                node.Pen = new Pen(Color.Blue) { Width = 2, DashStyle = DashStyle.Solid };
                node.Tag = i;
                _currentDragableNodes.Add(node);
                _graphicLayer.Markers.Add(node);
            }
        }
        #endregion

        #endregion

        #endregion
        #region 图幅下载相关事件

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void map_download_enble_sheetlines_cmd_Executed(object sender, EventArgs e)
        {

            // A sender that is not a CheckBoxItem counts as unchecked and turns sheet lines off.
            bool isCheck = false;
            CheckBoxItem item = sender as CheckBoxItem;
            if (item != null)
            {
                isCheck = item.Checked;
            }

            // The sheet-line layer is cleared on both enable and disable, so enabling starts from
            // an empty layer.
            _blockLayer.Clear();
            sheetlinesEnable = isCheck;

            if (isCheck)
            {
                MapDownload_InitSheetLinesScale(CurrentLevel);
            }
            else
            {
                // Dropping the tiles ensures later downloads no longer attach sheet-line tiles.
                _currentSheetLineTiles = null;
            }
        }

        /// <summary>
        /// 绘制图幅
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void map_download_draw_sheetlines_cmd_Executed(object sender, EventArgs e)
        {
            object item = false;
            ComboBoxItem _item = sender as ComboBoxItem;
            if (_item != null)
            {
                item = _item.SelectedItem;
            }

            // A null selection returns early, keeping the previous lastSheetLinesScale and the
            // drawn sheet lines.
            if (item != null)
            {
                lastSheetLinesScale = item.ToString();
            }
            else
            {
                return;
            }
            // Regenerates sheet lines for the chosen scale, with or without sheet names depending
            // on the name checkbox.
            GenerageSheetLinesByScale(lastSheetLinesScale, MapDownload_IsShowSheetLinesNameChecked());
        }
        #endregion
    }
}
