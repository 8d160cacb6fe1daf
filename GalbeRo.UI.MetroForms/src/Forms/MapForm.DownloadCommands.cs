/*
 * Handles the map form's toolbar and download-area commands. A background worker reverse-geocodes
 * a point, trying Tencent first and AMap second, and then looks up its elevation. Other commands
 * pan, zoom, refresh, clear layers, toggle grid lines or swap the map provider. A download area is
 * drawn in two steps: a command handler clears the graphic layer, turns helper lines on and calls
 * MapControl's draw method, which then calls back with the shape. The callback adds the shape with
 * an area tooltip. A loaded file's features are drawn, stored in _currentFileReadResult and passed
 * to MapDownload_FillResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using ExtraControls.Controls;
using GalbeRo.WindowsForms.Markers;
using GalbeRo.CommonTypes;
using SharpKml.Dom;
using GalbeRo.AZServerGISAPI;
using System.Drawing.Imaging;
using GalbeRo.Printing;
using GalbeRo.Base.Com;
using GalbeRo.Geocoders;
using GalbeRo.Util.GPS;
using System.Linq;
using Environment = System.Environment;
using GeoUtils = GalbeRo.WindowsForms.GeoUtils;
using Geometry = GalbeRo.CommonTypes.Geometry;
using GalbeRo.Business;
using GalbeRo.Business.Util;
using GalbeRo.Business.CommonTypes;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MapForm : OfficeForm
    {
        #region 方法和事件

        #region 方法

        /// <summary>
        /// 根据经纬度去反编译地址信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_StartQueryAddress(object sender, DoWorkEventArgs e)
        {
            // The worker needs a PointLatLng argument; with none, neither the address lookup nor
            // the elevation lookup runs.
            if (e.Argument == null)
                return;

            try
            {
                try
                {
                    BeginInvoke(new MethodInvoker(delegate
                    {
                    }));
                }
                catch (Exception ex)
                {
                    LogUtil.Error(ex);
                }


                // The cast throws if the argument is not a PointLatLng; the outer catch swallows
                // it, and the elevation block below fails the same way.
                PointLatLng pntMouse = (PointLatLng)e.Argument;
                //通过腾讯地图api反编译------
                Poi addressPoi = GalbeRo.Util.GeocodingTool.TencentReGeo(pntMouse);

                // A non-empty Tencent address is accepted as is. An empty one falls through to
                // AMap, so at most two services are queried. A null result throws here and ends
                // the address part through the outer catch.
                if (!string.IsNullOrEmpty(addressPoi.Address))
                {
                    try
                    {
                        BeginInvoke(new MethodInvoker(delegate
                        {
                        }));
                    }
                    catch (Exception ex)
                    {
                        LogUtil.Error(ex);
                    }
                }
                else
                {
                    //通过高德地图api反编译------
                    addressPoi = GalbeRo.Util.GeocodingTool.AMapReGeo(pntMouse);
                    if (!string.IsNullOrEmpty(addressPoi.Address))
                    {
                        try
                        {
                            BeginInvoke(new MethodInvoker(delegate
                            {
                            }));
                        }
                        catch (Exception ex)
                        {
                            LogUtil.Error(ex);
                        }
                    }
                }
            }
            catch
            {
            }

            // Elevation is in its own try block, so a failed address lookup does not stop the
            // elevation query.
            try
            {
                PointLatLng pntEle = (PointLatLng)e.Argument;
                var ele = GalbeRo.Util.ElevationTool.GoogleMapEleWithoutKey(pntEle);
                // A null elevation result skips the UI update.
                if (ele != null)
                {
                    try
                    {
                        BeginInvoke(new MethodInvoker(delegate
                        {
                        }));
                    }
                    catch (Exception ex)
                    {
                        LogUtil.Error(ex);
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// map鼠标释放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MapControl_OnMouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse clears all drag state, so the next mouse move does not keep
            // dragging a node or marker.
            _currentDragableNode = null;
            _draggedMarker = null;
            _isMouseDown = false;
        }

        #region event operation

        /// <summary>
        /// 漫游
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void map_operation_pan_cmd_Executed(object sender, EventArgs e)
        {
            // Pan mode is reached by turning off any active toolbar tool and hiding the drawing
            // helper lines.
            MapControl.ToolBar = MapToolBar.None;
            MapControl.HelperLineOption = HelperLineOptions.DoNotShow;
        }

        /// <summary>
        /// 放大一级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void map_operation_zoomin_cmd_Executed(object sender, EventArgs e)
        {
            // Zooms one level in, for example from 12 to 13. Any limit on the range is left to
            // MapControl.
            MapControl.Zoom = MapControl.Zoom + 1;
        }

        /// <summary>
        /// 缩小一级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void map_operation_zoomout_cmd_Executed(object sender, EventArgs e)
        {
            MapControl.Zoom = MapControl.Zoom - 1;
        }

        /// <summary>
        /// 刷新地图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void map_operation_refresh_cmd_Executed(object sender, EventArgs e)
        {
            MapControl.ReloadMap();
        }


        /// <summary>
        /// 清除图层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void map_operation_clear_cmd_Executed(object sender, EventArgs e)
        {
            // Clears both the graphic layer, which holds the drawn download areas, and the marker
            // layer.
            ClearGraphicLayer();
            ClearMarkersLayer();
        }

        /// <summary>
        /// 显示或不显示网格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void map_operation_grid_cmd_Executed(object sender, EventArgs e)
        {
            // Only a SwitchButtonItem sender carries the on/off value; any other sender leaves the
            // grid setting unchanged.
            SwitchButtonItem sbi = sender as SwitchButtonItem;
            if (sbi != null)
                MapControl.ShowTileGridLines = sbi.Value;
        }

        /// <summary>
        /// Public so other forms can switch the provider. The reload makes tiles come from the new
        /// provider straight away.
        /// </summary>
        public void ChangeMapProvider(GalbeRo.MapProviders.GalbeRoProvider mapProvider)
        {
            MapControl.MapProvider = mapProvider;
            MapControl.ReloadMap();
        }

        #endregion

        #region 下载数据

        #region 下载矩形范围内数据
        /// <summary>
        /// 下载矩形范围内数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void map_download_draw_rect_cmd_Executed(object sender, EventArgs e)
        {
            PromptUtilX.PromptX(this, Properties.Resources.Dialog_30, 3, eToastPosition.TopCenter);
            // The graphic layer is cleared before a new area is drawn, so the earlier area is gone
            // from it.
            ClearGraphicLayer();

            // Helper lines are shown only while drawing; the callback hides them again once the
            // shape is finished.
            MapControl.HelperLineOption = HelperLineOptions.ShowAlways;
            // MapControl calls DrawRectangleCallBack with the finished RectLatLng once the user
            // completes the rectangle.
            MapControl.DrawRectangle(DrawRectangleCallBack);
        }

        private void DrawRectangleCallBack(RectLatLng rect)
        {
            // Top/Left become the first corner and Bottom/Right the second, with latitude first.
            // For example, Top 40, Left 116, Bottom 39, Right 117 gives (40,116) and (39,117).
            GalbeRoRectangle route = new GalbeRoRectangle(new PointLatLng(rect.Top, rect.Left), new PointLatLng(rect.Bottom, rect.Right));

            route.Name = Properties.Resources.Dialog_74;

            route.Fill = DefaultRectangleFill;  //set some visual properties
            route.Stroke = DefaultRectangleStroke;
            route.IsHitTestVisible = true;
            route.EnableRightClick = true;
            route.EnableEdit = true;

            // The rectangle is used through its GalbeRoPolygon type. Both variables refer to the
            // same object, so the title and tooltip set through polygon apply to route.
            GalbeRoPolygon polygon = route;
            // Marks the graphic as user-drawn and editable; file loading sets this flag back to
            // false.
            _startEdit = true;
            polygon.Title = Properties.Resources.Dialog_74;

            // To is nullable. Without an end point no tooltip marker is made, but the tooltip
            // position is still set.
            PointLatLng? end = polygon.To;
            if (end != null)
            {
                GalbeRoMarkerEllipse toolTipMarker = new GalbeRoMarkerEllipse(end.Value);
                // Area is formatted with two decimals and no grouping: 1234.5 becomes "1234.50"
                // and 0.5 becomes "0.50".
                toolTipMarker.ToolTipText = string.Format("面积：{0}平方米", polygon.Area.ToString("###0.00"));
                toolTipMarker.ToolTipMode = MarkerTooltipMode.Always;

                polygon.ToolTipMarker = toolTipMarker;
            }
            polygon.ToolTipPosition = MapRouteToolTipPosition.LeftTop;

            // The shape must be in the layer before its nodes are made draggable, and helper lines
            // are turned off last.
            _graphicLayer.Polygons.Add(route);
            EnableRouteNodesDragable(route);
            MapControl.HelperLineOption = HelperLineOptions.DoNotShow;
        }
        #endregion

        #region 下载多边形范围内数据
        /// <summary>
        /// 下载多边形范围内数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void map_download_draw_poly_cmd_Executed(object sender, EventArgs e)
        {
            PromptUtilX.PromptX(this, Properties.Resources.Dialog_31, 3, eToastPosition.TopCenter);
            ClearGraphicLayer();

            MapControl.HelperLineOption = HelperLineOptions.ShowAlways;
            MapControl.DrawPolygon(DrawPolygonCallBack);
        }

        private void DrawPolygonCallBack(GalbeRoPolygon polygon)
        {
            // A new polygon is built from the drawn points, and its name is then replaced by the
            // download-area resource text.
            GalbeRoPolygon route = new GalbeRoPolygon(polygon.Points, polygon.Name);
            route.Name = Properties.Resources.Dialog_75;
            route.Fill = DefaultPolygonFill;  //set some visual properties
            route.Stroke = DefaultPolygonStroke;
            route.IsHitTestVisible = true;
            route.EnableRightClick = true;
            route.EnableEdit = true;
            _startEdit = true;
            route.Title = Properties.Resources.Dialog_75;

            PointLatLng? end = route.To;
            if (end != null)
            {
                GalbeRoMarkerEllipse toolTipMarker = new GalbeRoMarkerEllipse(end.Value);
                toolTipMarker.ToolTipText = string.Format("面积：{0}平方米", route.Area.ToString("###0.00"));
                toolTipMarker.ToolTipMode = MarkerTooltipMode.Always;

                route.ToolTipMarker = toolTipMarker;
            }
            // Drawn polygons place the tooltip at the right top, while rectangles use the left
            // top.
            route.ToolTipPosition = MapRouteToolTipPosition.RightTop;
            _graphicLayer.Polygons.Add(route);
            EnableRouteNodesDragable(route);
            MapControl.HelperLineOption = HelperLineOptions.DoNotShow;

        }
        #endregion

        #region 读取本地数据文件
        /// <summary>
        /// 读取本地数据文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void map_download_read_kml_cmd_Executed(object sender, EventArgs e)
        {
            // File loading is refused with a warning when SN.Registered returns false for the
            // clipboard functions.
            if (!SN.Registered(Function.MapDataClipBoard,Function.MapDataClipBoardFromShp))
            {
                PromptUtilX.WarnX(this, "该功能尚未注册", 5, eToastPosition.MiddleCenter);
                return;
            }

            try
            {
                using (FileDialog dialog = new OpenFileDialog())
                {
                    // Names of files that do not exist are accepted here. The reader then fails,
                    // and the general catch below reports it.
                    dialog.CheckFileExists = false;
                    dialog.CheckPathExists = true;
                    dialog.AddExtension = true;
                    dialog.RestoreDirectory = true;
                    dialog.ValidateNames = true;
                    dialog.Title = Properties.Resources.Dialog_76;
                    dialog.Filter = Properties.Resources.Dialog_77;
                    dialog.FilterIndex = 1;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The layer is cleared as soon as a file is chosen, so an unsupported
                        // extension leaves the layer empty.
                        ClearGraphicLayer();
                        if (dialog.FileName.EndsWith(ExtensionUtil.Shp) || dialog.FileName.EndsWith(ExtensionUtil.Json) || dialog.FileName.EndsWith(ExtensionUtil.GeoJson))
                        {
                            GalbeRo.DataProviders.Util.ShapefileGDALReader reader = new GalbeRo.DataProviders.Util.ShapefileGDALReader(dialog.FileName);
              
                            // Douglas simplification is on unless the performance option is
                            // closed. Tolerance defaults to 0.01 and the line and polygon
                            // thresholds to 200 when unset; malformed numbers throw
                            // FormatException, caught below.
                            reader.EnableDouglas = !ApplicationConfig.FeaturesDispPerformanceClosed; 
                            reader.DouglasD = string.IsNullOrEmpty(ApplicationConfig.DouglasD) ? 0.01 : double.Parse(ApplicationConfig.DouglasD);
                            reader.DouglasLines = string.IsNullOrEmpty(ApplicationConfig.FDPLine) ? 200 : int.Parse(ApplicationConfig.FDPLine);
                            reader.DouglasPolygons = string.IsNullOrEmpty(ApplicationConfig.FDPPolygon) ? 200 : int.Parse(ApplicationConfig.FDPPolygon);
                                                  

                            DrawGeometrys(reader.GetAllFeatures());
                        }
                        else if (dialog.FileName.EndsWith(ExtensionUtil.Kml) || dialog.FileName.EndsWith(ExtensionUtil.Kmz) || dialog.FileName.EndsWith(ExtensionUtil.Gpx))
                        {
                            DrawPlaceMarks(GalbeRo.Business.Util.KmlUtil.GetPlaceMarksFromKmlFile(dialog.FileName));
                        }
                    }
                }
            }
            catch(OutOfMemoryException om)
            {  
                // After running out of memory, the partly drawn layer is removed before the error
                // is shown.
                ClearGraphicLayer();
                PromptUtilX.ErrorX(this,Properties.Resources.Dialog_24, 7, eToastPosition.MiddleCenter);
                LogUtil.Error(om);
            }
            catch (Exception ex)
            { 
                // The exception text is appended to the resource message so the user sees the
                // cause.
                PromptUtilX.ErrorX(this, Properties.Resources.Dialog_25 + ex.Message, 7, eToastPosition.MiddleCenter);
                LogUtil.Error(ex);
            }
        }

        private void DrawGeometrys(List<Geometry> geos)
        {
            // A null or empty list only warns; _currentFileReadResult and the map view stay as
            // they were.
            if (geos == null || geos.Count <= 0)
            {
                PromptUtilX.WarnX(this, Properties.Resources.Dialog_26, 5, eToastPosition.MiddleCenter);
                return;
            }

            // Keeps the read features for later download steps, replacing any earlier file's
            // result.
            _currentFileReadResult = geos;

            // The display-performance decision uses only the total count and the first geometry's
            // type.
            bool openPt = CheckIfOpenFeaturesDispPerformance(geos.Count, geos[0].GeoType);

            _startEdit = false;
            

            // The counter gives DrawGeometry a 1-based index: the first feature is 1, the second
            // 2.
            int i = 0;
            foreach (Geometry geo in geos)
            {
                i++;
                DrawGeometry(geo, i, "", openPt, false, GalbeRoMarkerGoogleType.AmbM, false);
            }

            // The fit rectangle comes from the first geometry's points only, so the view frames
            // that feature rather than the whole file.
            GalbeRo.CommonTypes.Polygon envelope = new GalbeRo.CommonTypes.Polygon();

            envelope.Points.AddRange(geos[0].Points);
            var env = envelope.Envelope;

            MapControl.SetZoomToFitRect(RectLatLng.FromLTRB(env.Left, env.Top, env.Right, env.Bottom));
            // The envelope's X is longitude and Y is latitude, so the centre is swapped into
            // PointLatLng(lat, lng).
            MapControl.Position = new PointLatLng(env.Center.Y, env.Center.X);
            MapDownload_FillResult(geos);
        }

        private void DrawPlaceMarks(List<KmlPlaceMark> placeMarks)
        {
            if (placeMarks == null || placeMarks.Count <= 0)
            {
                PromptUtilX.WarnX(this, Properties.Resources.Dialog_26, 5, eToastPosition.MiddleCenter);
                return;
            }
            // A new list is filled with each placemark's geometry in file order, giving
            // MapDownload_FillResult the same shape of input as a shapefile read.
            _currentFileReadResult = new List<Geometry>();

            // Like DrawGeometrys, the performance choice and the zoom rectangle below depend on
            // the first placemark alone.
            bool openPt = CheckIfOpenFeaturesDispPerformance(placeMarks.Count, placeMarks[0].Geometry.GeoType);

            _startEdit = false;

            int i = 0;
            foreach (var mark in placeMarks)
            {
                i++;
                // Placemark names are passed through as labels, whereas shapefile features are
                // drawn with an empty name.
                DrawGeometry(mark.Geometry, i, mark.Name, openPt, false, GalbeRoMarkerGoogleType.AmbM, false);
                _currentFileReadResult.Add(mark.Geometry);
            }

            GalbeRo.CommonTypes.Polygon envelope = new GalbeRo.CommonTypes.Polygon();
            envelope.Points.AddRange(placeMarks[0].Geometry.Points);
            var rect = envelope.Envelope;
            MapControl.SetZoomToFitRect(RectLatLng.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom));
            MapControl.Position = new PointLatLng(rect.Center.Y, rect.Center.X);
            MapDownload_FillResult(_currentFileReadResult);
        }
        #endregion

        #endregion


        #endregion

        #endregion
    }
}
