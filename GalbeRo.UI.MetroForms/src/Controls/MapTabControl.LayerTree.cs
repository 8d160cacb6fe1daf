/*
 * Builds and drives the map tab's layer panel. Each loaded point layer gets a top-level tree node
 * whose Tag is the layer id, which is also the key into customLayers. Under that node, Nodes[0] is
 * an options row with export and delete links and a style icon, and Nodes[1] is a
 * coordinate-correction group. Clicks on these nodes go through customLayers to the overlay on
 * MapControl, to show or hide it, convert its marker positions between WGS84, GCJ-02 and BD-09,
 * nudge them by a fixed step, export them or remove them. DrawPoints turns file points or search
 * results into markers and registers the overlay in customLayers and MapControl.Overlays, while
 * cacheOriginalMarkers keeps each layer's positions from before any conversion. The remaining
 * handlers cover the standards prompt, the city switch for the Baidu 3D provider and the POI
 * search panel.
 */
using GalbeRo.ObjectModel;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using SharpKml.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalbeRo.Business.Util;
using GalbeRo.MapProviders;
using Node = DevComponents.AdvTree.Node;
using MarkupLinkClickEventArgs = DevComponents.AdvTree.MarkupLinkClickEventArgs;
using System.Linq;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class MapTabControl : UserControl
    {
        /// <summary>
        /// 向图层树控制区添加图层
        /// </summary>
        /// <param name="layerName"></param>
        /// <param name="layerId"></param>
        private void AddLayerToTree(string layerName, string layerId, int featuresCount, string markerStyleName)
        {
            // BeginUpdate here and EndUpdate at the end wrap the whole build, so the tree redraws
            // once after the layer node and all its sub-nodes are in place.
            layersControlTree.BeginUpdate();
            Node node = new Node();
            node.CheckBoxVisible = true;
            node.Checked = true;
            // The Tag holds the layer id. HasLayer, UpdateLayerStyle, UpdateFeaturesCount,
            // node_NodeClick and the export, delete and conversion handlers all find the overlay
            // in customLayers through it, so it must equal the overlay's key.
            node.Tag = layerId;
            node.Tooltip = layerName;
            // Names shorter than 8 characters are shown whole; any longer name, including one of
            // exactly 8, is cut to its first 8 characters plus "...". For example "Stations" with
            // 12 features is shown as "Stations...(12)", while the tooltip keeps the full name.
            var shortLayerName = (layerName.Length < 8) ? layerName : layerName.Substring(0, 8) + "...";
            node.Text = string.Format("{0}({1})", shortLayerName, featuresCount);
            node.NodeClick += node_NodeClick;

            var optionaSubNode = new Node();
            // Both links carry the same layer id as href and are told apart only by their name,
            // which node_MarkupLinkClick reads as e.Name and e.HRef.
            optionaSubNode.Text = string.Format("<a name=\"export\" href=\"{0}\">导出</a> <a name=\"delete\" href=\"{1}\">删除</a>", layerId, layerId);
            optionaSubNode.Image = IconTool.GetIcon(markerStyleName);
            optionaSubNode.MarkupLinkClick += node_MarkupLinkClick;
            // This options row must stay at Nodes[0]. UpdateLayerStyle replaces its Image, and
            // node_MarkupLinkClick reaches the layer node from its cells.
            node.Nodes.Add(optionaSubNode);

            #region 纠偏二级节点
            // The correction group is added second, so it sits at Nodes[1] of the layer node. The
            // export check in node_MarkupLinkClick reads its first six children as the conversion
            // options.
            Node rectifySubNode = new Node();
            rectifySubNode.Text = "纠偏设置";
            Node rec1SubNode = new Node();
            rec1SubNode.Text = "WGS84转GCJ02";
            rec1SubNode.Tag = false;
            rec1SubNode.CheckBoxVisible = true;
            // Each conversion option is a radio-style checkbox, and its click handler acts only
            // when the option ends up checked.
            rec1SubNode.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            rec1SubNode.Checked = false;
            rec1SubNode.NodeClick += rec1SubNode_NodeClick;
            Node rec2SubNode = new Node();
            rec2SubNode.Text = "GCJ02转WGS84";
            rec2SubNode.Tag = false;
            rec2SubNode.CheckBoxVisible = true;
            rec2SubNode.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            rec2SubNode.Checked = false;
            rec2SubNode.NodeClick += rec2SubNode_NodeClick;
            Node rec3SubNode = new Node();
            rec3SubNode.Text = "WGS84转BD09";
            rec3SubNode.Tag = false;
            rec3SubNode.CheckBoxVisible = true;
            rec3SubNode.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            rec3SubNode.Checked = false;
            rec3SubNode.NodeClick += rec3SubNode_NodeClick;
            Node rec4SubNode = new Node();
            rec4SubNode.Text = "BD09转WGS84";
            rec4SubNode.Tag = false;
            rec4SubNode.CheckBoxVisible = true;
            rec4SubNode.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            rec4SubNode.Checked = false;
            rec4SubNode.NodeClick += rec4SubNode_NodeClick;
            Node rec5SubNode = new Node();
            rec5SubNode.Text = "GCJ02转BD09";
            rec5SubNode.Tag = false;
            rec5SubNode.CheckBoxVisible = true;
            rec5SubNode.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            rec5SubNode.Checked = false;
            rec5SubNode.NodeClick += rec5SubNode_NodeClick;
            Node rec6SubNode = new Node();
            rec6SubNode.Text = "BD09转GCJ02";
            rec6SubNode.Tag = false;
            rec6SubNode.CheckBoxVisible = true;
            rec6SubNode.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            rec6SubNode.Checked = false;
            rec6SubNode.NodeClick += rec6SubNode_NodeClick;
            Node resetXSubNode = new Node();
            // The nudge links also carry the layer id in href; nodeReset_MarkupLinkClick uses the
            // link name to pick the axis and the sign.
            resetXSubNode.Text = string.Format("经度微调：<a name=\"xplus\" href=\"{0}\">+</a> <a name=\"xminus\" href=\"{1}\">-</a>", layerId, layerId);
            resetXSubNode.MarkupLinkClick += nodeReset_MarkupLinkClick;
            Node resetYSubNode = new Node();
            resetYSubNode.Text = string.Format("纬度微调：<a name=\"yplus\" href=\"{0}\">+</a> <a name=\"yminus\" href=\"{1}\">-</a>", layerId, layerId);
            resetYSubNode.MarkupLinkClick += nodeReset_MarkupLinkClick;

            // The options are added in a different order from their creation. Children 0 to 5 are
            // WGS84→GCJ02, WGS84→BD09, GCJ02→WGS84, GCJ02→BD09, BD09→WGS84 and BD09→GCJ02,
            // followed by the longitude and latitude nudge rows at 6 and 7.
            rectifySubNode.Nodes.Add(rec1SubNode);
            rectifySubNode.Nodes.Add(rec3SubNode);
            rectifySubNode.Nodes.Add(rec2SubNode);
            rectifySubNode.Nodes.Add(rec5SubNode);
            rectifySubNode.Nodes.Add(rec4SubNode);
            rectifySubNode.Nodes.Add(rec6SubNode);
            rectifySubNode.Nodes.Add(resetXSubNode);
            rectifySubNode.Nodes.Add(resetYSubNode);

            node.Nodes.Add(rectifySubNode);
            #endregion

            layersControlTree.Nodes.Add(node);
            layersControlTree.EndUpdate();
        }

        /// <summary>
        /// 判断图层树控件是否有此图层
        /// </summary>
        /// <param name="layerId"></param>
        /// <returns></returns>
        private bool HasLayer(string layerId)
        {
            // Matches on the Tag of top-level nodes only. The scan runs only when the tree holds
            // more than one top-level node; with zero or one node it returns false without
            // looking.
            if (layersControlTree.Nodes != null && layersControlTree.Nodes.Count > 1)
            {
                foreach (Node item in layersControlTree.Nodes)
                {
                    if ((string)item.Tag == layerId)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// 更新图层树中图层的样式
        /// </summary>
        /// <param name="layerId"></param>
        /// <param name="markerStyleName"></param>
        /// <returns></returns>
        private bool UpdateLayerStyle(string layerId, string markerStyleName)
        {
            if (layersControlTree.Nodes != null && layersControlTree.Nodes.Count > 1)
            {
                foreach (Node item in layersControlTree.Nodes)
                {
                    if ((string)item.Tag == layerId)
                    {
                        // Only the icon on the options row changes; markers already drawn on the
                        // map are not touched here.
                        item.Nodes[0].Image = IconTool.GetIcon(markerStyleName);
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// 更新图层树中图层的要素数
        /// </summary>
        /// <param name="layerId"></param>
        /// <param name="featuresCount"></param>
        /// <returns></returns>
        private bool UpdateFeaturesCount(string layerId, string layerName, int featuresCount)
        {
            if (layersControlTree.Nodes != null && layersControlTree.Nodes.Count > 1)
            {
                foreach (Node item in layersControlTree.Nodes)
                {
                    if ((string)item.Tag == layerId)
                    {
                        // Uses the same truncation rule as AddLayerToTree, so the caller must pass
                        // the full layer name again. The tooltip keeps whatever it had.
                        var shortLayerName = (layerName.Length < 8) ? layerName : layerName.Substring(0, 8) + "...";
                        item.Text = string.Format("{0}({1})", shortLayerName, featuresCount);
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// 图层节点点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void node_NodeClick(object sender, EventArgs e)
        {
            //图层隐藏显示
            var node = (Node)sender;
            // The checkbox state of the layer node maps straight onto the overlay's visibility,
            // which is found through the node's Tag.
            if (node.CheckState == CheckState.Checked)
            {
                customLayers[(string)node.Tag].IsVisibile = true;
            }
            else
            {
                customLayers[(string)node.Tag].IsVisibile = false;
            }
        }

        /// <summary>
        /// Shared body of the six conversion handlers; sender is the radio node that was clicked.
        /// </summary>
        private void NodeRectifyClick(object sender, RectifyType rectifyType)
        {
            var node = (Node)sender;
            // Unchecking does nothing, so positions stay as last converted until another option is
            // chosen.
            if (node.CheckState == CheckState.Checked)
            {
                // The marker file is created by infoButtonX_Click. Until it exists the user is
                // asked to confirm, and a "No" unchecks the option and converts nothing.
                if (!File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\pmpt_layer_rectify_readme"))
                {
                    if (PromptUtil.Warn("请先点击上方【？】问号按钮了解偏移标准再进行此操作，依旧进行此操作？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        node.Checked = false;
                        return;
                    }
                }
                // The path is radio node → correction group → layer node, whose Tag holds the
                // layer id.
                var layer = customLayers[(string)node.Parent.Parent.Tag];
                RectifyPoints(layer, rectifyType);
            }
        }
        /// <summary>
        /// 偏移坐标
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="rectifyType"></param>
        /// <returns></returns>
        private bool RectifyPoints(GalbeRoOverlay layer, RectifyType rectifyType)
        {
            try
            {
                // On a layer's first conversion, each marker's position and style are copied into
                // cacheOriginalMarkers under the layer id. Later conversions read that copy, so
                // after WGS84→GCJ02, choosing GCJ02→WGS84 converts the original positions, not the
                // already shifted ones.
                var originalMarkers = new List<GalbeRoMarker>();
                //判断缓存是否有此图层的原坐标
                if (cacheOriginalMarkers.ContainsKey(layer.Id))
                {

                    originalMarkers = cacheOriginalMarkers[layer.Id];
                }
                else
                {
                    // The loop casts every marker to GalbeRoMarkerGoogle; a marker of any other
                    // type throws and is handled by the catch below.
                    foreach (GalbeRoMarkerGoogle tp in layer.Markers)
                    {
                        //cache original position
                        var m = new GalbeRoMarkerGoogle(tp.Position, tp.Style);
                        originalMarkers.Add(m);
                    }
                    cacheOriginalMarkers.Add(layer.Id, originalMarkers);
                }
                // i pairs each cached marker with the layer marker at the same index, so the
                // layer's marker list must keep the order and count it had when the cache was
                // built.
                int i = 0;
                foreach (var tp in originalMarkers)
                {
                    var tempPoint = tp.Position;
                    // Any other RectifyType takes the default branch and keeps the cached
                    // position, which puts the marker back at its original coordinates.
                    switch (rectifyType)
                    {
                        case RectifyType.WGS84ToGCJ02:
                            tempPoint = rectifyTool.WGS84ToGCJ02(tp.Position);
                            break;
                        case RectifyType.WGS84ToBD09:
                            tempPoint = rectifyTool.WGS84ToBD09(tp.Position);
                            break;
                        case RectifyType.GCJ02ToWGS84:
                            tempPoint = rectifyTool.GCJ02ToWGS84(tp.Position);
                            break;
                        case RectifyType.GCJ02ToBD09:
                            tempPoint = rectifyTool.GCJ02ToBD09(tp.Position);
                            break;
                        case RectifyType.BD09ToWGS84:
                            tempPoint = rectifyTool.BD09ToWGS84(tp.Position);
                            break;
                        case RectifyType.BD09ToGCJ02:
                            tempPoint = rectifyTool.BD09ToGCJ02(tp.Position);
                            break;
                        default:
                            break;
                    }
                    // Writing from the cache also discards any nudges made with ResetPoints, since
                    // those moved only the layer's markers and not the cached copies.
                    layer.Markers[i].Position = tempPoint;
                    MapControl.UpdateMarkerLocalPosition(layer.Markers[i]);
                    i++;
                }
                // A single Refresh runs after every marker has been moved and updated.
                MapControl.Refresh();
                return true;
            }
            catch(Exception ex)
            {
                // On failure the error is logged and shown, and false is returned. Markers moved
                // before the failure keep their new positions.
                var errMsg = "纠偏错误：" + ex.Message;
                LogUtil.Error(errMsg,ex);
                PromptUtilX.ErrorX(this, errMsg);
                return false;
            }            
        }

        /// <summary>
        /// Each of these handlers only fixes the conversion type; NodeRectifyClick does the rest.
        /// </summary>
        private void rec1SubNode_NodeClick(object sender, EventArgs e)
        {
            NodeRectifyClick(sender, RectifyType.WGS84ToGCJ02);
        }

        private void rec2SubNode_NodeClick(object sender, EventArgs e)
        {
            NodeRectifyClick(sender, RectifyType.GCJ02ToWGS84);
        }

        private void rec3SubNode_NodeClick(object sender, EventArgs e)
        {
            NodeRectifyClick(sender, RectifyType.WGS84ToBD09);
        }

        private void rec4SubNode_NodeClick(object sender, EventArgs e)
        {
            NodeRectifyClick(sender, RectifyType.BD09ToWGS84);
        }

        private void rec5SubNode_NodeClick(object sender, EventArgs e)
        {
            NodeRectifyClick(sender, RectifyType.GCJ02ToBD09);
        }

        private void rec6SubNode_NodeClick(object sender, EventArgs e)
        {
            NodeRectifyClick(sender, RectifyType.BD09ToGCJ02);
        }

        /// <summary>
        /// 图层操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void node_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
        {
            try
            {
                //没有这图层
                if (customLayers[e.HRef] == null)
                {
                    return;
                }
                // sender is the link's cell: its Parent is the options row, and that row's Parent
                // is the layer node.
                var cell = (Cell)sender;
                if (e.Name == "delete")
                {
                    // Ids containing "DEFAULT_MARKERS_LAYER_" mark default layers, which cannot be
                    // deleted; ClearAllLayersExceptDefault skips the same ids.
                    if (e.HRef.Contains("DEFAULT_MARKERS_LAYER_"))
                    {
                        PromptUtil.Warn("默认图层不能删除！", "警告");
                        return;
                    }
                    if (PromptUtil.Warn("确认删除此图层？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The overlay is removed from the map first, then the tree node, then the
                        // customLayers entry, so all three stay in step.
                        MapControl.Overlays.Remove(customLayers[e.HRef]);
                        MapControl.Refresh();
                        layersControlTree.Nodes.Remove(cell.Parent.Parent);
                        //删除记录
                        customLayers.Remove(e.HRef);
                    }
                }
                else if (e.Name == "export")
                {
                    // Tests the six conversion options at Nodes[1].Nodes[0] to [5]. The nudge rows
                    // are not checked, so data that was only nudged exports without this prompt.
                    if (cell.Parent.Parent.Nodes[1].Nodes[0].Checked
                        || cell.Parent.Parent.Nodes[1].Nodes[1].Checked
                        || cell.Parent.Parent.Nodes[1].Nodes[2].Checked
                        || cell.Parent.Parent.Nodes[1].Nodes[3].Checked
                        || cell.Parent.Parent.Nodes[1].Nodes[4].Checked
                        || cell.Parent.Parent.Nodes[1].Nodes[5].Checked)
                    {
                        if (PromptUtil.Warn("您导出的为纠偏操作后的数据，确认导出？", "提示",
                            MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    // Exports the current marker positions, after any conversion or nudge, and
                    // passes each marker's Properties along unchanged.
                    var layer = customLayers[(string)cell.Parent.Parent.Tag];
                    var fileEntity = new FileEntity();
                    fileEntity.Points = new List<PointLatLngWithProperty>();
                    foreach (var m in layer.Markers)
                    {
                        var p = new PointLatLngWithProperty();
                        p.Point = m.Position;
                        p.Properties = m.Properties;
                        fileEntity.Points.Add(p);
                    }
                    // ShowDialog blocks until the export form closes.
                    var form = new ExportFileForm(fileEntity);
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                var errMsg = "删除图层错误：" + ex.Message;
                LogUtil.Error(errMsg,ex);
                PromptUtilX.ErrorX(this, errMsg);
                return;
            }
        }

        private void nodeReset_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
        {
            try
            {
                //没有这图层
                if (customLayers[e.HRef] == null)
                {
                    return;
                }
                // Each click moves every marker in the layer by 0.0001 degrees. The x links change
                // longitude and the y links latitude, plus or minus according to the link name;
                // any other name moves nothing.
                var removePixelPos = 0.0001;
                if (e.Name == "xplus")
                {
                    ResetPoints(customLayers[e.HRef], removePixelPos, 0.0);
                }
                else if (e.Name == "xminus")
                {
                    ResetPoints(customLayers[e.HRef], -removePixelPos, 0.0);
                }
                else if (e.Name == "yplus")
                {
                    ResetPoints(customLayers[e.HRef], 0.0, removePixelPos);
                }
                else if (e.Name == "yminus")
                {
                    ResetPoints(customLayers[e.HRef], 0.0, -removePixelPos);
                }
            }
            catch (Exception ex)
            {
                var errMsg = "微调错误：" + ex.Message;
                LogUtil.Error(errMsg,ex);
                PromptUtilX.ErrorX(this, errMsg);
                return;
            }
        }

        private void clearAllButtonX_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when customLayers has entries; otherwise the click does
            // nothing.
            if (customLayers != null && customLayers.Count > 0)
            {
                if (PromptUtil.Warn("确认删除除默认图层外的所有图层？", "提示", MessageBoxButtons.YesNo)
                    == DialogResult.Yes)
                {
                    ClearAllLayersExceptDefault();
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// 清除除默认外的所有图层
        /// </summary>
        private void ClearAllLayersExceptDefault()
        {
            // Default layers stay on the map; every other overlay in customLayers is removed from
            // MapControl.
            foreach (var layer in customLayers)
            {
                if (layer.Value.Id.Contains("DEFAULT_MARKERS_LAYER_"))
                {
                    continue;
                }
                MapControl.Overlays.Remove(layer.Value);
            }
            MapControl.Refresh();
            //移除图层树节点
            List<int> removeNodes = new List<int>();
            // Collects one entry per node from index 2 onward, then removes index 2 that many
            // times, since each removal shifts later nodes down. For example, with 5 nodes indices
            // 2, 3 and 4 are collected, RemoveAt(2) runs three times, and the first two nodes
            // remain.
            for (int i = 2; i < layersControlTree.Nodes.Count; i++)
            {
                removeNodes.Add(i);
            }
            foreach (var item in removeNodes)
            {
                layersControlTree.Nodes.RemoveAt(2);
            }
            //clear custom layer records
            customLayers = new Dictionary<string, GalbeRoOverlay>();
            customLayers.Add(defaultMarkersLayer.Id, defaultMarkersLayer);
        }

        /// <summary>
        /// 绘制图层
        /// </summary>
        /// <param name="layer">AzMap图层</param>
        /// <param name="fileEntity">图层附加信息</param>
        private bool DrawPoints(GalbeRoOverlay layer, FileEntity fileEntity)
        {
            try
            {
                //去重
                var tempP = new List<PointLatLngWithProperty>();
                // Removes duplicates by Point equality, so only the first point at each position
                // is kept, with its properties, and later ones are dropped. Each point is compared
                // with every kept one, so the cost grows with the square of the point count.
                fileEntity.Points.ForEach(p =>
                {
                    if (tempP.FindAll(m => m.Point == p.Point).Count == 0)
                    {
                        tempP.Add(p);
                    }
                });
                foreach (var p in tempP)
                {
                    var marker = new GalbeRoMarkerGoogle(p.Point, fileEntity.MarkerStyle);
                    marker.IsHitTestVisible = true;
                    marker.EnableRightClick = true;
                    marker.Properties = p.Properties;
                    // The tooltip lists each property as "key:value" on its own line, in the
                    // dictionary's enumeration order.
                    foreach (var item in p.Properties)
                    {
                        marker.ToolTipText += string.Format("{0}:{1}\r\n", item.Key, item.Value);
                    }
                    marker.ToolTipMode = fileEntity.TooltipMode;
                    // Markers are appended, so drawing into a layer that already has markers adds
                    // to them.
                    layer.Markers.Add(marker);
                }
                // Registration in customLayers and MapControl.Overlays happens once per layer, so
                // calling again with the same layer only adds markers and refreshes.
                if (!customLayers.ContainsKey(layer.Id))
                {
                    customLayers.Add(layer.Id, layer);
                }
                // Only a newly added overlay is moved from the last index to index 0; an overlay
                // that is already present keeps its place.
                if (!MapControl.Overlays.Contains(layer))
                {
                    MapControl.Overlays.Add(layer);
                    //图层永远置于最上层，否则标注会被图层覆盖
                    MapControl.Overlays.Move(MapControl.Overlays.Count - 1, 0);
                }
                MapControl.Refresh();
                return true;
            }
            catch (Exception ex)
            {
                var errMsg = "绘制图层错误：" + ex.Message;
                LogUtil.Error(errMsg,ex);
                PromptUtilX.ErrorX(this, errMsg);
                return false;
            }
        }
        /// <summary>
        /// 绘制图层
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="pois"></param>
        private bool DrawPoints(GalbeRoOverlay layer, List<Placemark> pois, GalbeRoMarkerGoogleType style)
        {
            try
            {
                // Each search result becomes a marker with four fixed properties in this order:
                // name, address, phone and category, each taken from the Placemark unchanged.
                foreach (var poi in pois)
                {
                    var marker = new GalbeRoMarkerGoogle(poi.Point, style);
                    marker.IsHitTestVisible = true;
                    marker.EnableRightClick = true;
                    var properties = new Dictionary<string, string>();
                    properties.Add("名称", poi.Name);
                    properties.Add("地址", poi.Address);
                    properties.Add("电话", poi.Tel);
                    properties.Add("类别", poi.Category);
                    marker.Properties = properties;
                    foreach (var item in properties)
                    {
                        marker.ToolTipText += string.Format("{0}:{1}\r\n", item.Key, item.Value);
                    }
                    // Tooltips here always appear on mouse-over, unlike the file overload, which
                    // takes the mode from the FileEntity.
                    marker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                    layer.Markers.Add(marker);
                }
                // Registers the layer and moves it to index 0 only when it is new, as the file
                // overload does.
                if (!customLayers.ContainsKey(layer.Id))
                {
                    customLayers.Add(layer.Id, layer);
                }
                if (!MapControl.Overlays.Contains(layer))
                {
                    MapControl.Overlays.Add(layer);
                    //图层永远置于最上层，否则标注会被图层覆盖
                    MapControl.Overlays.Move(MapControl.Overlays.Count - 1, 0);
                }
                layer.IsVisibile = false;
                layer.IsVisibile = true;

                MapControl.Refresh();
                return true;
            }
            catch (Exception ex)
            {
                var errMsg = "绘制图层错误：" + ex.Message;
                LogUtil.Error(errMsg,ex);
                PromptUtilX.ErrorX(this, errMsg);
                return false;
            }
        }

        /// <summary>
        /// 重置图层（精度微调）
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="xOffset"></param>
        /// <param name="yOffset"></param>
        private bool ResetPoints(GalbeRoOverlay layer, double xOffset, double yOffset)
        {
            try
            {
                // Each marker's position is read into a local, shifted and assigned back, and its
                // map position is updated before one Refresh at the end. For example, a longitude
                // of 113.2644 becomes 113.2645 after "xplus". The cached originals are left alone,
                // so the next conversion drops these offsets.
                foreach (var tp in layer.Markers)
                {
                    var tempP = tp.Position;
                    tempP.Lng += xOffset;
                    tempP.Lat += yOffset;
                    tp.Position = tempP;
                    MapControl.UpdateMarkerLocalPosition(tp);
                }
                MapControl.Refresh();
                return true;
            }
            catch (Exception ex)
            {
                var errMsg = "微调错误：" + ex.Message;
                LogUtil.Error(errMsg,ex);
                PromptUtilX.ErrorX(this, errMsg);
                return false;
            }
        }

        private void infoButtonX_Click(object sender, EventArgs e)
        {
            // The text describes the three coordinate standards that the conversion options
            // assume.
            PromptUtil.Prompt("国内在线地图因相关政策法规存在偏移问题，有如下3种标准：\r\nWGS84：无偏移，国际标准\r\n（谷歌、天地图、必应等标注【无偏移】的地图或GPS使用）\r\nGCJ-02：有偏移，中国标准\r\n（谷歌、腾讯、高德、ArcGIS、OpenStreetMap等地图使用）\r\nBD-09：有偏移，百度标准\r\n（百度地图使用）\r\n\r\n如需进行纠偏操作，请先确认偏移标准再进行纠偏：\r\n例1：您的数据是WGS84，目标地图符合GCJ-02，则可以选择【WGS84转GCJ02】\r\n例2：您的数据是BD-09，目标地图无偏移，则可以选择【BD09转WGS84】\r\n", "提示");
            //生成已读标记文件
            var sw = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\pmpt_layer_rectify_readme";
            // Once this marker file exists in the application folder, NodeRectifyClick stops
            // asking for confirmation before conversions.
            if (!File.Exists(sw))
            {
                File.Create(sw);
            }
        }

        private void cityChangeComboBoxEx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only while the Baidu 3D provider is active; with any other provider the
            // selection is ignored.
            if (MapControl.MapProvider is Baidu3DMapProvider)
            {
                var provider = MapControl.MapProvider as Baidu3DMapProvider;
                var selectedCity = cityChangeComboBoxEx.SelectedItem as string;
                // Each listed city sets the provider's city code and moves the map to a fixed
                // position. An unlisted name falls to default and changes neither, but the cache
                // is still cleared and the map reloaded below.
                switch (selectedCity)
                {
                    case "北京":
                        provider.City = "bj";
                        MapControl.Position = new PointLatLng(85.0369663269598, -179.691438674927);
                        break;
                    case "上海":
                        provider.City = "sh";
                        MapControl.Position = new PointLatLng(85.037248486818, -179.74705696106);
                        break;
                    case "广州":
                        provider.City = "gz";
                        MapControl.Position = new PointLatLng(85.0365579093491, -179.672727584839);
                        break;
                    case "深圳":
                        provider.City = "sz";
                        MapControl.Position = new PointLatLng(85.0172983259642, -179.597325325012);
                        break;
                    case "东莞":
                        provider.City = "dongguan";
                        MapControl.Position = new PointLatLng(85.0425100622862, -179.903612136841);
                        break;
                    case "福州":
                        provider.City = "fuzhou";
                        MapControl.Position = new PointLatLng(85.0440822591949, -179.921379089355);
                        break;
                    case "昆明":
                        provider.City = "kunming";
                        MapControl.Position = new PointLatLng(85.0442157247026, -179.877862930298);
                        break;
                    case "泉州":
                        provider.City = "quanzhou";
                        MapControl.Position = new PointLatLng(85.0446754117865, -179.944038391113);
                        break;
                    case "太原":
                        provider.City = "taiyuan";
                        MapControl.Position = new PointLatLng(85.0416941037064, -179.842329025269);
                        break;
                    case "武汉":
                        provider.City = "wuhan";
                        MapControl.Position = new PointLatLng(85.0395126113883, -179.873399734497);
                        break;
                    case "义乌":
                        provider.City = "yiwu";
                        MapControl.Position = new PointLatLng(85.0467508882453, -179.902153015137);
                        break;
                    case "盐城":
                        provider.City = "yancheng";
                        MapControl.Position = new PointLatLng(85.0477216169626, -179.903869628906);
                        break;
                    case "蚌埠":
                        provider.City = "bengbu";
                        MapControl.Position = new PointLatLng(85.0469657987456, -179.932107925415);
                        break;
                    default:
                        break;
                }
                ClearCurrentCache();
                MapControl.ReloadMap();
                ClearCurrentCache();
                MapControl.ReloadMap();
            }
        }

        private void closePoiPanelButtonX_Click(object sender, EventArgs e)
        {
            // The splitter is collapsed before it is hidden.
            if (expandableSplitter2.Expanded)
            {
                expandableSplitter2.Expanded = false;
            }
            expandableSplitter2.Visible = false;
        }

        private void useTencentBadiuPoiCheckBoxX_CheckedChanged(object sender, EventArgs e)
        {
            // Both provider checkboxes share this handler. Tencent wins when both are checked, and
            // when neither is checked the label keeps its previous text.
            if (useTencentPoiCheckBoxX.Checked)
            {
                poiRectifyTypeLabel.Text = "搜索结果符合偏移标准：GCJ-02";
            }
            else if (useBaiduPoiCheckBoxX.Checked)
            {
                poiRectifyTypeLabel.Text = "搜索结果符合偏移标准：BD-09";
            }
        }

        private void poiQueryTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous mode's region, rectangle and info text are cleared first, so none of
            // them carries into the next query.
            administrativeDivisionPanel.Visible = false;
            poiQueryRegionName = string.Empty;
            poiQueryRectangleStr = string.Empty;
            poiInfoLabel.Text = string.Empty;
            // Index 0 searches the whole country and enables the query button at once.
            if (poiQueryTypeComboBox.SelectedIndex == 0)
            {
                poiQueryRegionName = "中国";
                poiInfoLabel.Text = string.Format("点【查询】按钮开始查询...");
                //允许查询
                poiQueryButtonX.Enabled = true;
            }
            else if (poiQueryTypeComboBox.SelectedIndex == 1)
            {
                // Index 1 shows the administrative-division panel and keeps the button disabled,
                // since the label tells the user to start the query by double-clicking a division.
                poiInfoLabel.Text = string.Format("双击行政区划开始查询...");
                administrativeDivisionPanel.Visible = true;
                poiQueryButtonX.Enabled = false;
            }
            else if (poiQueryTypeComboBox.SelectedIndex == 2)
            {
                PromptUtilX.PromptX(this, "请在地图上画框");
                poiInfoLabel.Text = string.Format("双击矩形框开始查询...");
                // Index 2 starts rectangle drawing with DrawPoiRectangleCallBack as the callback
                // and keeps the button disabled. Any other index leaves the panel hidden and the
                // button as it was.
                MapControl.DrawRectangle(DrawPoiRectangleCallBack);
                poiQueryButtonX.Enabled = false;
            }
        }
    }
}
