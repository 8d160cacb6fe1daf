/*
 * Connects the map control's events to this form's handlers and keeps the form's view state in
 * step with the map. Position and zoom changes are copied into CurrentCenter and CurrentLevel,
 * except for the Baidu3DMap provider, and zoom changes refresh the level, scale and resolution
 * text. Right-clicks on markers and routes build a context menu each time, and each menu item's
 * Tag carries the clicked object to its handler. The marker edit and delete handlers find the
 * owning layer in CustomLayers before changing it. A polygon double-click opens the download form.
 * None of the handlers run until InitEvents has subscribed them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GalbeRo.WindowsForms;
using GalbeRo.MapProviders;
using GalbeRo.Business.Util;
using System.Reflection;
using GalbeRo.Business.Porject;
using GalbeRo.Business.生产管理;
using System.Globalization;
using GalbeRo.CommonDataEntity;
using GalbeRo.Business.Util.ControlUtil;
using System.Drawing;
using GalbeRo.Business.用户设置;
using GalbeRo.CommonDataEntity.PanelStateSave;
using DevComponents.DotNetBar.Rendering;
using GalbeRo.Business.Download;
using GalbeRo.Business.DownLoad;
using GalbeRo.Business.Layer.图层.SceneLayers;
using GalbeRo.Business.大比例尺数据.LayerSets;
using GalbeRo.Business.基础设施;
using GalbeRo.Business.Layer.图层.LayerInfo;
using LicenseInfo = GalbeRo.Business.Util.LicenseInfo;

namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// When MapDownload_IsSheetLinesChecked returns true, the zoom handler passes CurrentLevel to
    /// MapDownload_InitSheetLinesScale.
    /// </summary>
    public delegate void MapDownload_InitSheetLinesScale_Delegate(double level);
    public delegate bool MapDownload_IsSheetLinesChecked_Delegate();

    /// <summary>
    /// 绘制地图的窗体
    /// </summary>
    public partial class MapForm : OfficeForm
    {
        #region 定位功能

        /// <summary>
        /// 根据本机IP位置定位地图
        /// </summary>
        public bool IPLocation()
        {
            Placemark p = IPLocationTool.BaiduIpLocation();
            // An empty point means the lookup failed, and the map keeps its current position and
            // zoom.
            if (p.Point.IsEmpty)//定位失败
            {
                return false;
            }
            // On success the map centres on the located point at a fixed zoom of 12, whatever the
            // previous zoom was.
            MapControl.Position = p.Point;
            MapControl.Zoom = 12;
            return true;
        }
        #endregion

        #region 初始化相关事件
        /// <summary>初始化地图控件的相关事件</summary>
        private void InitEvents()
        {
            // Each += adds a new subscription, so calling InitEvents twice would make every
            // handler run twice per event.
            MapControl.OnPolygonLeave += MapControl_OnPolygonLeave;
            MapControl.OnTileLoadComplete += MapControl_OnTileLoadComplete;
            MapControl.OnTileLoadStart += MapControl_OnTileLoadStart;
            MapControl.OnPolygonDoubleClick += MapControl_OnPolygonDoubleClick;
            MapControl.OnRouteClick += MapControl_OnRouteClick;
            MapControl.OnRouteLeave += MapControl_OnRouteLeave;
            MapControl.OnMapZoomChanged += MapControl_OnMapZoomChanged;
            MapControl.OnMapTypeChanged += MapControl_OnMapTypeChanged;
            MapControl.OnPolygonEnter += MapControl_OnPolygonEnter;

            MapControl.OnPositionChanged += MapControl_OnPositionChanged;//地图移动鼠标位置事件
            MapControl.MouseUp += MapControl_OnMouseUp;//地图控件抬起鼠标事件
            MapControl.MouseDown += MapControl_OnMouseDown;//地图控件按下鼠标事件
            MapControl.OnMarkerEnter += MapControl_OnMarkerEnter;//鼠标焦点滑过Marker事件
            MapControl.MouseMove += MapControl_OnMouseMove;//鼠标在地图控件滑动事件
            MapControl.OnPolygonClick += MapControl_OnPolygonClick;
            MapControl.OnMarkerLeave += MapControl_OnMarkerLeave;//鼠标焦点离开Marker事件
            MapControl.OnMarkerClick += MapControl_OnMarkerClick;//Marker点击事件
            MapControl.OnRouteEnter += MapControl_OnRouteEnter;
        }
        /// <summary>切换地图类型事件</summary>
        private void MapControl_OnMapTypeChanged(GalbeRoProvider MapProvider)
        {
            InitPositionAndZoomByMapProviderType(MapProvider);//按地图类型-确保地图Zoom与Postion有效
        }
        /// <summary>地图控件开始下载地图瓦片</summary>
        private void MapControl_OnTileLoadStart()
        {
            // When OnTileLoadCmd is null the event is ignored; otherwise the delegate is queued
            // onto the form's UI thread.
            if (OnTileLoadCmd == null) return;
            MethodInvoker method = delegate() { };
            try
            {
                // BeginInvoke throws if the form's window handle has not been created or has been
                // destroyed; the catch only logs, so tile loading goes on.
                BeginInvoke(method);
            }
            catch (Exception eX)
            {
                LogUtil.Error(eX);
            }
        }
        /// <summary>地图控件完成下载地图瓦片</summary>
        private void MapControl_OnTileLoadComplete(long ElapsedMilliseconds)
        {
            // Same behaviour as the tile-start handler.
            if (OnTileLoadCmd == null) return;
            MethodInvoker method = delegate() { };
            try
            {
                BeginInvoke(method);
            }
            catch (Exception eX)
            {
                LogUtil.Error(eX);
            }
        }

        /// <summary>位置改变时的事件</summary>
        private void MapControl_OnPositionChanged(PointLatLng point)
        {
            // For Baidu3DMap the reported point is not stored, and CurrentCenter keeps its earlier
            // value.
            if (MapControl.MapProvider != GalbeRoProviders.Baidu3DMap)//百度三维特殊处理
            {
                CurrentCenter = point;
            }
        }

        /// <summary>地图控件比例尺改变</summary>
        private void MapControl_OnMapZoomChanged()
        {
            // For Baidu3DMap CurrentLevel is not updated here, so the sheet-line refresh and the
            // label below use the earlier level.
            if (MapControl.MapProvider != GalbeRoProviders.Baidu3DMap)
            {
                CurrentLevel = MapControl.Zoom;
            }
            if (MapDownload_IsSheetLinesChecked())
            {
                MapDownload_InitSheetLinesScale(CurrentLevel);
            }
            try
            {
                // The suffix goes after the resolution: "/1ms" when the projection is EPSG 4326
                // (WGS 84 latitude/longitude), and "/0ms" for any other EPSG code.
                string timeInMilliseconds = "/0ms";
                if (MapControl.MapProvider.Projection.EpsgCode == 4326) timeInMilliseconds = "/1ms";

                // The level is turned into an invariant string and parsed as an int, so a
                // fractional level such as "12.5" makes int.Parse throw. The catch then logs it
                // and leaves the label unchanged. At level 12 the text reads "Level:12
                // (比例尺:1:<scale with no decimals>)(像素值:<resolution with two decimals>/0ms)".
                OnMapZoomChangedCmd.Text = string.Format("Level:{0} (比例尺:{1})(像素值:{2})", this.CurrentLevel,
                            "1:" + this.MapControl.MapProvider.Projection.GetLevelScale(int.Parse(this.CurrentLevel.ToString(CultureInfo.InvariantCulture))).ToString("f0"),
                            this.MapControl.MapProvider.Projection.GetLevelResolution(int.Parse(this.CurrentLevel.ToString(CultureInfo.InvariantCulture))).ToString("f2") + timeInMilliseconds
                            );
            }
            catch (Exception e)
            {
                LogUtil.Error(e);
            }
        }
        #endregion

        #region Marker右键操作事件

        private void MapControl_OnMarkerClick(GalbeRoMarker item, MouseEventArgs e)
        {
                // Only right-clicks on markers with EnableRightClick open a menu; all other clicks
                // are ignored here.
                if (item != null && item.EnableRightClick == true && e.Button == MouseButtons.Right)
                {
                    ToolStripDropDown ts = new ToolStripDropDown();
                    ToolStripItem editItem = new ToolStripButton("修改");
                    editItem.Tag = item;
                    ToolStripItem delItem = new ToolStripButton("删除");
                    delItem.Tag = item;

                    #region 属性
                    // The tooltip text becomes the first menu row only when it is non-empty. That
                    // row has no click handler, so it only displays the text.
                    string str = "";
                    if (!string.IsNullOrEmpty(item.ToolTipText))
                    {
                        str = item.ToolTipText;
                    }
                    else
                    {
                        str = "";
                    }
                    string strbody = str;
                    if (!string.IsNullOrEmpty(strbody))
                    {
                        ToolStripItem showAttributeItem = new ToolStripButton(strbody);
                        ts.Items.Add(showAttributeItem);
                    }
                    #endregion
                    // The Edit and Delete rows follow, each tagged with the clicked marker.
                    ts.Items.Add(editItem);
                    ts.Items.Add(delItem);
                    editItem.Click += EditMarker;
                    delItem.Click += DelMarker;
                    ts.Show(this, e.Location);
                }
        }
        /// <summary>修改点文档-文件夹</summary>
        private void EditMarker(object sender, EventArgs e)
        {
            ToolStripItem tsItem = (ToolStripItem)sender;
            // The Tag was set to the clicked marker; this cast throws if that marker is not a
            // GalbeRoMarkerGoogle.
            GalbeRoMarkerGoogle item = (GalbeRoMarkerGoogle)tsItem.Tag;
            // Only the first layer whose Markers contains the marker is used. If no layer contains
            // it, nothing happens.
            foreach (var m in CustomLayers)
            {
                if (m.Value.Markers != null && m.Value.Markers.Contains(item))
                {
                    var setting = new MarkerSettingMsgBox(item, m.Value);
                    setting.TitleText = (string.IsNullOrEmpty(item.ToolTipText) ? "" : item.ToolTipText);//添加标题抬头
                    // Any dialog result other than Yes leaves the marker unchanged.
                    if (setting.ShowDialog() == DialogResult.Yes)
                    {
                        // A new marker is built at the old position with the chosen style instead
                        // of changing the existing one.
                        var newMarker = new GalbeRoMarkerGoogle(item.Position, setting.MarkerStyle);

                        newMarker.IsHitTestVisible = true;
                        newMarker.Properties = setting.Properties;
                        var newMarker2 = newMarker;
                        if (setting.Properties != null)
                            foreach (var k in setting.Properties)
                            {
                                // The tooltip is rebuilt with one "key:value" line per property,
                                // each ending in Environment.NewLine. For example, {Name:A,
                                // Type:B} gives "Name:A", newline, "Type:B", newline.
                                newMarker2.ToolTipText += string.Format("{0}:{1}{2}", k.Key, k.Value, Environment.NewLine);//重新生成ToolTip
                            }

                        newMarker2.ToolTipMode = setting.TooltipMode;
                        // The old marker is removed before the new one is added, so the edited
                        // marker moves to the end of the layer's collection.
                        m.Value.Markers.Remove(item);
                        m.Value.Markers.Add(newMarker2);
                    }
                    // The loop stops at the owning layer whether or not the dialog was confirmed.
                    break;
                }
            }
        }

        /// <summary>
        /// 删除Marker永久点-文件夹
        /// </summary>
        private void DelMarker(object sender, EventArgs e)
        {
            ToolStripItem tsItem = (ToolStripItem)sender;
            // As in EditMarker, the cast throws if the tagged marker is not a GalbeRoMarkerGoogle.
            GalbeRoMarkerGoogle item = (GalbeRoMarkerGoogle)tsItem.Tag;

            // Only a Yes answer continues; the confirmation comes before any layer is searched.
            if (PromptUtil.Warn("操作提示", "是否确认删除该地标？", MessageBoxButtons.YesNo) != DialogResult.Yes) return;

            foreach (var m in CustomLayers)
            {
                if (m.Value.Markers != null && m.Value.Markers.Contains(item))
                {
                    m.Value.Markers.Remove(item);
                    // The layer's displayed feature count is refreshed with its new count. Editing
                    // does not need this, because it keeps the count the same.
                    UpdateFeaturesCount(m.Value.Id, m.Value.Name, m.Value.Markers.Count);
                    break;
                }
            }
        }

        #endregion

        #region Route右键操作事件

        /// <summary>路线点击事件</summary>
        private void MapControl_OnRouteClick(GalbeRoRoute item, MouseEventArgs e)
        {
                if (item != null && item.EnableRightClick == true && e.Button == MouseButtons.Right)
                {
                    ToolStripDropDown ts = new ToolStripDropDown();
                    ToolStripItem exportItem = new ToolStripButton("导出");
                    ToolStripItem startItem = new ToolStripButton("开始编辑");
                    ToolStripItem stopItem = new ToolStripButton("停止编辑");
                    // Start is enabled only when this route is not being edited and no edit is
                    // under way (_startEdit false). Stop is enabled only when this route is being
                    // edited and _startEdit is true, so only one route edit runs at a time.
                    startItem.Enabled = (!item.EnableEdit && !_startEdit);
                    stopItem.Enabled = (item.EnableEdit && _startEdit);

                    exportItem.Tag = item;
                    startItem.Tag = item;
                    stopItem.Tag = item;
                    ts.Items.Add(exportItem);
                    ts.Items.Add(startItem);
                    ts.Items.Add(stopItem);
                    // The handlers are attached by index, which must match the order of the Add
                    // calls above: export, start, stop.
                    ts.Items[0].Click += ExportKml;
                    ts.Items[1].Click += StartEdit;
                    ts.Items[2].Click += StopEdit;
                    ts.Show(this, e.Location);
                }
        }
        #endregion

        #region Polygon事件

        /// <summary>多边形双击事件-打开下载框</summary>
        private void MapControl_OnPolygonDoubleClick(GalbeRoPolygon item, MouseEventArgs e)
        {
            try
            {
                // A right-button double-click returns before RectifyDrag is called.
                if (e.Button == MouseButtons.Right)
                {
                    return;
                }
                if (item != null)//鼠标点击的是多边形
                {
                    // The download form opens only for polygons with EnableDoubleClick, but the
                    // toolbar switches to Hand for any polygon that was hit.
                    if (item.EnableDoubleClick == true)
                    {
                        this.OpenDownloadForm(item, false);
                    }
                    MapControl.ToolBar = MapToolBar.Hand;//改为拖动地图
                }
                // This runs after any non-right double-click, even when no polygon was hit.
                MapControl.RectifyDrag();

            }
            catch (Exception ex)
            {
                // Failures are logged and also shown to the user as a centred toast, so the form
                // stays open.
                string errMsg = "地图多边形双击弹出下载框失败：" + ex.Message;
                LogUtil.Error(errMsg, ex);
                PromptUtilX.ErrorX(this, errMsg, 7, DevComponents.DotNetBar.eToastPosition.MiddleCenter);
            }
        }

        #endregion
    }
}
