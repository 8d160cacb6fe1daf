/*
 * Handles the map form's layer tree. It shows and hides layers, converts a layer's marker
 * coordinates between WGS84, GCJ02 and BD09, deletes, exports or nudges a layer, clears the
 * non-default layers, and centres the map on a geocoded address or a point. Tree nodes carry layer
 * keys in their Tag or in a link HRef. Those keys index the shared CustomLayers dictionary, and
 * the matching overlays in MapControl are removed or redrawn alongside it. On first use,
 * rectification copies each layer's original marker positions into cacheOriginalMarkers, so later
 * conversions start from those originals rather than from points already shifted.
 */
using GalbeRo.Business.Util;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MapForm : OfficeForm
    {
        /// <summary>
        /// Uses the node's Tag as the CustomLayers key, so every checkable layer node must carry
        /// its layer key there. Unchecking hides the overlay but does not remove it.
        /// </summary>
        private void node_NodeClick(object sender, EventArgs e)
        {
            Node item = (Node)sender;
            this.CustomLayers[(string)item.Tag].IsVisibile = (item.CheckState == CheckState.Checked);
        }


        /// <summary>
        /// Shared by the six rec handlers below. Only a check triggers work: unchecking a rectify
        /// option leaves the markers where they are.
        /// </summary>
        private void NodeRectifyClick(object sender, RectifyType rectifyType)
        {
            Node node = (Node)sender;
            if (node.CheckState == CheckState.Checked)
            {
                // When kml.dat does not exist in the application folder, the layer is rectified
                // without asking. Otherwise the user is warned first, and answering No unchecks the
                // option.
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "kml.dat")
                    || PromptUtil.Warn("当作图层使用的DAT基准文件已存在以往的矫正数据，跳过那些矫正类型一致的点，\r\n重新矫正将对一致的点重复矫正进行坐标偏移，您是否继续操作？", "提示", MessageBoxButtons.YesNo) != DialogResult.No)
                {
                    // The rectify option node sits two levels below the layer node, and that layer
                    // node's Tag holds the layer key.
                    GalbeRoOverlay layer = this.CustomLayers[(string)node.Parent.Parent.Tag];
                    this.RectifyPoints(layer, rectifyType);
                }
                else
                {
                    // Clearing the check keeps the tree from showing a rectification that was
                    // never applied.
                    node.Checked = false;
                }
            }
        }

        /// <summary>
        /// Moves each marker of the layer to the converted position of its cached original. It
        /// reports any exception to the log and to the user instead of throwing.
        /// </summary>
        private void RectifyPoints(GalbeRoOverlay layer, RectifyType rectifyType)
        {
            try
            {
                List<GalbeRoMarker> originalMarkers = new List<GalbeRoMarker>();
                // Once a layer is cached, every later conversion reuses its originals. Choosing
                // the same conversion twice therefore gives the same positions rather than
                // shifting the markers twice.
                if (cacheOriginalMarkers.ContainsKey(layer.Id))
                {
                    originalMarkers = cacheOriginalMarkers[layer.Id];
                }
                else
                {
                    foreach (var marker in layer.Markers)
                    {
                        // The cast throws for any marker that is not a GalbeRoMarkerGoogle, so a
                        // layer like that cannot be rectified. The catch below reports the error.
                        var markerGoogle = (GalbeRoMarkerGoogle)marker;
                        // A separate marker is built for each entry, so the cache does not refer
                        // to the live markers that are moved below.
                        GalbeRoMarker orignalmarker = new GalbeRoMarkerGoogle(markerGoogle.Position, markerGoogle.Style);
                        originalMarkers.Add(orignalmarker);
                    }
                    cacheOriginalMarkers.Add(layer.Id, originalMarkers);
                }
                // Cached entry i is paired with layer.Markers[i] by index, so the layer must hold
                // its markers in the same order and count as when it was first cached.
                int i = 0;
                foreach (var orignalpoint in originalMarkers)
                {
                    PointLatLng point = orignalpoint.Position;
                    // A RectifyType not listed here leaves point at the original position, which
                    // puts the marker back where it was when first cached.
                    switch (rectifyType)
                    {
                        case RectifyType.GCooridator2BCoordinate:
                            point = rectifyTool.GCJ02ToBD09(orignalpoint.Position);
                            break;
                        case RectifyType.GCooridator2Earth:
                            point = rectifyTool.GCJ02ToWGS84(orignalpoint.Position);
                            break;
                        case RectifyType.BCoordinate2GCooridator:
                            point = rectifyTool.BD09ToGCJ02(orignalpoint.Position);
                            break;
                        case RectifyType.BCoordinate2Earth:
                            point = rectifyTool.BD09ToWGS84(orignalpoint.Position);
                            break;
                        case RectifyType.Earth2Gcoordinate:
                            point = rectifyTool.WGS84ToGCJ02(orignalpoint.Position);
                            break;
                        case RectifyType.Earth2BCoordinate:
                            point = rectifyTool.WGS84ToBD09(orignalpoint.Position);
                            break;
                    }
                    layer.Markers[i].Position = point;
                    // Recomputes the marker's screen position from its new coordinates. The single
                    // Refresh after the loop then redraws the whole layer once.
                    MapControl.UpdateMarkerLocalPosition(layer.Markers[i]);
                    i++;
                }
                this.MapControl.Refresh();
            }
            catch (Exception ex)
            {
                // A failure part way through the loop leaves the markers already moved at their
                // new positions and the rest unchanged.
                var msg = "矫正错误，请重试。错误信息：" + ex.Message;
                LogUtil.Error(msg, ex);
                PromptUtilX.ErrorX(this, msg, 7);
            }
        }

        /// <summary>
        /// The six rec handlers differ only in the RectifyType they pass on.
        /// </summary>
        private void rec1SubNode_NodeClick(object sender, EventArgs e)
        {
            this.NodeRectifyClick(sender, RectifyType.Earth2Gcoordinate);
        }

        private void rec2SubNode_NodeClick(object sender, EventArgs e)
        {
            this.NodeRectifyClick(sender, RectifyType.GCooridator2Earth);
        }

        private void rec3SubNode_NodeClick(object sender, EventArgs e)
        {
            this.NodeRectifyClick(sender, RectifyType.Earth2BCoordinate);
        }

        private void rec4SubNode_NodeClick(object sender, EventArgs e)
        {
            this.NodeRectifyClick(sender, RectifyType.BCoordinate2Earth);
        }

        private void rec5SubNode_NodeClick(object sender, EventArgs e)
        {
            this.NodeRectifyClick(sender, RectifyType.GCooridator2BCoordinate);
        }

        private void rec6SubNode_NodeClick(object sender, EventArgs e)
        {
            this.NodeRectifyClick(sender, RectifyType.BCoordinate2GCooridator);
        }
        //节点点击事件
        private void node_MarkupLinkClick(object sender, DevComponents.AdvTree.MarkupLinkClickEventArgs e)
        {
            try
            {
                // The layer key comes from the link's HRef. Only a null entry returns early here.
                if (this.CustomLayers[e.HRef] == null)
                    return;
                Cell item = (Cell)sender;
                if (e.Name == "delete")
                {
                    // This is a substring check, so any key that contains DEFAULT_LAYER_MARKERS is
                    // protected from deletion.
                    if (e.HRef.Contains("DEFAULT_LAYER_MARKERS"))
                    {
                        PromptUtil.Warn("系统默认图层不能被删除。", "提示", MessageBoxButtons.OK);
                        return;
                    }
                    if (PromptUtil.Warn("您确定要删除图层吗？", "确认删除", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Removal order: the overlay from the map, a redraw, the layer's tree
                        // node, then the dictionary entry.
                        this.MapControl.Overlays.Remove(this.CustomLayers[e.HRef]);
                        this.MapControl.Refresh();
                        this.layersControlTree.Nodes.Remove(item.Parent.Parent);
                        this.CustomLayers.Remove(e.HRef);
                    }
                }
                else if (e.Name == "export")
                {
                    bool hasRec = false;
                    //获取codeType，类型未转换，此处处理
                    OffsetType codeFlag = (this.poiQueryManufacturer == POIQueryManufacturer.高德) ? OffsetType.GCJ02 : OffsetType._84;
                    // Reads the rectify sub-nodes under the layer's second child. A checked node
                    // at index 0 or 5 means GCJ02, 1 or 3 means BD09, and 2 or 4 means WGS84. The
                    // tests run in that order, so the first match wins.
                    if ((item.Parent.Parent.Nodes[1].Nodes[0] as Node).Checked || (item.Parent.Parent.Nodes[1].Nodes[5] as Node).Checked)
                    {
                        codeFlag = OffsetType.GCJ02;
                        hasRec = true;
                    }
                    else if ((item.Parent.Parent.Nodes[1].Nodes[1] as Node).Checked || (item.Parent.Parent.Nodes[1].Nodes[3] as Node).Checked)
                    {
                        codeFlag = OffsetType.BD09;
                        hasRec = true;
                    }
                    else if ((item.Parent.Parent.Nodes[1].Nodes[2] as Node).Checked || (item.Parent.Parent.Nodes[1].Nodes[4] as Node).Checked)
                    {
                        codeFlag = OffsetType._84;
                        hasRec = true;
                    }
                    // Answering No cancels the export. Yes continues with hasRec and codeFlag as
                    // found above.
                    if (hasRec && (PromptUtil.Warn("检测到该图层已发生矫正，请勿对该图层再次进行矫正，否则偏移一次后的坐标可能不再真实。\r\n输出该图层坐标是否选择原始坐标？", "提示", MessageBoxButtons.YesNo) == DialogResult.No))
                    {
                        return;
                    }
                    var layer = (GalbeRoOverlay)this.CustomLayers[(string)item.Parent.Parent.Tag];
                    FileEntity file = new FileEntity() { Keyword = item.Parent.Parent.Tooltip, HasRectified = hasRec, OffsetType = codeFlag, Points = new List<PointLatLngWithProperty>() };
                    // Exports each marker's current Position with its Properties, in the layer's
                    // marker order.
                    foreach (var marker in layer.Markers)
                    {
                        var p = new PointLatLngWithProperty
                        {
                            Point = marker.Position
                        };
                        file.Points.Add(p);
                        p.Properties = marker.Properties;
                    }
                    // The export dialog is modal, so this handler returns only after it closes.
                    ExportFileForm exportFileForm = new ExportFileForm(file);
                    exportFileForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                var msg = "出错了。错误信息：" + ex.Message;
                LogUtil.Error(msg, ex);
                PromptUtilX.ErrorX(this, msg, 7);
            }
        }

        private void nodeReset_MarkupLinkClick(object sender, DevComponents.AdvTree.MarkupLinkClickEventArgs e)
        {
            try
            {
                // Each nudge moves the whole layer by a step of 0.0001 degrees. Left and right use
                // the first offset, top and down use the second, and any other link name does
                // nothing.
                if (this.CustomLayers[e.HRef] == null)
                    return;
                else if (e.Name == "left")
                {
                    ResetPoints(this.CustomLayers[e.HRef], -0.0001, 0.0000);
                }
                else if (e.Name == "right")
                {
                    ResetPoints(this.CustomLayers[e.HRef], 0.0001, 0.0000);
                }
                else if (e.Name == "top")
                {
                    ResetPoints(this.CustomLayers[e.HRef], 0.0000, 0.0001);
                }
                else if (e.Name == "down")
                {
                    ResetPoints(this.CustomLayers[e.HRef], 0.0000, -0.0001);
                }
            }
            catch (Exception ex)
            {
                var msg = "出错了。错误信息：" + ex.Message;
                LogUtil.Error(msg, ex);
                PromptUtilX.ErrorX(this, msg, 7);
            }
        }
        #region 清空图层
        private void clearAllButtonX_Click(object sender, EventArgs e)
        {
            // With no layers to clear, no prompt is shown.
            if (CustomLayers == null || CustomLayers.Count <= 0)
            {
                return;
            }
            if (PromptUtil.Warn("确认要清空所有图层吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                ClearAllLayersExceptDefault();
            }
        }
        private void ClearAllLayersExceptDefault()
        {
            // Collects an entry for each tree node after the first two: with 5 nodes, indexMark is
            // {2, 3, 4}.
            List<int> indexMark = new List<int>();
            int index = 2;
            while (index < layersControlTree.Nodes.Count)
            {
                indexMark.Add(index);
                index++;
            }

            foreach (var k in this.CustomLayers)
            {
                // Overlays whose Id contains DEFAULT_LAYER stay on the map.
                if (k.Value.Id.Contains("DEFAULT_LAYER"))
                {
                    continue;
                }
                this.MapControl.Overlays.Remove(k.Value);
            }
            this.MapControl.Refresh();
            // Only the count of indexMark matters. Each pass removes whatever node is now at index
            // 2, so three passes on 5 nodes leave nodes 0 and 1.
            foreach (var i in indexMark)
            {
                layersControlTree.Nodes.RemoveAt(2);
            }

            // The dictionary is rebuilt holding just _defaultMarkersLayer under its Id.
            this.CustomLayers = new Dictionary<string, GalbeRoOverlay>();
            this.CustomLayers.Add(_defaultMarkersLayer.Id, _defaultMarkersLayer);
        }
        #endregion
        #region 定位 
        //按实体地址定位
        private void location_by_address_cmd_Executed(object sender, EventArgs e)
        {
            var item = sender as ICommandSource;
            string address = "";
            // A missing, null or non-string parameter gets the same warning as an empty string
            // below.
            if (item == null || item.CommandParameter == null || !(item.CommandParameter is string))
            {
                PromptUtilX.WarnX(this, "定位的实体地址为空，请输入地址。", 5);
                return;
            }
            else
            {
                address = (item.CommandParameter).ToString();
            }
            if (string.IsNullOrEmpty(address))
            {
                PromptUtilX.WarnX(this, "定位的实体地址为空，请输入地址。", 5);
                return;
            }
            try
            {
                //发起解析请求
                var ph = GeocodingTool.TencentMapGeo(address);
                this.MapControl.Position = ph.Point;
                // Zoom is set three levels below the maximum unless that would drop under MinZoom.
                // With MaxZoom 18 and MinZoom 2 it becomes 15; with MaxZoom 4 and MinZoom 2 it
                // stays 4.
                this.MapControl.Zoom = (this.MapControl.MaxZoom - 3 >= this.MapControl.MinZoom) ? this.MapControl.MaxZoom - 3 : this.MapControl.MaxZoom;
                // The result gets an orange marker whose tooltip shows the geocoded name at all
                // times.
                var m = new GalbeRoMarkerGoogle(ph.Point, GalbeRoMarkerGoogleType.orange_small);
                m.ToolTipText = ph.Name;
                m.ToolTipMode = MarkerTooltipMode.Always;
                this.MapControl.AddMarker(m);
            }
            catch
            {
                try
                {
                    var ph = GeocodingTool.AMapGeo(address);
                    this.MapControl.Position = ph.Point;
                    this.MapControl.Zoom = (this.MapControl.MaxZoom - 3 >= this.MapControl.MinZoom) ? this.MapControl.MaxZoom - 3 : this.MapControl.MaxZoom;
                    var m = new GalbeRoMarkerGoogle(ph.Point, GalbeRoMarkerGoogleType.orange_small);
                    m.ToolTipText = ph.Name;
                    m.ToolTipMode = MarkerTooltipMode.Always;
                    this.MapControl.AddMarker(m);
                }
                catch (Exception ex)
                {
                    // Only the second failure is shown to the user, and neither failure is logged.
                    PromptUtilX.ErrorX(this, "定位错误，错误信息：" + ex.Message, 7);
                    return;
                }
            }
        }
        //按经纬度定位
        private void location_by_latlng_cmd_Executed(object sender, EventArgs e)
        {
            try
            {
                var item = sender as ICommandSource;
                // Falls back to CurrentCenter when no PointLatLng parameter arrives, so the map is
                // recentred on that point.
                var latlng = CurrentCenter;
                if (item != null && item.CommandParameter != null && item.CommandParameter is PointLatLng)
                {
                    latlng = (PointLatLng)item.CommandParameter;
                }
                this.MapControl.Position = latlng;
            }
            catch (Exception ex)
            {
                PromptUtilX.ErrorX(this, ex.Message, 7);
                return;
            }
        }
        //按经纬度定位
        public void LocationByLatlng(PointLatLng latlng)
        {
            // Public counterpart of the command handler above. It sets only the map centre, leaves
            // the zoom unchanged, and shows any exception to the user.
            try
            {
                this.MapControl.Position = latlng;
            }
            catch (Exception ex)
            {
                PromptUtilX.ErrorX(this, ex.Message, 7);
                return;
            }
        }
        #endregion 
    }
}
