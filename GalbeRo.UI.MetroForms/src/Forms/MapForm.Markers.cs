/*
 * Handles the map form's marker commands: importing GPX tracks and routes, importing point files,
 * drawing single markers by hand, and showing or hiding the layer panel (expandableSplitter1). GPX
 * data becomes dashed routes on _graphicLayer. Points from ReadFileForm go to a new overlay
 * through readFileForm_ReadComplete, which calls DrawPoints and adds a tree entry only when
 * DrawPoints returns true. Hand drawing starts in marker_draw_marker_cmd_Executed, and the map
 * then calls DrawMarkerCallBack with the placed marker. Imported and drawn layers are both
 * registered in CustomLayers and MapControl.Overlays, and each is checked first so it is not added
 * twice.
 */
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using GalbeRo.Business.Util;
using System.Drawing;
using System.Drawing.Drawing2D;
using GalbeRo.WindowsForms.Polygon;
using GalbeRo.WindowsForms.Overlays;
using GalbeRo.WindowsForms.PolyLine;
using GalbeRo.Util;
using DevComponents.DotNetBar;
using GalbeRo.Business.Controls;
using GalbeRo.Business.Configuration;
using GalbeRo.Business.DataManager;
using GalbeRo.WindowsForms.Windows;
using System.Linq;
using GalbeRo.CommonTypes;
using GalbeRo.Forms;
using GalbeRo.Maps.Objects;
using GalbeRo.WindowsForms.Tools;
using GalbeRo.WindowsForms.Routes;
using GalbeRo.WindowsForms.VectorItems;
using GalbeRo.Core.Map;
using GalbeRo.Core.Global;
using GalbeRo.Core.Request.Entity;
using GalbeRo.Core.Request;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MapForm : OfficeForm
    {
        //读GPX文件
        private void marker_read_gpx_cmd_Executed(object sender, EventArgs e)
        {
            // CheckFileExists is false, so a typed name of a missing file is accepted;
            // File.ReadAllText then throws, and the catch below shows that as the import-failed
            // toast.
            using (FileDialog fileDialog = new OpenFileDialog())
            {
                // The dialog opens in the KML folder under the application base directory;
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes.
                fileDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "KML";
                fileDialog.CheckPathExists = true;
                fileDialog.CheckFileExists = false;
                fileDialog.AddExtension = true;
                fileDialog.DefaultExt = "gpx";
                fileDialog.ValidateNames = true;
                fileDialog.Title = @"Read GPX file";
                fileDialog.Filter = @"GPS Exchange Format(*.gpx)|*.gpx";
                fileDialog.FilterIndex = 1;
                fileDialog.RestoreDirectory = true;

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The whole file is read into one string and handed to DeserializeGPX;
                        // when that returns null, nothing is drawn and the view is not zoomed.
                        string sr = File.ReadAllText(fileDialog.FileName);
                        {
                            gpxType gpx = MapControl.Manager.DeserializeGPX(sr);
                            #region waypoints

                            if (gpx != null)
                            {
                                if (gpx.trk != null)
                                {
                                    if (gpx.trk.Length > 0)//draw track
                                    {
                                        // Each track becomes a single route: the points of all its
                                        // segments are joined in order, so a gap between segments
                                        // is drawn as a line. For example, segments of 3 and 2
                                        // points give one route of 5 points.
                                        foreach (trkType temp in gpx.trk)
                                        {
                                            List<PointLatLng> gpxroute = new List<PointLatLng>();
                                            foreach (trksegType temptrk in temp.trkseg)
                                            {
                                                foreach (wptType tempwpt in temptrk.trkpt)
                                                {
                                                    // PointLatLng takes latitude first, then longitude,
                                                    // each cast to double.
                                                    gpxroute.Add(new PointLatLng((double)tempwpt.lat, (double)tempwpt.lon));
                                                }
                                            }

                                            string name = !string.IsNullOrEmpty(temp.name) ? temp.name : string.Empty;
                                            GalbeRoRoute route = new GalbeRoRoute(gpxroute, name);
                                            // Alpha 144 of 255, width 5, dash-dot; routes below
                                            // get the same pen, so tracks and routes look alike on
                                            // the map.
                                            route.Stroke = new Pen(Color.FromArgb(144, Color.Red)) { Width = 5, DashStyle = DashStyle.DashDot };
                                            _graphicLayer.Routes.Add(route);
                                        }
                                    }
                                }
                                if (gpx.rte != null)
                                {
                                    if (gpx.rte.Length > 0)// draw route
                                    {
                                        // Each GPX route becomes one map route made of its route
                                        // points in file order.
                                        foreach (rteType temp in gpx.rte)
                                        {
                                            List<PointLatLng> gpxroute = new List<PointLatLng>();
                                            foreach (wptType tempwpt in temp.rtept)
                                            {
                                                gpxroute.Add(new PointLatLng((double)tempwpt.lat, (double)tempwpt.lon));
                                            }

                                            string name = !string.IsNullOrEmpty(temp.name) ? temp.name : string.Empty;
                                            GalbeRoRoute route = new GalbeRoRoute(gpxroute, name);
                                            route.Stroke = new Pen(Color.FromArgb(144, Color.Red)) { Width = 5, DashStyle = DashStyle.DashDot };
                                            _graphicLayer.Routes.Add(route);
                                        }
                                    }
                                }
                                // This runs once, after both loops, whenever the GPX object is not
                                // null, even if no track or route was added.
                                MapControl.ZoomAndCenterRoutes(null);
                            }

                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in reading, parsing or drawing ends here; routes already
                        // added before the failure stay on the layer.
                        PromptUtilX.ErrorX(this, "导入失败. 原因：" + ex.Message, 7, eToastPosition.MiddleCenter);
                    }
                }
            }
        }

        //读文件
        private void marker_read_file_cmd_Executed(object sender, EventArgs e)
        {
            // ReadComplete is subscribed before the modal ShowDialog so the handler can run while
            // the dialog is open; openReadFileFormButtonX_Click does the same.
            var readFileForm = new ReadFileForm();
            readFileForm.ReadComplete += readFileForm_ReadComplete;
            readFileForm.ShowDialog();
        }

        // 绘制点
        private void marker_draw_marker_cmd_Executed(object sender, EventArgs e)
        {
            // The warning that drawing is not supported at precision level 1 is shown each time,
            // before drawing mode is entered.
            PromptUtilX.PromptX(this, "绘图功能在精度级别为【1级】时不支持！请先设置其他精度级别!", 3, eToastPosition.TopCenter);
            // The toolbar state is set first, then the map is asked to let the user place a marker
            // and hand it to DrawMarkerCallBack.
            MapControl.ToolBar = MapToolBar.DrawMarker;
            MapControl.DrawMarker(DrawMarkerCallBack);
        }

        //点绘制完成回调
        private void DrawMarkerCallBack(GalbeRoMarker marker)
        {
            // Only the drawn marker's position is used; a new marker with the dialog's style takes
            // its place, and nothing is added unless the dialog returns Yes.
            MarkerSettingMsgBox msgBox = new MarkerSettingMsgBox(marker.Position, CustomLayers);

            if (msgBox.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                GalbeRoMarkerGoogle pMarker = new GalbeRoMarkerGoogle(marker.Position, msgBox.MarkerStyle);
                pMarker.IsHitTestVisible = true;

                pMarker.EnableRightClick = true;
                pMarker.Properties = msgBox.Properties;

                foreach (var item in msgBox.Properties)
                {
                    // Builds one "key：value" line per property, e.g. Name=A and Type=B give
                    // "Name：A\r\nType：B\r\n".
                    pMarker.ToolTipText += $"{item.Key}：{item.Value}\r\n";
                }
                pMarker.ToolTipMode = msgBox.TooltipMode;

                // The dialog may return an existing layer or a new one; it is registered in
                // CustomLayers by Id if that Id is not there yet.
                GalbeRoOverlay layer = msgBox.ModifiedLayer;

                if (CustomLayers.ContainsKey(layer.Id) == false)
                    CustomLayers.Add(layer.Id, layer);

                bool isNewLayer = false;
                // isNewLayer records whether the overlay was just put on the map, so the panel
                // below is expanded only for a new layer.
                if (MapControl.Overlays.Contains(layer) == false)
                {
                    isNewLayer = true;
                    MapControl.Overlays.Add(layer);
                    MapControl.Refresh();
                }
                layer.Markers.Add(pMarker);

                // The tree entry is created once per layer Id; UpdateFeaturesCount then sets the
                // current marker count, which after a first add equals the count just given.
                if (HasLayer(layer.Id) == false)
                {
                    AddLayerToTree(layer.Name, layer.Id, layer.Markers.Count, pMarker.Style.ToString());
                }
                UpdateFeaturesCount(layer.Id, layer.Name, layer.Markers.Count);

                // Layers created by file import carry the LOCAL_GRAP_ prefix (see
                // readFileForm_ReadComplete); their style entry is set to this marker's style.
                if (layer.Id.Contains("LOCAL_GRAP_"))
                {
                    UpdateLayerStyle(layer.Id, pMarker.Style.ToString());
                }

                if (expandableSplitter1.Expanded == false && isNewLayer)
                {
                    expandableSplitter1.Expanded = true;
                }
            }
        }

        //图层管理
        private void marker_layer_manage_cmd_Executed(object sender, EventArgs e)
        {
            // Works as a toggle: a hidden panel is shown and expanded; a visible one is collapsed
            // and then hidden.
            if (expandableSplitter1.Visible == false)
            {
                ShowLayerControl();
                return;
            }

            if (expandableSplitter1.Expanded)
            {
                expandableSplitter1.Expanded = false;
            }
            expandableSplitter1.Visible = false;
        }

        //显示图层控件
        private void ShowLayerControl()
        {
            expandableSplitter1.Visible = true;

            if (expandableSplitter1.Expanded == false)
                expandableSplitter1.Expanded = true;
        }

        private void openReadFileFormButtonX_Click(object sender, EventArgs e)
        {
            var readFileForm = new ReadFileForm();
            readFileForm.ReadComplete += readFileForm_ReadComplete;
            readFileForm.ShowDialog();
        }

        private void readFileForm_ReadComplete(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a ReadFileForm makes this cast throw, which the catch below
                // reports; a null sender passes the cast and nothing happens.
                ReadFileForm form = (ReadFileForm)sender;
                if (form != null)
                {
                    // A null list and an empty list both end in the same "no data imported"
                    // prompt.
                    if (form.FileEntity.Points != null)
                    {
                        if (form.FileEntity.Points.Count > 0)//有数据的时候
                        {
                            PromptUtilX.PromptX(this, string.Format("导入数据{0}条!", form.FileEntity.Points.Count), 5, eToastPosition.MiddleCenter);
                            expandableSplitter1.Visible = true;
                            if (expandableSplitter1.Expanded == false)
                                expandableSplitter1.Expanded = true;

                            // Each import gets its own layer, with a GUID after the LOCAL_GRAP_
                            // prefix that DrawMarkerCallBack checks.
                            var layer = new GalbeRoOverlay("LOCAL_GRAP_" + Guid.NewGuid());
                            // On failure DrawPoints has already logged and shown the error, and
                            // the layer is left unnamed and out of the tree.
                            if (this.DrawPoints(layer, form.FileEntity))
                            {
                                var fileName = form.FileEntity.FileName;
                                layer.Name = fileName;
                                // Points[0] exists because Count > 0 was checked above; the map is
                                // centred on it and CurrentCenter is kept in step.
                                MapControl.Position = form.FileEntity.Points[0].Point;
                                CurrentCenter = MapControl.Position;//记录当前中心点

                                AddLayerToTree(fileName, layer.Id, form.FileEntity.Points.Count, form.FileEntity.MarkerStyle.ToString());
                            }
                        }
                        else
                        {
                            PromptUtilX.PromptX(this, "没有导入数据!", 5, eToastPosition.MiddleCenter);
                        }
                    }
                    else
                    {
                        PromptUtilX.PromptX(this, "没有导入数据!", 5, eToastPosition.MiddleCenter);
                    }
                }
            }
            catch (Exception ex)
            {
                string logContext = "导入时间异常.原因：" + ex.Message;
                LogUtil.Error(logContext, ex);
                PromptUtilX.ErrorX(this, logContext, 7, eToastPosition.MiddleCenter);
            }
        }

        /// <summary>
        /// Returns true after every point is added as a marker and the layer is registered and
        /// refreshed; any exception is logged and shown, and false is returned.
        /// </summary>
        private bool DrawPoints(GalbeRoOverlay layer, FileEntity fileEntity)
        {
            bool antiColl;
            try
            {
                var pointList = new List<PointLatLngWithProperty>();
                fileEntity.Points.ForEach(pointList.Add);
                // Tooltip text and tooltip mode are set only when this check returns true and a
                // point has properties; otherwise markers keep their properties but get no
                // tooltip.
                antiColl = this.CheckIfOpenFeaturesDispPerformance(pointList.Count);
                foreach (var pointValue in pointList)
                {
                    GalbeRoMarkerGoogle pMarker = new GalbeRoMarkerGoogle(pointValue.Point, fileEntity.MarkerStyle);
                    pMarker.IsHitTestVisible = true;
                    pMarker.EnableRightClick = true;
                    pMarker.Properties = pointValue.Properties;

                    if (antiColl && pointValue.Properties != null)
                    {
                        foreach (var item in pointValue.Properties)
                        {
                            // An empty key gives just the value, e.g. ("", "X") gives "X\r\n"
                            // while ("City", "Y") gives "City：Y\r\n".
                            if (string.IsNullOrEmpty(item.Key))
                            {
                                pMarker.ToolTipText += $"{item.Value}\r\n";
                                continue;
                            }
                            pMarker.ToolTipText += $"{item.Key}：{item.Value}\r\n";
                        }
                        pMarker.ToolTipMode = fileEntity.TooltipMode;
                    }

                    layer.Markers.Add(pMarker);
                }

                // Registration happens after all markers are created, so a failure in the loop
                // leaves the layer out of CustomLayers and off the map.
                if (CustomLayers.ContainsKey(layer.Id) == false)
                    CustomLayers.Add(layer.Id, layer);

                if (MapControl.Overlays.Contains(layer) == false)
                    MapControl.Overlays.Add(layer);

                // On success the map is refreshed every time, even when the overlay was already
                // present.
                MapControl.Refresh();
                return true;
            }
            catch (Exception ex)
            {
                string errMsg = "可视化时发生异常.原因：" + ex.Message;
                LogUtil.Error(errMsg, ex);
                PromptUtilX.ErrorX(this, errMsg, 7, eToastPosition.MiddleCenter);
                return false;
            }
        }
    }
}
