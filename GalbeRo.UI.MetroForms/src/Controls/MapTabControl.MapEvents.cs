/*
 * Partial class code for MapTabControl that sets the initial view when the map provider changes
 * and handles the map's mouse and overlay events. InitPositionAndZoomByMapProviderType resets
 * which toolbar items and tabs are enabled, applies the provider's zoom limits, then picks a zoom
 * and center by provider type. MapControl_OnPositionChanged and MapControl_OnMapZoomChanged keep
 * CurrentCenter and CurrentLevel updated, except while the Baidu 3D map is shown.
 * SynchroniseMapState and the default provider branch read those values back, so the last normal
 * view can be restored. Right-clicks on markers, routes and polygons open a new context menu each
 * time, with each button's Tag holding the clicked overlay for its handler.
 */
using GalbeRo.MapProviders;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;
using GalbeRo.UI.MetroForms.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// 调用MetroUI风格封装的地图
    /// </summary>
    public partial class MapTabControl : UserControl
    {
        #region 设置自定义地图,初始化经纬度和地图级别
        /// <summary>
        /// Sets the start view for a provider. Controls are enabled first so that any provider
        /// other than Baidu 3D undoes what the Baidu 3D branch disables. Each branch is tested in
        /// order and the first match wins. Only the final branch uses the saved CurrentLevel and
        /// CurrentCenter; the others always jump to a fixed region view.
        /// </summary>
        private void InitPositionAndZoomByMapProviderType(GalbeRoProvider mapProvider)
        {
            #region 控制界面访问权限
            // Every enable step here has a matching disable step in the Baidu 3D branch. Keep the
            // two lists in step when adding a control.
            this.cityChangeGroupPanel.Visible = false;
            this.barGpx.Enabled = true;
            this.barReadFile.Enabled = true;
            this.barPOIDownload.Enabled = true;
            this.regionDownloadPanel.Enabled = true;
            this.superTabItem1.Enabled = true;
            this.superTabItem2.Enabled = true;
            this.superTabItem4.Enabled = true;
            this.kmlDownloadButtonX.Enabled = true;
            #endregion

            // Zoom limits are applied before Zoom is set below, so the zoom chosen by a branch
            // falls inside the new provider's range. A provider with no MaxZoom gets 24.
            MapControl.MinZoom = mapProvider.MinZoom;
            MapControl.MaxZoom = mapProvider.MaxZoom.HasValue ? mapProvider.MaxZoom.Value : 24;

            #region 初始化经纬度和地图级别
            int? maxZoom;
            // Dynamic providers give their own bounds, so no fixed center is needed. The view
            // opens at the middle zoom and the center of those bounds.
            if (mapProvider is IDynamicProvider)
            {
                int minZoom = mapProvider.MinZoom;
                if (minZoom == 0)
                {
                    minZoom = 1;
                }
                maxZoom = mapProvider.MaxZoom ?? 24;
                // A null MaxZoom is read as 24, the same default used above. Integer division
                // rounds down: min 0 (lifted to 1) and max 18 give 1 + 17 / 2 = 9.
                MapControl.Zoom = (minZoom + (maxZoom - minZoom) / 2).Value;

                // The earlier "is" check means this "as" cast cannot be null here.
                IDynamicProvider dynamicProvider = mapProvider as IDynamicProvider;
                MapControl.Position = dynamicProvider.GetBounds().LocationMiddle;
            }
            else if (mapProvider is TiandiTuShanDongAggDigitalMapProvider
                || mapProvider is TiandituShanDongSatelliteMapProvider
                || mapProvider is TiandiTuShanDongSatelliteHybridMapProvider)
            {
                MapControl.Zoom = 8;

                //临沂中心位置
                MapControl.Position = new PointLatLng(36.227416992187501, 117.83935546875);
            }
            else if (mapProvider is TiandiTuJiangSuMapProviderWithAnno
                || mapProvider is TiandiTuJiangSuSatelliteMapProvider
                || mapProvider is TiandiTuJiangSuHybridMapProvider)
            {
                MapControl.Zoom = 8;

                //江苏中心位置
                MapControl.Position = new PointLatLng(32.796510109516667, 120.09155273437501);
            }
            else if (mapProvider is TiandiTuXuZhouMapProviderWithAnno
                || mapProvider is TiandiTuXuZhouSatelliteMapProvider
                || mapProvider is TiandiTuXuZhouHybridMapProvider
                || mapProvider is TiandiTuXuZhouAnnoProvider)
            {
                MapControl.Zoom = 10;

                //徐州中心位置
                MapControl.Position = new PointLatLng(34.26189422607422, 117.18515396118164);
            }
            else if (mapProvider is TiandiTuFengXianSatelliteMapProvider
                || mapProvider is TiandiTuFengXianHybridMapProvider)
            {
                MapControl.Zoom = 12;//分析矢量图

                //丰县中心位置
                MapControl.Position = new PointLatLng(34.69696193933487, 116.59289002418517);
            }
            else if (mapProvider is TiandiTuPeiXianSatelliteMapProvider
                || mapProvider is TiandiTuPeiXianHybridMapProvider)
            {
                MapControl.Zoom = 12;

                //沛县中心位置
                MapControl.Position = new PointLatLng(34.729057252407074, 116.9371783733368);
            }
            else if (mapProvider is TiandiTuPiZhouSatelliteMapProvider
                || mapProvider is TiandiTuPiZhouHybridMapProvider)
            {
                MapControl.Zoom = 12;

                //邳州中心位置
                MapControl.Position = new PointLatLng(34.3183279037476, 117.962511777878);
            }
            else if (mapProvider is TiandiTuSuiNingSatelliteMapProvider
                || mapProvider is TiandiTuSuiNingHybridMapProvider)
            {
                MapControl.Zoom = 12;

                //睢宁中心位置
                MapControl.Position = new PointLatLng(33.8991737365723, 117.951107025146);
            }
            else if (mapProvider is TiandiTuXinYiSatelliteMapProvider
                || mapProvider is TiandiTuXinYiHybridMapProvider)
            {
                MapControl.Zoom = 12;

                //新沂中心位置
                MapControl.Position = new PointLatLng(34.3691825866699, 118.345756530762);
            }
            else if (mapProvider is TiandiTuZheJiangMapProviderWithAnno
                || mapProvider is TiandiTuZheJiangAnnoProvider
                || mapProvider is TiandiTuZheJiangSatelliteMapProvider
                || mapProvider is TiandiTuZheJiangHybridMapProvider)
            {
                MapControl.Zoom = 8;

                //浙江省中心位置
                MapControl.Position = new PointLatLng(29.16870117187501, 120.08056640625001);
            }
            else if (mapProvider is TiandiTuJinHuaMapProviderWithAnno
                || mapProvider is TiandiTuJinHuaSatelliteMapProvider
                || mapProvider is TiandiTuJinHuaHybridMapProvider)
            {
                MapControl.Zoom = 10;

                //金华中心位置
                MapControl.Position = new PointLatLng(29.078750610351602, 119.64694976806641);
            }
            else if (mapProvider is TiandituChongQingMapProvider
                || mapProvider is TiandituChongQingSatelliteMapProvider
                || mapProvider is TiandituChongQingHybridMapProvider
                || mapProvider is TiandituChongQingTerrainMapProvider)
            {
                MapControl.Zoom = 8;

                //重庆中心位置
                MapControl.Position = new PointLatLng(29.53373600738139604, 106.5052413940429688);
            }
            else if (mapProvider is TiandituSiChuanMapProvider
                || mapProvider is TiandituSiChuanSatelliteMapProvider
                || mapProvider is TiandituSiChuanHybridMapProvider
                || mapProvider is TiandituChengDuMapProvider
                || mapProvider is TiandituChengDuSatelliteMapProvider
                || mapProvider is TiandituChengDuHybridMapProvider)
            {
                MapControl.Zoom = 9;

                //四川中心位置
                MapControl.Position = new PointLatLng(30.72875976562501, 103.742523193359375);
            }
            else if (mapProvider is TiandituAnHuiAnnoMapProvider
                || mapProvider is TiandituAnHuiSatelliteMapProvider
                || mapProvider is TiandituAnHuiHybridMapProvider)
            {
                MapControl.Zoom = 7;

                //安徽中心位置
                MapControl.Position = new PointLatLng(31.849365234375, 117.213134765625);
            }
            else if (mapProvider is TiandituYaanSatelliteMapProvider)
            {
                // Zooms close in on the first of three county points and adds one marker per
                // county. Each marker shows its tooltip at all times.
                MapControl.Zoom = 13;

                //芦山县中心位置
                PointLatLng ap_lyx = new PointLatLng(30.144084, 102.92826);
                //雅安市天全县       
                PointLatLng tq_glx = new PointLatLng(30.066713, 102.758317);
                //雅安市宝兴县       
                PointLatLng bx_glx = new PointLatLng(30.368126, 102.814531);
                
                MapControl.Position = ap_lyx;
                // Markers are added through MapControl.AddMarker, not through customLayers. The
                // edit and delete handlers only search customLayers, so those menus cannot change
                // these markers.
                var lyx = new GalbeRoMarkerGoogle(ap_lyx, GalbeRoMarkerGoogleType.application_double);
                lyx.ToolTipText = "芦山县";
                lyx.ToolTipMode = MarkerTooltipMode.Always;

                var tqx = new GalbeRoMarkerGoogle(tq_glx, GalbeRoMarkerGoogleType.application_double);
                tqx.ToolTipText = "天全县";
                tqx.ToolTipMode = MarkerTooltipMode.Always;

                var bxx = new GalbeRoMarkerGoogle(bx_glx, GalbeRoMarkerGoogleType.application_double);
                bxx.ToolTipText = "宝兴县";
                bxx.ToolTipMode = MarkerTooltipMode.Always;

                MapControl.AddMarker(lyx);
                MapControl.AddMarker(tqx);
                MapControl.AddMarker(bxx);
            }
            else if (mapProvider is TiandituGuangDongMapProvider
                || mapProvider is TiandituGuangDongSatelliteMapProvider
                || mapProvider is TiandituGuangDongHybridMapProvider)
            {
                MapControl.Zoom = 7;

                //广东中心位置
                MapControl.Position = new PointLatLng(23.1591796875, 113.2470703125);
            }
            else if (mapProvider is TiandituXinJiangMapProvider
                || mapProvider is TiandituXinJiangSatelliteMapProvider
                || mapProvider is TiandituXinJiangHybridMapProvider)
            {
                MapControl.Zoom = 7;

                //新疆中心位置
                MapControl.Position = new PointLatLng(41.6162109375, 86.28662109375);
            }
            else if (mapProvider is TiandituHaiNanMapProvider
                || mapProvider is TiandituHaiNanSatelliteMapProvider
                || mapProvider is TiandituHaiNanHybridMapProvider)
            {
                MapControl.Zoom = 7;

                //海南中心位置
                MapControl.Position = new PointLatLng(19.1436767578125, 109.797363281250053);
            }
            else if (mapProvider is TiandituHuBeiMapProvider
                || mapProvider is TiandituHuBeiSatelliteMapProvider
                || mapProvider is TiandituHuBeiHybridMapProvider)
            {
                MapControl.Zoom = 7;

                //湖北中心位置
                MapControl.Position = new PointLatLng(30.60791015625, 114.29077148437505);
            }
            else if (mapProvider is TiandituBeiJingMapProvider
                || mapProvider is TiandituBeiJingSatelliteMapProvider
                || mapProvider is TiandituBeiJingHybridMapProvider)
            {
                MapControl.Zoom = 9;

                //北京中心位置
                MapControl.Position = new PointLatLng(40.14404296875, 116.38916015625);
            }
            else if (mapProvider is TiandituYunNanMapProvider
                || mapProvider is TiandituYunNanSatelliteMapProvider
                || mapProvider is TiandituYunNanHybridMapProvider
                || mapProvider is TiandituYunNanTerrainMapProvider
                || mapProvider is TiandituYunNanTerrainNoAnnoMapProvider)
            {
                MapControl.Zoom = 7;

                //云南中心位置
                MapControl.Position = new PointLatLng(25.037841796875, 101.535644531250053);
            }
            else if (mapProvider is TiandituHuNanMapProvider
                || mapProvider is TiandituHuNanSatelliteMapProvider
                || mapProvider is TiandituHuNanHybridMapProvider)
            {
                MapControl.Zoom = 7;

                //湖南中心位置
                MapControl.Position = new PointLatLng(27.42187500000002, 111.48925781250005);
            }
            else if (mapProvider is TiandituHeilongjiangMapProvider
                || mapProvider is TiandituHeilongjiangSatelliteMapProvider
                || mapProvider is TiandituHeilongjiangHybridMapProvider)
            {
                MapControl.Zoom = 6;

                //黑龙江中心位置
                MapControl.Position = new PointLatLng(48.18603515625, 128.298339843750007);
            }
            else if (mapProvider is Baidu3DMapProvider)
            {
                //百度3D城市显示
                this.cityChangeGroupPanel.Visible = true;
                // Turns off download, file, GPX and tab features while the 3D city view is shown.
                // The reset at the top of this method turns them back on when another provider is
                // chosen.
                this.barGpx.Enabled = false;
                this.barReadFile.Enabled = false;
                this.barPOIDownload.Enabled = false;
                this.regionDownloadPanel.Enabled = false;
                this.superTabItem1.Enabled = false;
                this.superTabItem2.Enabled = false;
                this.superTabItem4.Enabled = false;
                this.kmlDownloadButtonX.Enabled = false;
                // Position and zoom set here are not saved into CurrentCenter or CurrentLevel.
                // MapControl_OnPositionChanged and MapControl_OnMapZoomChanged skip Baidu3DMap, so
                // the last normal view stays stored.
                MapControl.Zoom = 14;

                //百度3D中心位置
                MapControl.Position = new PointLatLng(85.0369663269598, -179.6914386749267578);

                // The list is cleared first so switching to this provider again does not repeat
                // the city names.
                cityChangeComboBoxEx.Items.Clear();
                cityChangeComboBoxEx.Items.AddRange(new string[] { "北京", "上海", "广州", "深圳", "东莞", "福州", "昆明", "泉州", "太原", "武汉", "义乌", "盐城", "蚌埠" });
            }
            else
            {
                // A CurrentLevel of 0 means no level has been saved yet. The view then falls back
                // to the national level 4, and that level is saved.
                if (CurrentLevel != 0)
                {
                    MapControl.Zoom = CurrentLevel;
                }
                else
                {
                    //全国层级
                    MapControl.Zoom = 4;

                    CurrentLevel = 4;
                }

                // A center counts as saved only when both coordinates are non-zero. For example,
                // (0, 116.4) is treated as unset and replaced by the national center. Only a
                // restored center is passed to SetCurrentLatlng.
                if (CurrentCenter.Lng != 0 && CurrentCenter.Lat != 0)
                {
                    MapControl.Position = CurrentCenter;
                    SetCurrentLatlng(CurrentCenter.Lng, CurrentCenter.Lat);
                }
                else
                {
                    //全国中心点
                    MapControl.Position = new PointLatLng(33.231954, 106.8368);
                    CurrentCenter = new PointLatLng(33.231954, 106.8368);
                }
            }
            #endregion
            //位置经纬度文本框显示
            lngCurrentText.Text = CurrentCenter.Lng.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The boxes read CurrentCenter, not MapControl.Position. Only the default branch sets
            // CurrentCenter in this method. For the other branches the boxes show whatever
            // CurrentCenter holds at this point, such as a value written by
            // MapControl_OnPositionChanged.
            latCurrentText.Text = CurrentCenter.Lat.ToString(System.Globalization.CultureInfo.InvariantCulture);

            lngText.Text = CurrentCenter.Lng.ToString(System.Globalization.CultureInfo.InvariantCulture);
            latText.Text = CurrentCenter.Lat.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        #endregion

        #region 初始化控件事件
        /// <summary>
        /// Attaches every map handler in this class, plus the mouse handlers. Each "+=" adds
        /// another subscription, so calling this twice would run each handler twice per event.
        /// </summary>
        private void InitEvents()
        {
            MapControl.OnPositionChanged += MapControl_OnPositionChanged;
            MapControl.OnMapZoomChanged += MapControl_OnMapZoomChanged;
            MapControl.OnMapTypeChanged += MapControl_OnMapTypeChanged;
            MapControl.OnMarkerClick += MapControl_OnMarkerClick;
            MapControl.OnRouteClick += MapControl_OnRouteClick;
            MapControl.OnPolygonDoubleClick += MapControl_OnPolygonDoubleClick;
            MapControl.OnPolygonClick += MapControl_OnPolygonClick;
            MapControl.OnMarkerEnter += MapControl_OnMarkerEnter;
            MapControl.OnMarkerLeave += MapControl_OnMarkerLeave;
            MapControl.OnRouteEnter += MapControl_OnRouteEnter;
            MapControl.OnRouteLeave += MapControl_OnRouteLeave;
            MapControl.OnPolygonEnter += MapControl_OnPolygonEnter;
            MapControl.OnPolygonLeave += MapControl_OnPolygonLeave;
            MapControl.MouseDown += MapControl_OnMouseDown;
            MapControl.MouseUp += MapControl_OnMouseUp;
            MapControl.MouseMove += MapControl_OnMouseMove;
        }
        #endregion

        #region 切换地图类型
        /// <summary>
        /// 切换地图类型
        /// </summary>
        /// <param name="mapProvider"></param>
        public void ChangeMapProvider(GalbeRoProvider mapProvider)
        {
            // The provider is assigned before ReloadMap, so the reload fetches the new provider's
            // tiles. Zoom and center are reset in MapControl_OnMapTypeChanged, when the control
            // raises OnMapTypeChanged.
            MapControl.MapProvider = mapProvider;
            MapControl.ReloadMap();
        }
        #endregion

        #region 地图左右切换时保持当前位置和层级
        /// <summary>
        /// Puts back the saved level and center after the map is swapped. It uses the same
        /// zero-means-unset rules as the default provider branch. Unlike that branch, it leaves the
        /// coordinate text boxes and SetCurrentLatlng alone.
        /// </summary>
        public void SynchroniseMapState()
        {
            if (CurrentLevel != 0)
            {
                MapControl.Zoom = CurrentLevel;
            }
            if (CurrentCenter.Lng != 0 && CurrentCenter.Lat != 0)
            {
                MapControl.Position = CurrentCenter;
            }
        }
        #endregion

        #region 触发事件实现
        /// <summary>
        /// 实现位置改变触发获取经纬度
        /// </summary>
        /// <param name="point"></param>
        private void MapControl_OnPositionChanged(PointLatLng point)
        {
            // While Baidu 3D is shown its positions are not saved. This keeps the center of the
            // last normal map for SynchroniseMapState and the default provider branch.
            if (MapControl.MapProvider != GalbeRoProviders.Baidu3DMap)
            {
                CurrentCenter = point;
            }
        }

        /// <summary>
        /// 实现地图级别改变触发获取地图级别
        /// </summary>
        private void MapControl_OnMapZoomChanged()
        {
            // Skipping Baidu 3D here matches MapControl_OnPositionChanged, so the saved level and
            // center come from the same normal map.
            if (MapControl.MapProvider != GalbeRoProviders.Baidu3DMap)
            {
                CurrentLevel = MapControl.Zoom;
            }

            //初始化图幅线
            if (useSheetLineDownloadCheckBoxX.Checked)
            {
                // Sheet lines are rebuilt only when sheet-line download is checked, so the grid
                // follows the new zoom. With the box cleared, zoom changes do not touch the grid.
                InitSheetLinesScale();
            }
        }

        /// <summary>
        /// 实现地图切换时改变当前坐标层级
        /// </summary>
        private void MapControl_OnMapTypeChanged(GalbeRoProvider mapProvider)
        {
            // Runs the whole provider setup again. This means each provider switch resets toolbar
            // permissions as well as zoom and center.
            InitPositionAndZoomByMapProviderType(mapProvider);
        }
        #endregion

        #region 标点 编辑
        /// <summary>
        /// Opens an edit/delete menu only on a right-click of a marker that allows it. Each
        /// button's Tag holds the marker so EditMarker and DelMarker can find it.
        /// </summary>
        private void MapControl_OnMarkerClick(GalbeRoMarker item, MouseEventArgs e)
        {
            if (null != item && item.EnableRightClick && e.Button == MouseButtons.Right)
            {
                ToolStripDropDown dropDown = new ToolStripDropDown();
                ToolStripItem markerEditTsb = new ToolStripButton("编辑");
                markerEditTsb.Tag = item;
                dropDown.Items.Add(markerEditTsb);
                ToolStripItem markerDelTsb = new ToolStripButton("删除");
                markerDelTsb.Tag = item;
                dropDown.Items.Add(markerDelTsb);

                // Handlers are wired by index, so Items[0] must stay the edit button and Items[1]
                // the delete button. Changing the order of the Add calls would swap the actions.
                dropDown.Items[0].Click += new System.EventHandler(EditMarker);
                dropDown.Items[1].Click += new System.EventHandler(DelMarker);
                dropDown.Show(this, e.Location);
            }
        }

        private void EditMarker(object sender, EventArgs e)
        {
            ToolStripItem tsb = (ToolStripItem)sender;
            // Only GalbeRoMarkerGoogle is expected here. Any other GalbeRoMarker type in Tag makes
            // this cast throw.
            GalbeRoMarkerGoogle marker = (GalbeRoMarkerGoogle)tsb.Tag;
            // Searches each layer entry's Value for the marker. Only the first layer that contains
            // it is used, and the loop stops there whether or not the dialog was confirmed.
            foreach (var customLayer in customLayers)
            {
                if (null != customLayer.Value.Markers && customLayer.Value.Markers.Contains(marker))
                {
                    GalbeRo.UI.MetroForms.Forms.MarkerSettingMsgBox markerSettingMsgBox = new Forms.MarkerSettingMsgBox(marker, customLayer.Value);
                    if (markerSettingMsgBox.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The old marker is replaced by a new one at the same position, with the
                        // chosen style. The new marker is added at the end of the layer's Markers,
                        // not in the old marker's place.
                        var newMarker = new GalbeRoMarkerGoogle(marker.Position, markerSettingMsgBox.MarkerStyle);
                        newMarker.IsHitTestVisible = true;
                        newMarker.EnableRightClick = true;
                        newMarker.Properties = markerSettingMsgBox.Properties;
                        // Builds one tooltip line per property. For example, properties {名称: A,
                        // 类型: B} give "名称:A\r\n类型:B\r\n". No feature count update is needed,
                        // because one marker is removed and one is added.
                        foreach (var pro in markerSettingMsgBox.Properties)
                        {
                            newMarker.ToolTipText += string.Format("{0}:{1}\r\n", pro.Key, pro.Value);
                        }
                        newMarker.ToolTipMode = markerSettingMsgBox.TooltipMode;

                        customLayer.Value.Markers.Remove(marker);
                        customLayer.Value.Markers.Add(newMarker);
                    }
                    break;
                }
            }
        }

        private void DelMarker(object sender, EventArgs e)
        {
            ToolStripItem tsb = (ToolStripItem)sender;
            GalbeRoMarkerGoogle marker = (GalbeRoMarkerGoogle)tsb.Tag;
            // Nothing is removed unless the user confirms with Yes.
            if (DialogResult.Yes == PromptUtil.Warn("确认删除此地标？", "提示", MessageBoxButtons.YesNo))
            {
                foreach (var customLayer in customLayers)
                {
                    if (null != customLayer.Value.Markers && customLayer.Value.Markers.Contains(marker))
                    {
                        // After removal the layer's feature count is refreshed from the new
                        // Markers.Count, so a layer with 5 markers reports 4.
                        customLayer.Value.Markers.Remove(marker);
                        UpdateFeaturesCount(customLayer.Value.Id, customLayer.Value.Name, customLayer.Value.Markers.Count);
                        break;
                    }
                }
            }
        }
        #endregion

        #region 线 编辑
        /// <summary>
        /// Right-click menu for routes that allow it. "开始编辑" is enabled only when neither this
        /// route nor the control is already editing. "停止编辑" is enabled only when both are editing,
        /// so just one of the two can be active at a time.
        /// </summary>
        private void MapControl_OnRouteClick(GalbeRoRoute item, MouseEventArgs e)
        {
            if (null != item && item.EnableRightClick && e.Button == MouseButtons.Right)
            {
                ToolStripDropDown dropDown = new ToolStripDropDown();
                ToolStripItem tsb_kml = new ToolStripButton("导出Kml");
                tsb_kml.Tag = item;
                dropDown.Items.Add(tsb_kml);
                ToolStripItem tsb_edit = new ToolStripButton("开始编辑");
                tsb_edit.Tag = item;
                tsb_edit.Enabled = !item.EnableEdit && !this.startEdit;
                dropDown.Items.Add(tsb_edit);
                ToolStripItem tsb_end = new ToolStripButton("停止编辑");
                tsb_end.Tag = item;
                tsb_end.Enabled = item.EnableEdit && this.startEdit;
                dropDown.Items.Add(tsb_end);

                // Wired by index. Items 0, 1 and 2 must stay export, start edit and stop edit, in
                // the order they were added.
                dropDown.Items[0].Click += new System.EventHandler(ExportKml);
                dropDown.Items[1].Click += new System.EventHandler(StartEdit);
                dropDown.Items[2].Click += new System.EventHandler(StopEdit);
                dropDown.Show(this, e.Location);
            }
        }
        #endregion

        #region 多边形 双击查询
        /// <summary>
        /// Double-clicks with the right button return at once, before RectifyDrag runs. For other
        /// buttons, any exception is logged and shown as a toast instead of being thrown out of the
        /// event.
        /// </summary>
        private void MapControl_OnPolygonDoubleClick(GalbeRoPolygon item, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    return;
                }
                if (null != item)
                {
                    if (item.EnableDoubleClick)
                    {
                        //手动查询范围
                        if (null != item.Title && item.Title.Contains("双击查询"))
                        {
                            // Rectangles are tested first so they take the rectangle query. Any
                            // other polygon goes to the polygon query.
                            if (item is GalbeRoRectangle)
                            {
                                GalbeRoRectangle rec = item as GalbeRoRectangle;
                                PoiQueryByRect(rec);
                            }
                            else
                            {
                                GalbeRoPolygon polygon = (GalbeRoPolygon)item;
                                PoiQueryByPoly(polygon);
                            }
                        }
                        else
                        {
                            // Double-click polygons whose title lacks the query marker open the
                            // download-type chooser instead.
                            ShowDownloadTypeChooseForm(item);
                        }
                    }

                    //切回漫游
                    MapControl.ToolBar = MapToolBar.Roam;
                }
                // Runs for every non-right-button double-click, including a null item.
                MapControl.RectifyDrag();
            }
            catch (Exception ex)
            {
                string str = "抱歉，出现异常：" + ex.Message;
                LogUtil.Error(str, ex);
                PromptUtilX.ErrorX(this, str, 7, DevComponents.DotNetBar.eToastPosition.MiddleCenter);
            }
        }
        #endregion

        #region GE下载
        /// <summary>
        /// Right-click menu for polygons that allow it. Elevation download is enabled only after
        /// GEInited is set. The edit items follow the same rule as the route menu, so only one of
        /// them is active.
        /// </summary>
        private void MapControl_OnPolygonClick(GalbeRoPolygon item, MouseEventArgs e)
        {
            if (null != item && item.EnableRightClick && e.Button == MouseButtons.Right)
            {
                ToolStripDropDown dropDown = new ToolStripDropDown();
                ToolStripItem tsb_download = new ToolStripButton("下载地图");
                tsb_download.Tag = item;
                dropDown.Items.Add(tsb_download);
                ToolStripItem tsb_ele = new ToolStripButton("下载高程");
                tsb_ele.Tag = item;
                tsb_ele.Enabled = this.GEInited;
                dropDown.Items.Add(tsb_ele);
                ToolStripItem tsb_kml = new ToolStripButton("导出Kml");
                tsb_kml.Tag = item;
                dropDown.Items.Add(tsb_kml);

                ToolStripItem tsb_edit = new ToolStripButton("允许编辑");
                tsb_edit.Tag = item;
                tsb_edit.Enabled = !item.EnableEdit && !this.startEdit;
                dropDown.Items.Add(tsb_edit);
                ToolStripItem tsb_end = new ToolStripButton("停止编辑");
                tsb_end.Tag = item;
                tsb_end.Enabled = item.EnableEdit && this.startEdit;
                dropDown.Items.Add(tsb_end);

                // Wired by index to the five buttons in the order they were added. Inserting a
                // button changes which handler each index gets.
                dropDown.Items[0].Click += new System.EventHandler(DownloadMap);
                dropDown.Items[1].Click += new System.EventHandler(DownloadElevation);
                dropDown.Items[2].Click += new System.EventHandler(ExportKml);
                dropDown.Items[3].Click += new System.EventHandler(StartEdit);
                dropDown.Items[4].Click += new System.EventHandler(StopEdit);
                dropDown.Show(this, e.Location);
            }
        }
        #endregion
    }
}
