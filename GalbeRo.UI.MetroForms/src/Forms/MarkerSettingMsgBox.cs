/*
 * A modal dialog that collects the settings for a map marker: its layer, icon style, tooltip mode,
 * property rows and an optional looked-up address. With a position and a layer dictionary it
 * offers every layer and lets the user create new ones. With an existing marker it shows only that
 * marker's layer and locks the layer choice. Selecting a layer raises
 * layerComboBoxEx_SelectedIndexChanged, which calls InitStyle to fill or lock the style and
 * tooltip lists and then refills the property grid. The caller reads ModifiedLayer, MarkerStyle,
 * TooltipMode and Properties after the dialog closes with DialogResult.Yes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.Editors;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

using GalbeRo;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;

namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// 标注收藏设置对话框
    /// </summary>
    public class MarkerSettingMsgBox : MetroForm
    {
        #region 变量
        /// <summary>
        /// 标注点
        /// </summary>
        private GalbeRoMarker marker;
        /// <summary>
        /// 新建临时图层集合
        /// </summary>
        private List<string> newLayers = new List<string>();
        /// <summary>
        /// 默认标注坐标
        /// </summary>
        private PointLatLng position;
        #endregion

        #region 属性
        /// <summary>
        /// 修改后的图层
        /// </summary>
        public GalbeRoOverlay ModifiedLayer
        {
            // When the layer list is disabled the first item is returned rather than the
            // selection, so the list must hold at least one item or this indexer throws.
            get
            {
                //为图层集合赋值
                if (layerComboBoxEx.Enabled == true)
                {
                    // The Tag holds the overlay object that InitLayer or addLayerOkButtonX_Click
                    // stored, so a layer created inside the dialog reaches the caller through this
                    // property.
                    return (GalbeRoOverlay)((DevComponents.Editors.ComboItem)layerComboBoxEx.SelectedItem).Tag;
                }
                else
                {
                    // The list is disabled only in edit mode, where InitLayer(GalbeRoOverlay)
                    // added exactly one item, so index 0 is the marker's own layer.
                    return (GalbeRoOverlay)((DevComponents.Editors.ComboItem)layerComboBoxEx.Items[0]).Tag;
                }
            }
        }
        /// <summary>
        /// 标注点样式类型
        /// </summary>
        public GalbeRoMarkerGoogleType MarkerStyle
        {
            // As with the layer, a disabled list falls back to its first item, which InitStyle
            // always fills for a layer that already has markers.
            get
            {
                // Enabled is set by InitStyle, which turns it on for a new layer and off for a
                // layer that already has markers. addLayerOkButtonX_Click also turns it on.
                if (markerStyleComboBoxEx.Enabled == true)
                {
                    // The Tag is the enum value that GetMarkerStyleItem stored, not the icon shown
                    // in the list.
                    return (GalbeRoMarkerGoogleType)((ComboItem)markerStyleComboBoxEx.SelectedItem).Tag;
                }
                else
                {
                    // For a locked layer, InitStyle put only one item here: the style of the
                    // layer's first marker.
                    return (GalbeRoMarkerGoogleType)((ComboItem)markerStyleComboBoxEx.Items[0]).Tag;
                }
            }
        }
        /// <summary>
        /// 标注点属性集合
        /// </summary>
        public Dictionary<string, string> Properties
        {
            // The dictionary is rebuilt from the grid on every read, so each call reflects the
            // cells as they are at that moment.
            get
            {
                //属性集合
                Dictionary<string, string> properties = new Dictionary<string, string>();
                // Rows are read in grid order, which decides which row wins when a name repeats.
                foreach (DataGridViewRow item in propDataGridViewX.Rows)
                {
                    if (item.Cells[0].Value == null)
                    {
                        break;
                    }
                    // Rows whose first cell is empty end the scan, so the grid's trailing new row
                    // and anything below the first blank name are never read. A repeated name
                    // keeps the value of its first row; for example rows "a"/"1" and "a"/"2" yield
                    // only a=1.
                    if (!properties.ContainsKey(item.Cells[0].Value as string))
                    {
                        // A null value cell becomes an empty string through Convert.ToString, so
                        // every returned value is non-null.
                        properties.Add(item.Cells[0].Value as string, Convert.ToString(item.Cells[1].Value));
                    }
                }

                // If the first row has an empty name, or the grid has no filled rows, the result
                // is an empty dictionary rather than null.
                return properties;
            }
        }
        /// <summary>
        /// 标注点信息类型
        /// </summary>
        public MarkerTooltipMode TooltipMode
        {
            // Each item is a ToolTipListItem, so the cast holds only while this list is filled
            // through InitLayerList or InitStyle.
            get
            {
                // This list is enabled and disabled together with the style list, in InitStyle and
                // in addLayerOkButtonX_Click.
                if (tooltipModeComboBoxEx.Enabled == true)
                {
                    // TooltipMode is the same member that Init names as DisplayMember for this
                    // list.
                    return ((ToolTipListItem)tooltipModeComboBoxEx.SelectedItem).TooltipMode;
                }
                else
                {
                    // In a locked layer this single item holds the tooltip mode of the layer's
                    // first marker.
                    return ((ToolTipListItem)tooltipModeComboBoxEx.Items[0]).TooltipMode;
                }
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化标注点修改（或增加）对话框
        /// </summary>
        /// <param name="position">标注点坐标</param>
        /// <param name="layers">地图当前原有图层集合</param>
        public MarkerSettingMsgBox(PointLatLng position, Dictionary<string, GalbeRoOverlay> layers)
        {
            // Order matters here: the position must be stored before any lookup, and the layers
            // must be loaded before Init reads the state of the form.
            InitializeComponent();
            // The stored position is read only by queryAddressBySouSouButtonX_Click, which
            // reverse-geocodes it.
            this.position = position;
            // Setting SelectedIndex inside InitLayer raises the selection handler, which fills the
            // style lists and the property grid for the first layer.
            InitLayer(layers);
            // marker is still null here, so Init leaves the layer list, the add-layer button and
            // the group box enabled.
            Init();
        }

        /// <summary>
        /// 初始化已有标注点的修改对话框
        /// </summary>
        /// <param name="marker">要修改的标注点</param>
        /// <param name="layer">标注点所在的图层</param>
        public MarkerSettingMsgBox(GalbeRoMarker marker, GalbeRoOverlay layer)
        {
            // The marker is stored before the layer is loaded: the selection handler raised by
            // InitLayer fills the property grid from it, and Init then locks the layer choice.
            InitializeComponent();
            // A non-null marker does two things: it makes the selection handler copy this marker's
            // own properties into the grid, and it makes Init lock the layer controls.
            this.marker = marker;
            // The lookup position comes from the marker, so the address query targets the point
            // being edited.
            this.position = marker.Position;
            // Only this one layer is offered, which is why the disabled layer list can fall back
            // to Items[0].
            InitLayer(layer);
            // Init runs after the selection handler, so the disabled state it sets is not undone
            // by a later InitStyle call.
            Init();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 初始化标注点对话框
        /// </summary>
        private void Init()
        {
            // The 16 set in InitializeComponent is raised to 40, since each style item shows only
            // an icon.
            markerStyleComboBoxEx.ItemHeight = 40;
            // The list shows each ToolTipListItem by its TooltipMode member.
            tooltipModeComboBoxEx.DisplayMember = "TooltipMode";
            //修改已有标注点时，不允许更换图层
            if (marker != null)
            {
                layerNameLabelX.Text = "所属图层：";
                layerNameLabelX.Enabled = false;
                layerComboBoxEx.Enabled = false;
                addLayerButtonX.Visible = false;
                // Only labelX4 sits in this group box. The style and tooltip lists are direct
                // children of the form, so their enabled state comes from InitStyle, not from this
                // line.
                layerStyleGroupBox.Enabled = false;
            }
        }

        /// <summary>
        /// 图层集合下拉列表初始化
        /// </summary>
        private void InitLayer(Dictionary<string, GalbeRoOverlay> layers)
        {
            //图层集合下拉列表
            //初始化图层集合和图层（从GoogleMap的控件的所有图层集合）
            foreach (KeyValuePair<string, GalbeRoOverlay> item in layers)
            {
                // The dictionary key is not used. Each item shows the overlay's Name and carries
                // the overlay itself in Tag.
                ComboItem ci = new ComboItem();
                ci.Text = item.Value.Name;
                ci.Tag = item.Value;
                // Items are added in the dictionary's enumeration order, so the first entry
                // becomes the default selection.
                layerComboBoxEx.Items.Add(ci);
            }

            // An empty dictionary leaves nothing selected, so a first layer can still be created.
            if (layerComboBoxEx.Items.Count > 0)
            {
                layerComboBoxEx.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 图层集合下拉列表初始化
        /// </summary>
        private void InitLayer(GalbeRoOverlay layer)
        {
            //图层集合下拉列表
            //初始化图层集合和图层（从GoogleMap的控件的所有图层集合）
            ComboItem ci = new ComboItem();
            // In edit mode this is the only item, so its index is 0.
            ci.Text = layer.Name;
            ci.Tag = layer;
            layerComboBoxEx.Items.Add(ci);
            // Selecting the item just added raises the selection handler, so the style lists
            // follow the new layer.
            layerComboBoxEx.SelectedIndex = layerComboBoxEx.Items.Count - 1;
        }

        /// <summary>
        /// 标注样式列表初始化
        /// </summary>
        /// <param name="layer"></param>
        private void InitStyle(GalbeRoOverlay layer)
        {
            // Both lists are cleared first, so a layer that has markers but a null marker list
            // leaves them empty, and the fallback getters would then fail.
            markerStyleComboBoxEx.Items.Clear();
            // The layer list itself is left untouched. Only the two lists that depend on the
            // selected layer are rebuilt.
            tooltipModeComboBoxEx.Items.Clear();

            //新建的临时图层可选择全部样式
            bool isNewLayer = false;
            // newLayers holds the ids of layers created through the add-layer panel while this
            // dialog is open. The match is an exact, case-sensitive string comparison.
            foreach (string item in newLayers)
            {
                if (layer.Id == item)
                {
                    isNewLayer = true;
                    break;
                }
            }

            //新建但还没有标注的图层同样可选择样式
            if (layer.Id.Contains("_"))
            {
                // A layer whose id contains an underscore counts as new when its marker list
                // exists and is empty. A null marker list does not make it new. Ids built by
                // addLayerOkButtonX_Click always contain an underscore, because they are the name
                // plus "_" plus a GUID.
                if (layer.Markers != null)
                {
                    if (layer.Markers.Count == 0)
                    {
                        isNewLayer = true;
                    }
                }
            }

            // New layers get the full style and tooltip lists with the first entry selected, and
            // their property names stay editable.
            if (isNewLayer)
            {
                markerStyleComboBoxEx.Enabled = true;
                tooltipModeComboBoxEx.Enabled = true;
                InitStyleList();
                // Index 0 is arrow, the first style InitStyleList adds.
                markerStyleComboBoxEx.SelectedIndex = 0;
                InitLayerList();
                // Index 0 is MarkerTooltipMode.Always, the first mode InitLayerList adds.
                tooltipModeComboBoxEx.SelectedIndex = 0;
                // Column 0 is NameColumn, whose values become the keys returned by Properties.
                propDataGridViewX.Columns[0].ReadOnly = false;
                // Returning here keeps a new layer from reaching the locking branch below.
                return;
            }

            //已有标注的图层沿用第一个标注的样式和信息类型，不允许修改
            if (layer.Markers != null)
            {
                // A layer that is neither new nor has markers, such as one without an underscore
                // in its id and with zero markers, passes through both branches. Its lists stay
                // empty and keep their previous Enabled state.
                if (layer.Markers.Count > 0)
                {
                    //插入相同标注样式
                    markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(((GalbeRoMarkerGoogle)layer.Markers[0]).Style));
                    // The first marker is cast to GalbeRoMarkerGoogle to read its Style, so this
                    // branch requires the layer's first marker to be of that type.
                    tooltipModeComboBoxEx.Items.Add(new ToolTipListItem(layer.Markers[0].ToolTipMode));
                    markerStyleComboBoxEx.SelectedIndex = 0;
                    tooltipModeComboBoxEx.SelectedIndex = 0;
                    // With both lists disabled, the MarkerStyle and TooltipMode getters return
                    // Items[0], the values copied from the first marker.
                    markerStyleComboBoxEx.Enabled = false;
                    tooltipModeComboBoxEx.Enabled = false;
                    // Property names are locked so that new markers keep the same keys as the
                    // existing markers of the layer.
                    propDataGridViewX.Columns[0].ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// 样式列表初始化
        /// </summary>
        private void InitStyleList()
        {
            //主流标记点
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.arrow));
            // The calls run in drop-down order. Only the first entry, arrow, is relied on
            // elsewhere, as the default that InitStyle selects.
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.blue_small));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.blue_large));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.ferry));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.green_small));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.green_large));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.lib));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.orange_small));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.orange_large));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.orange1));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.orange));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.paddle_blue));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.paddle_ltblue));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.paddle_orange));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.paddle_white));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.paddle_pink));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.paddle_purple));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.paddle_yewllow));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.paddle_red));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.pink));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.placemark_circle));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.placemark_circle_highlight));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.purple_small));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.purple_large));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.purple_pushpin));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.red_large));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.red_small));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.red));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.red1));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.ylw_pushpin));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.white_small));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.white_large));
            markerStyleComboBoxEx.Items.Add(GetMarkerStyleItem(GalbeRoMarkerGoogleType.wht_pushpin));
        }

        /// <summary>
        /// 标记点地图信息格式列表初始化
        /// </summary>
        private void InitLayerList()
        {
            //标注信息类型
            tooltipModeComboBoxEx.Items.Add(new ToolTipListItem(MarkerTooltipMode.Always));
            // These three items, in this order, are the full tooltip choice for a new layer. Index
            // 0 is the default.
            tooltipModeComboBoxEx.Items.Add(new ToolTipListItem(MarkerTooltipMode.OnMouseOver));
            tooltipModeComboBoxEx.Items.Add(new ToolTipListItem(MarkerTooltipMode.Never));
        }

        /// <summary>
        /// 选择图层时，高亮状态等设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void layerComboBoxEx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null sender is ignored, so the handler can be called directly without refreshing
            // the lists.
            if (sender == null)
            {
                // Returning here on a null sender leaves the style lists and the grid exactly as
                // they were.
                return;
            }
            // This runs after SelectedIndex or SelectedItem is set, so SelectedItem is the item
            // just chosen.
            GalbeRoOverlay selectedLayer = (GalbeRoOverlay)((ComboItem)layerComboBoxEx.SelectedItem).Tag;
            InitStyle(selectedLayer);
            // Clearing first stops rows from piling up when the user switches between layers.
            propDataGridViewX.Rows.Clear();
            if (marker != null)
            {
                // In edit mode the marker's full names and values are shown, and the return skips
                // the layer template. A marker with null Properties falls through and gets the
                // layer's names with empty values.
                if (marker.Properties != null)
                {
                    foreach (KeyValuePair<string, string> item in marker.Properties)
                    {
                        propDataGridViewX.Rows.Add(new object[] { item.Key, item.Value });
                    }
                    return;
                }
            }
            // For a new marker only the names are copied from the first marker of the layer, with
            // empty values, so the properties line up across the layer.
            if (selectedLayer.Markers != null)
            {
                if (selectedLayer.Markers.Count > 0)
                {
                    if (selectedLayer.Markers[0].Properties != null)
                    {
                        foreach (KeyValuePair<string, string> item in selectedLayer.Markers[0].Properties)
                        {
                            // Each value starts as an empty string, which the Properties getter
                            // returns unchanged unless the user fills it in.
                            propDataGridViewX.Rows.Add(new object[] { item.Key, "" });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 增加图层面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addLayerButtonX_Click(object sender, EventArgs e)
        {
            // The same button both opens and closes the name panel. Nothing typed in the text box
            // is cleared.
            addLayerPanelEx.Visible = !addLayerPanelEx.Visible;
        }

        /// <summary>
        /// 增加新图层确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addLayerOkButtonX_Click(object sender, EventArgs e)
        {
            // A name of only spaces passes this check and gives a blank layer name after Trim.
            if (!string.IsNullOrEmpty(layerNameTextBoxX.Text))
            {
                // The red highlight set by an earlier rejected attempt is removed once a name is
                // accepted.
                highlighter.SetHighlightColor(layerNameTextBoxX, DevComponents.DotNetBar.Validator.eHighlightColor.None);
                // The GUID suffix keeps the ids apart when two layers share a name. For example
                // "Shops" becomes "Shops_" followed by the GUID, while the display name stays
                // "Shops".
                GalbeRoOverlay layer = new GalbeRoOverlay(layerNameTextBoxX.Text.Trim() + "_" + Guid.NewGuid());
                // The display name is the trimmed text without the suffix. For example, "  Shops "
                // shows as "Shops", and its id starts with "Shops_".
                layer.Name = layerNameTextBoxX.Text.Trim();
                // Recording the id lets InitStyle recognise this layer as new even if the
                // underscore rule changes.
                newLayers.Add(layer.Id); //记录新建图层IDs
                //添加到图层并初始化
                ComboItem ci = new ComboItem();
                ci.Text = layerNameTextBoxX.Text.Trim();
                ci.Tag = layer;
                // The new layer goes to the end of the list, after every layer passed to the
                // constructor.
                layerComboBoxEx.Items.Add(ci);
                // Selecting the new item raises the selection handler, which rebuilds the style
                // lists before the panel closes.
                layerComboBoxEx.SelectedItem = ci;
                // The panel is hidden only on success. After a rejected name it stays open for
                // another try.
                addLayerPanelEx.Visible = false;
                //地图设置可选择样式
                markerStyleComboBoxEx.Enabled = true;
                tooltipModeComboBoxEx.Enabled = true;
                return;
            }
            else
            {
                //新图层不能增加，因为名字为空
                PromptUtilX.WarnX(this, "请填写图层名称。", 5, eToastPosition.MiddleCenter);
                // The highlight stays red until a later click passes the empty-name check and
                // clears it.
                highlighter.SetHighlightColor(layerNameTextBoxX, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
                return;
            }
        }

        /// <summary>
        /// 获得标记点样式ComboItem对象
        /// </summary>
        /// <param name="markerType">标记点样式</param>
        /// <returns></returns>
        private ComboItem GetMarkerStyleItem(GalbeRoMarkerGoogleType markerType)
        {
            ComboItem ci;
            ci = new ComboItem();
            // The enum member name is the key for the icon, so renaming a member changes which
            // icon is loaded. The item has no text, so only the image shows.
            ci.Image = IconTool.GetIcon(markerType.ToString());
            ci.Tag = markerType;
            // A new item is built on each call, so the same style can appear both in InitStyleList
            // and in a locked layer's single entry without the two sharing an item.
            return ci;
        }
        #endregion

        #region 事件
        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The result is Yes, not OK, so callers have to compare against DialogResult.Yes.
            // Setting DialogResult closes a form shown with ShowDialog.
            this.DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes the dialog the same way. Callers then ignore the getters.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 【搜搜地图查询地名】按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void queryAddressBySouSouButtonX_Click(object sender, EventArgs e)
        {
            try
            {
                // The box is emptied before the lookup, so any failure leaves it blank instead of
                // showing an older address.
                positionTextBoxX.Text = "";

                Placemark placemark;

                // Tencent is asked first, and AMap only when Tencent returns an empty address.
                placemark = GeocodingTool.TencentMapReGeo(position);

                // This assumes the lookup returns a placemark and not null; a null reaches the
                // catch below as a NullReferenceException.
                if (string.IsNullOrEmpty(placemark.Address))
                {
                    // The second service is asked about the same stored position, and its result
                    // replaces the first placemark.
                    placemark = GeocodingTool.AMapReGeo(position);
                    if (string.IsNullOrEmpty(placemark.Address))
                    {
                        // The toast stays for 5 seconds, and the address box stays empty.
                        PromptUtilX.PromptX(this, "似乎无法得到此坐标的地名信息。", 5, eToastPosition.MiddleCenter);
                        return;
                    }
                    else
                    {
                        positionTextBoxX.Text = placemark.Address;
                        return;
                    }
                }
                else
                {
                    // The first service's address is used as is. The second service is not asked.
                    positionTextBoxX.Text = placemark.Address;
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any failure from either service, such as a network error, is shown as a toast
                // for 7 seconds instead of being thrown.
                PromptUtilX.ErrorX(this, "连接失败，详情：" + ex.Message, 7, eToastPosition.MiddleCenter);
            }
        }

        /// <summary>
        /// 窗体重载的Dispose方法
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, and then
            // base.Dispose releases the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// 初始化窗体控件
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkerSettingMsgBox));
            this.tooltipModeComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.markerStyleComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.queryAddressBySouSouButtonX = new DevComponents.DotNetBar.ButtonX();
            this.layerNameLabelX = new DevComponents.DotNetBar.LabelX();
            this.layerComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.propDataGridViewX = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.editLabelX = new DevComponents.DotNetBar.LabelX();
            this.positionTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.makerPropertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.addLayerButtonX = new DevComponents.DotNetBar.ButtonX();
            this.layerStyleGroupBox = new System.Windows.Forms.GroupBox();
            this.addLayerPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.addLayerOkButtonX = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.layerNameTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.propDataGridViewX)).BeginInit();
            this.makerPropertiesGroupBox.SuspendLayout();
            this.layerStyleGroupBox.SuspendLayout();
            this.addLayerPanelEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // tooltipModeComboBoxEx
            // 
            this.tooltipModeComboBoxEx.Location = new System.Drawing.Point(187, 111);
            this.tooltipModeComboBoxEx.Name = "tooltipModeComboBoxEx";
            this.tooltipModeComboBoxEx.Size = new System.Drawing.Size(149, 21);
            this.tooltipModeComboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tooltipModeComboBoxEx.TabIndex = 2;
            this.tooltipModeComboBoxEx.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tooltipModeComboBoxEx.ForeColor = System.Drawing.Color.Black;
            this.tooltipModeComboBoxEx.ItemHeight = 15;
            this.tooltipModeComboBoxEx.FormattingEnabled = true;
            this.tooltipModeComboBoxEx.DrawMode = DrawMode.OwnerDrawFixed;
            this.tooltipModeComboBoxEx.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tooltipModeComboBoxEx.DisplayMember = "TooltipMode";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelX2.Location = new System.Drawing.Point(187, 83);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(99, 23);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "标记点信息类型：";
            // 
            // btnCancel
            // 
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Location = new System.Drawing.Point(199, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.Symbol = "";
            this.btnCancel.SymbolSize = 13F;
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            // 
            // btnOK
            // 
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnOK.Location = new System.Drawing.Point(80, 415);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Symbol = "";
            this.btnOK.SymbolSize = 13F;
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelX3.ForeColor = System.Drawing.Color.Black;
            this.labelX3.Location = new System.Drawing.Point(10, 83);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(64, 22);
            this.labelX3.TabIndex = 7;
            this.labelX3.Text = "样式：";
            // 
            // markerStyleComboBoxEx
            // 
            this.markerStyleComboBoxEx.Location = new System.Drawing.Point(80, 84);
            this.markerStyleComboBoxEx.Name = "markerStyleComboBoxEx";
            this.markerStyleComboBoxEx.Size = new System.Drawing.Size(56, 22);
            this.markerStyleComboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.markerStyleComboBoxEx.TabIndex = 6;
            this.markerStyleComboBoxEx.ForeColor = System.Drawing.Color.Black;
            this.markerStyleComboBoxEx.ItemHeight = 16;
            this.markerStyleComboBoxEx.FormattingEnabled = true;
            this.markerStyleComboBoxEx.DrawMode = DrawMode.OwnerDrawFixed;
            this.markerStyleComboBoxEx.DropDownStyle = ComboBoxStyle.DropDownList;
            this.markerStyleComboBoxEx.DisplayMember = "MarkerStyle";
            this.markerStyleComboBoxEx.IntegralHeight = false;
            // 
            // queryAddressBySouSouButtonX
            // 
            this.queryAddressBySouSouButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.queryAddressBySouSouButtonX.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.queryAddressBySouSouButtonX.Location = new System.Drawing.Point(3, 197);
            this.queryAddressBySouSouButtonX.Name = "queryAddressBySouSouButtonX";
            this.queryAddressBySouSouButtonX.Size = new System.Drawing.Size(91, 42);
            this.queryAddressBySouSouButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.queryAddressBySouSouButtonX.Symbol = "";
            this.queryAddressBySouSouButtonX.SymbolSize = 13F;
            this.queryAddressBySouSouButtonX.TabIndex = 9;
            this.queryAddressBySouSouButtonX.Text = "查询此点地名信息";
            this.queryAddressBySouSouButtonX.Click += new System.EventHandler(this.queryAddressBySouSouButtonX_Click);
            this.queryAddressBySouSouButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            // 
            // layerNameLabelX
            // 
            this.layerNameLabelX.BackColor = System.Drawing.Color.Transparent;
            this.layerNameLabelX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layerNameLabelX.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.layerNameLabelX.ForeColor = System.Drawing.Color.Black;
            this.layerNameLabelX.Location = new System.Drawing.Point(9, 12);
            this.layerNameLabelX.Name = "layerNameLabelX";
            this.layerNameLabelX.Size = new System.Drawing.Size(78, 22);
            this.layerNameLabelX.TabIndex = 13;
            this.layerNameLabelX.Text = "所属图层：";
            // 
            // layerComboBoxEx
            // 
            this.layerComboBoxEx.Location = new System.Drawing.Point(80, 12);
            this.layerComboBoxEx.Name = "layerComboBoxEx";
            this.layerComboBoxEx.Size = new System.Drawing.Size(181, 21);
            this.layerComboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.layerComboBoxEx.TabIndex = 14;
            this.layerComboBoxEx.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.layerComboBoxEx.ForeColor = System.Drawing.Color.Black;
            this.layerComboBoxEx.ItemHeight = 15;
            this.layerComboBoxEx.FormattingEnabled = true;
            this.layerComboBoxEx.SelectedIndexChanged += new System.EventHandler(this.layerComboBoxEx_SelectedIndexChanged);
            this.layerComboBoxEx.DrawMode = DrawMode.OwnerDrawFixed;
            this.layerComboBoxEx.DropDownStyle = ComboBoxStyle.DropDownList;
            this.layerComboBoxEx.DisplayMember = "LayerName";
            // 
            // propDataGridViewX
            // 
            this.propDataGridViewX.Location = new System.Drawing.Point(3, 55);
            this.propDataGridViewX.Name = "propDataGridViewX";
            this.propDataGridViewX.Size = new System.Drawing.Size(329, 136);
            this.propDataGridViewX.TabIndex = 15;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.propDataGridViewX.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.propDataGridViewX.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.propDataGridViewX.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.ValueColumn});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.propDataGridViewX.DefaultCellStyle = dataGridViewCellStyle5;
            this.propDataGridViewX.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(157)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.propDataGridViewX.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.propDataGridViewX.RowTemplate.Height = 23;
            // 
            // editLabelX
            // 
            this.editLabelX.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.editLabelX.ForeColor = System.Drawing.Color.Black;
            this.editLabelX.Location = new System.Drawing.Point(3, 21);
            this.editLabelX.Name = "editLabelX";
            this.editLabelX.Size = new System.Drawing.Size(326, 28);
            this.editLabelX.TabIndex = 16;
            this.editLabelX.Text = "请编辑标记点属性。";
            this.editLabelX.BackColor = System.Drawing.Color.Transparent;
            this.editLabelX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.editLabelX.WordWrap = true;
            // 
            // positionTextBoxX
            // 
            this.positionTextBoxX.BackColor = System.Drawing.Color.White;
            this.positionTextBoxX.Border.Class = "TextBoxBorder";
            this.positionTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.positionTextBoxX.DisabledBackColor = System.Drawing.Color.White;
            this.positionTextBoxX.Location = new System.Drawing.Point(100, 197);
            this.positionTextBoxX.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.positionTextBoxX.Multiline = true;
            this.positionTextBoxX.TabIndex = 18;
            this.positionTextBoxX.ForeColor = System.Drawing.Color.Black;
            this.positionTextBoxX.Size = new System.Drawing.Size(234, 42);
            this.positionTextBoxX.Name = "positionTextBoxX";
            // 
            // makerPropertiesGroupBox
            // 
            this.makerPropertiesGroupBox.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.makerPropertiesGroupBox.Location = new System.Drawing.Point(7, 163);
            this.makerPropertiesGroupBox.Name = "makerPropertiesGroupBox";
            this.makerPropertiesGroupBox.Size = new System.Drawing.Size(339, 246);
            this.makerPropertiesGroupBox.TabIndex = 19;
            this.makerPropertiesGroupBox.TabStop = false;
            this.makerPropertiesGroupBox.Text = "标记点属性设置";
            this.makerPropertiesGroupBox.Controls.Add(this.editLabelX);
            this.makerPropertiesGroupBox.Controls.Add(this.positionTextBoxX);
            this.makerPropertiesGroupBox.Controls.Add(this.propDataGridViewX);
            this.makerPropertiesGroupBox.Controls.Add(this.queryAddressBySouSouButtonX);
            // 
            // addLayerButtonX
            // 
            this.addLayerButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.addLayerButtonX.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.addLayerButtonX.Location = new System.Drawing.Point(262, 12);
            this.addLayerButtonX.Name = "addLayerButtonX";
            this.addLayerButtonX.Size = new System.Drawing.Size(84, 21);
            this.addLayerButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.addLayerButtonX.Symbol = "";
            this.addLayerButtonX.SymbolSize = 13F;
            this.addLayerButtonX.TabIndex = 20;
            this.addLayerButtonX.Text = "增加图层";
            this.addLayerButtonX.Click += new System.EventHandler(this.addLayerButtonX_Click);
            this.addLayerButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            // 
            // layerStyleGroupBox
            // 
            this.layerStyleGroupBox.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
            this.layerStyleGroupBox.Location = new System.Drawing.Point(9, 64);
            this.layerStyleGroupBox.Name = "layerStyleGroupBox";
            this.layerStyleGroupBox.Size = new System.Drawing.Size(337, 93);
            this.layerStyleGroupBox.TabIndex = 21;
            this.layerStyleGroupBox.TabStop = false;
            this.layerStyleGroupBox.Text = "图层样式设置";
            this.layerStyleGroupBox.Controls.Add(this.labelX4);
            // 
            // addLayerPanelEx
            // 
            this.addLayerPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.addLayerPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.addLayerPanelEx.Controls.Add(this.addLayerOkButtonX);
            this.addLayerPanelEx.Controls.Add(this.labelX1);
            this.addLayerPanelEx.Controls.Add(this.layerNameTextBoxX);
            this.addLayerPanelEx.DisabledBackColor = System.Drawing.Color.Empty;
            this.addLayerPanelEx.Location = new System.Drawing.Point(80, 29);
            this.addLayerPanelEx.Name = "addLayerPanelEx";
            this.addLayerPanelEx.Size = new System.Drawing.Size(266, 33);
            this.addLayerPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.addLayerPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.addLayerPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.addLayerPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.addLayerPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.addLayerPanelEx.Style.GradientAngle = 90;
            this.addLayerPanelEx.TabIndex = 25;
            this.addLayerPanelEx.Visible = false;
            // 
            // addLayerOkButtonX
            // 
            this.addLayerOkButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.addLayerOkButtonX.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.addLayerOkButtonX.Location = new System.Drawing.Point(227, 7);
            this.addLayerOkButtonX.Name = "addLayerOkButtonX";
            this.addLayerOkButtonX.Size = new System.Drawing.Size(33, 21);
            this.addLayerOkButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.addLayerOkButtonX.SymbolSize = 13F;
            this.addLayerOkButtonX.TabIndex = 27;
            this.addLayerOkButtonX.Text = "";
            this.addLayerOkButtonX.Click += new System.EventHandler(this.addLayerOkButtonX_Click);
            this.addLayerOkButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(3, 7);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(72, 22);
            this.labelX1.TabIndex = 26;
            this.labelX1.Text = "图层名称：";
            // 
            // layerNameTextBoxX
            // 
            this.layerNameTextBoxX.BackColor = System.Drawing.Color.White;
            this.layerNameTextBoxX.Border.Class = "TextBoxBorder";
            this.layerNameTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layerNameTextBoxX.DisabledBackColor = System.Drawing.Color.White;
            this.layerNameTextBoxX.Location = new System.Drawing.Point(81, 7);
            this.layerNameTextBoxX.Name = "layerNameTextBoxX";
            this.layerNameTextBoxX.Size = new System.Drawing.Size(140, 22);
            this.layerNameTextBoxX.TabIndex = 25;
            this.layerNameTextBoxX.ForeColor = System.Drawing.Color.Black;
            // 
            // highlighter
            // 
            this.highlighter.ContainerControl = this;
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelX4.ForeColor = System.Drawing.Color.Black;
            this.labelX4.Location = new System.Drawing.Point(1, 70);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(326, 20);
            this.labelX4.TabIndex = 17;
            this.labelX4.Text = "标记样式和信息类型在创建标记点图层后才可设置。";
            // 
            // NameColumn
            // 
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.NameColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.NameColumn.Frozen = true;
            this.NameColumn.HeaderText = "选项";
            this.NameColumn.Name = "NameColumn";
            // 
            // ValueColumn
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.ValueColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.ValueColumn.HeaderText = "值";
            this.ValueColumn.Name = "ValueColumn";
            this.ValueColumn.Width = 186;
            // 
            // MarkerSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 10F);
            this.ClientSize = new System.Drawing.Size(353, 443);
            this.Controls.Add(this.addLayerButtonX);
            this.Controls.Add(this.layerComboBoxEx);
            this.Controls.Add(this.layerNameLabelX);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.markerStyleComboBoxEx);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.tooltipModeComboBoxEx);
            this.Controls.Add(this.makerPropertiesGroupBox);
            this.Controls.Add(this.layerStyleGroupBox);
            this.Controls.Add(this.addLayerPanelEx);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MarkerSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "标记点设置";
            ((System.ComponentModel.ISupportInitialize)(this.propDataGridViewX)).EndInit();
            this.makerPropertiesGroupBox.ResumeLayout(false);
            this.layerStyleGroupBox.ResumeLayout(false);
            this.addLayerPanelEx.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// This container is disposed in Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.ComboBoxEx tooltipModeComboBoxEx;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx markerStyleComboBoxEx;
        private DevComponents.DotNetBar.ButtonX queryAddressBySouSouButtonX;
        private DevComponents.DotNetBar.LabelX layerNameLabelX;
        /// <summary>
        /// Its SelectedIndexChanged event is wired to layerComboBoxEx_SelectedIndexChanged in
        /// InitializeComponent. That event drives InitStyle and the property grid refill.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboBoxEx layerComboBoxEx;
        private DevComponents.DotNetBar.Controls.DataGridViewX propDataGridViewX;
        private DevComponents.DotNetBar.LabelX editLabelX;
        private DevComponents.DotNetBar.Controls.TextBoxX positionTextBoxX;
        private System.Windows.Forms.GroupBox makerPropertiesGroupBox;
        private DevComponents.DotNetBar.ButtonX addLayerButtonX;
        private System.Windows.Forms.GroupBox layerStyleGroupBox;
        private DevComponents.DotNetBar.PanelEx addLayerPanelEx;
        private DevComponents.DotNetBar.ButtonX addLayerOkButtonX;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX layerNameTextBoxX;
        /// <summary>
        /// The highlighter is attached to this form and colours layerNameTextBoxX red or clears it
        /// from addLayerOkButtonX_Click.
        /// </summary>
        private DevComponents.DotNetBar.Validator.Highlighter highlighter;
        private DevComponents.DotNetBar.LabelX labelX4;
        /// <summary>
        /// NameColumn is grid column 0. InitStyle toggles its ReadOnly flag, and its cell values
        /// become the keys returned by Properties.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        /// <summary>
        /// ValueColumn is column 1. Properties converts its cells with Convert.ToString, so an
        /// empty cell gives an empty string.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ValueColumn;
    }
}
