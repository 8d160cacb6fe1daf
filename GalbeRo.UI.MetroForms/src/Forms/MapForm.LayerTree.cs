/*
 * This code draws point-of-interest placemarks as markers on a map overlay, shifts a layer's
 * markers by a coordinate offset, and keeps a tree of layer nodes in step with the layers shown.
 * DrawPoints adds one marker per placemark to the overlay and registers the overlay once in
 * CustomLayers and in the map's overlay list. AddLayerToTree creates a root node per layer whose
 * Tag holds the layer id. HasLayer, UpdateLayerStyle and UpdateFeaturesCount find that root by
 * comparing Tag to the id. UpdateLayerStyle relies on the style node being the first child, which
 * is the order AddLayerToTree adds them in.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using GalbeRo.Business.Util;
using GalbeRo.CommonTypes;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MapForm : OfficeForm
    {
        /// <summary>
        /// 绘制兴趣点
        /// </summary>
        /// <param name="layer">图层</param>
        /// <param name="pois">兴趣点列表</param>
        /// <param name="style">点样式</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DrawPoints(GalbeRoOverlay layer, List<Placemark> pois, GalbeRoMarkerGoogleType style)
        {
            bool result;
            try
            {
                // Computed once for the whole list from its count and the point geometry type;
                // when true, every marker in this call gets a hover tooltip.
                bool openFeaturesDispPerformance = this.CheckIfOpenFeaturesDispPerformance(pois.Count, GeometryType.Point);
                foreach (Placemark poi in pois)
                {
                    // The four labelled values become the marker's Properties and, when tooltips
                    // are on, its tooltip text; values are taken from the placemark as they are,
                    // so they may be null or empty.
                    Dictionary<string, string> attributes = new Dictionary<string, string>
                    {
                        {
                            "名    称",
                            poi.Name
                        },
                        {
                            "地    址",
                            poi.Address
                        },
                        {
                            "电    话",
                            poi.Tel
                        },
                        {
                            "类    型",
                            poi.Category
                        }
                    };
                    GalbeRoMarkerGoogle marker = new GalbeRoMarkerGoogle(poi.Point, style)
                    {
                        IsHitTestVisible = true,
                        EnableRightClick = true,
                        Properties = attributes
                    };
                    if (openFeaturesDispPerformance)
                    {
                        foreach (KeyValuePair<string, string> attr in attributes)
                        {
                            // A pair with an empty key would add only its value on its own line;
                            // all four keys here are non-empty, so each adds a line of label,
                            // colon, value and newline, e.g. a value "X" adds its label followed
                            // by ":X\n".
                            if (string.IsNullOrEmpty(attr.Key))
                            {
                                marker.ToolTipText += string.Format("{0}{1}", attr.Value, "\n");
                            }
                            else
                            {
                                marker.ToolTipText += string.Format("{0}{1}{2}{3}", new object[]
                                {
                                    attr.Key,
                                    ":",
                                    attr.Value,
                                    "\n"
                                });
                            }
                        }
                        marker.ToolTipMode = MarkerTooltipMode.OnMouseOver;
                    }
                    // Each call appends new markers, so drawing the same list twice into one layer
                    // leaves two markers per placemark.
                    layer.Markers.Add(marker);
                }
                // The layer is registered by Id and added to the map's overlays only if not
                // already there, so repeated calls reuse one registration.
                if (!this.CustomLayers.ContainsKey(layer.Id))
                {
                    this.CustomLayers.Add(layer.Id, layer);
                }
                if (!this.MapControl.Overlays.Contains(layer))
                {
                    this.MapControl.Overlays.Add(layer);
                }
                // Clearing and then setting visibility before Refresh leaves the layer visible
                // whatever its earlier state.
                layer.IsVisibile = false;
                layer.IsVisibile = true;
                this.MapControl.Refresh();
                result = true;
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and shown as a centred toast, and false is
                // returned; markers added before the failure stay on the layer.
                string exceptionMsg = "兴趣点显示失败:" + ex.Message;
                LogUtil.Error(exceptionMsg, ex);
                PromptUtilX.ErrorX(this, exceptionMsg, 7, eToastPosition.MiddleCenter);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Shifts every marker in the layer by adding xOffset to longitude and yOffset to latitude,
        /// e.g. a marker at lat 30.0, lng 120.0 with xOffset 0.01 and yOffset -0.02 ends at lat
        /// 29.98, lng 120.01.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetPoints(GalbeRoOverlay layer, double xOffset, double yOffset)
        {
            try
            {
                foreach (GalbeRoMarker marker in layer.Markers)
                {
                    // The position is read into a local, changed and written back through the
                    // Position setter, and each moved marker is passed to
                    // UpdateMarkerLocalPosition before the single Refresh at the end.
                    PointLatLng point = marker.Position;
                    point.Lng += xOffset;
                    point.Lat += yOffset;
                    marker.Position = point;
                    this.MapControl.UpdateMarkerLocalPosition(marker);
                }
                this.MapControl.Refresh();
            }
            catch (Exception ex)
            {
                // A failure stops the loop at the marker that threw; markers already shifted keep
                // their new positions.
                string exceptionMsg = "复位失败:" + ex.Message;
                LogUtil.Error(exceptionMsg, ex);
                PromptUtilX.ErrorX(this, exceptionMsg, 7, eToastPosition.MiddleCenter);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void infoButtonX_Click(object sender, EventArgs e)
        {
            // Explains that reset restores the source data file's points to their original
            // positions and writes no new file.
            PromptUtil.Prompt("提示", "复位功能将源数据文件的点位恢复到原位置。\r\n\r\n复位并不会产生新文件，而是对源数据文件的位置还原。", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Builds one root node per layer: a style child whose icon comes from the marker style
        /// name, then an options child holding six radio-style field options and two reset nodes;
        /// offsetType decides which options are enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddLayerToTree(string layerName, string layerId, int featuresCount, string markerStyleName, OffsetType offsetType = OffsetType.NoOffset)
        {
            this.layersControlTree.BeginUpdate();
            Node layerNode = new Node
            {
                CheckBoxVisible = true,
                Checked = true,
                Tag = layerId
            };
            // The full name is kept in the tooltip because the visible text may be truncated.
            layerNode.Tooltip = layerName;
            // Names shorter than 8 characters are kept whole; longer ones, and names of exactly 8,
            // become their first 8 characters plus "...", e.g. text "Roads(12)" for a layer named
            // Roads with 12 features.
            string displayLayerName = (layerName.Length < 8) ? layerName : (layerName.Substring(0, 8) + "...");
            layerNode.Text = string.Format("{0}({1})", displayLayerName, featuresCount);
            layerNode.NodeClick += this.node_NodeClick;
            Node styleNode = new Node();
            // Shows the layer id in bold markup, with the id also used as the font colour value;
            // link clicks in the markup go to node_MarkupLinkClick.
            styleNode.Text = string.Format("<b><font color=\"{1}\">{0}</font></b>", layerId, layerId);
            styleNode.Image = IconTool.GetIcon(markerStyleName);
            styleNode.MarkupLinkClick += this.node_MarkupLinkClick;
            layerNode.Nodes.Add(styleNode);
            Node optionsNode = new Node();
            optionsNode.Text = "图层选项";
            Node option1Node = new Node();
            // Each option node shows a bold red two-line label, starts unchecked with Tag false,
            // and gets its own click handler.
            option1Node.Text = string.Format("<b><font color=\"{2}\">{0}\n{1}</font></b>", "点名字段", "名字", "#FF0000");
            option1Node.Tag = false;
            option1Node.CheckBoxVisible = true;
            option1Node.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            option1Node.Checked = false;
            option1Node.NodeClick += this.rec1SubNode_NodeClick;
            Node option2Node = new Node();
            option2Node.Text = string.Format("<b><font color=\"{2}\">{0}\n{1}</font></b>", "点地址字段", "地址", "#FF0000");
            option2Node.Tag = false;
            option2Node.CheckBoxVisible = true;
            option2Node.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            option2Node.Checked = false;
            option2Node.NodeClick += this.rec2SubNode_NodeClick;
            Node option3Node = new Node();
            option3Node.Text = string.Format("<b><font color=\"{2}\">{0}\n{1}</font></b>", "点电话字段", "电话", "#FF0000");
            option3Node.Tag = false;
            option3Node.CheckBoxVisible = true;
            option3Node.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            option3Node.Checked = false;
            option3Node.NodeClick += this.rec3SubNode_NodeClick;
            Node option4Node = new Node();
            option4Node.Text = string.Format("<b><font color=\"{2}\">{0}\n{1}</font></b>", "类型字段", "公交", "#FF0000");
            option4Node.Tag = false;
            option4Node.CheckBoxVisible = true;
            option4Node.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            option4Node.Checked = false;
            option4Node.NodeClick += this.rec4SubNode_NodeClick;
            Node option5Node = new Node();
            option5Node.Text = string.Format("<b><font color=\"{2}\">{0}\n{1}</font></b>", "备用字段1", "公交", "#FF0000");
            option5Node.Tag = false;
            option5Node.CheckBoxVisible = true;
            option5Node.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            option5Node.Checked = false;
            option5Node.NodeClick += this.rec5SubNode_NodeClick;
            Node option6Node = new Node();
            option6Node.Text = string.Format("<b><font color=\"{2}\">{0}\n{1}</font></b>", "备用字段2", "公交", "#FF0000");
            option6Node.Tag = false;
            option6Node.CheckBoxVisible = true;
            option6Node.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            option6Node.Checked = false;
            option6Node.NodeClick += this.rec6SubNode_NodeClick;
            // PromoteQualityLinkNode leaves only options 2 and 5 enabled, ByOffsetValue leaves 4
            // and 6, ByLocalPoint leaves 1 and 3, and any other value, including the default
            // NoOffset, leaves all six enabled.
            if (offsetType == OffsetType.PromoteQualityLinkNode)
            {
                option1Node.Enabled = false;
                option3Node.Enabled = false;
                option4Node.Enabled = false;
                option6Node.Enabled = false;
            }
            else if (offsetType == OffsetType.ByOffsetValue)
            {
                option1Node.Enabled = false;
                option3Node.Enabled = false;
                option2Node.Enabled = false;
                option5Node.Enabled = false;
            }
            else if (offsetType == OffsetType.ByLocalPoint)
            {
                option4Node.Enabled = false;
                option6Node.Enabled = false;
                option2Node.Enabled = false;
                option5Node.Enabled = false;
            }
            Node resetNode = new Node();
            // Both reset nodes carry the same id markup and the same handler, so either one
            // reaches nodeReset_MarkupLinkClick with identical text.
            resetNode.Text = string.Format("<b><font color=\"{1}\">{0}</font></b>", layerId, layerId);
            resetNode.MarkupLinkClick += this.nodeReset_MarkupLinkClick;
            Node resetNode2 = new Node();
            resetNode2.Text = string.Format("<b><font color=\"{1}\">{0}</font></b>", layerId, layerId);
            resetNode2.MarkupLinkClick += this.nodeReset_MarkupLinkClick;
            // Children are added in the order 1, 3, 2, 5, 4, 6, so the shown order differs from
            // the numbering; each handler is bound to its node, not to its position.
            optionsNode.Nodes.Add(option1Node);
            optionsNode.Nodes.Add(option3Node);
            optionsNode.Nodes.Add(option2Node);
            optionsNode.Nodes.Add(option5Node);
            optionsNode.Nodes.Add(option4Node);
            optionsNode.Nodes.Add(option6Node);
            optionsNode.Nodes.Add(resetNode);
            optionsNode.Nodes.Add(resetNode2);
            layerNode.Nodes.Add(optionsNode);
            this.layersControlTree.Nodes.Add(layerNode);
            this.layersControlTree.EndUpdate();
        }

        /// <summary>
        /// Returns true when a root node's Tag equals layerId; the search runs only when the tree
        /// has more than one root, so with zero or one root node it returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HasLayer(string layerId)
        {
            bool result;
            if (this.layersControlTree.Nodes != null && this.layersControlTree.Nodes.Count > 1)
            {
                foreach (Node node in this.layersControlTree.Nodes)
                {
                    // The cast assumes every root Tag is a string or null, as AddLayerToTree sets
                    // it.
                    if ((string)node.Tag == layerId)
                    {
                        result = true;
                        return result;
                    }
                }
            }
            result = false;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateLayerStyle(string layerId, string markerStyleName)
        {
            // Changes the icon of the first child, the style node added by AddLayerToTree, of the
            // first root whose Tag matches; like HasLayer it does nothing unless the tree has more
            // than one root.
            if (this.layersControlTree.Nodes != null)
            {
                if (this.layersControlTree.Nodes.Count > 1)
                {
                    foreach (Node node in this.layersControlTree.Nodes)
                    {
                        if ((string)node.Tag == layerId)
                        {
                            node.Nodes[0].Image = IconTool.GetIcon(markerStyleName);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the matching root's text with the same 8-character truncation as
        /// AddLayerToTree, so both must change together; the tooltip keeps the name given when the
        /// node was created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateFeaturesCount(string layerId, string layerName, int featuresCount)
        {
            if (this.layersControlTree.Nodes != null)
            {
                if (this.layersControlTree.Nodes.Count > 1)
                {
                    foreach (Node node in this.layersControlTree.Nodes)
                    {
                        if ((string)node.Tag == layerId)
                        {
                            // Example: a 12-character name with 30 features shows its first 8
                            // characters, "...", then "(30)".
                            string displayLayerName = (layerName.Length < 8) ? layerName : (layerName.Substring(0, 8) + "...");
                            node.Text = string.Format("{0}({1})", displayLayerName, featuresCount);
                            break;
                        }
                    }
                }
            }
        }
    }

}
