/*
 * A WinForms control that hosts the Google Earth plugin in a browser control, keeps its toolbar
 * disabled until the plugin reports ready, and lets the user draw a rectangle on the globe whose
 * double-click opens an elevation download over its bounds. Load starts the embedded plugin and
 * subscribes to PluginReady. The ready handler creates the draw and edit tools, sets the default
 * view and enables the toolbar. The rectangle callback attaches a double-click handler that checks
 * the area against registration before showing the download form. The two public download methods
 * re-post themselves to the UI thread with BeginInvoke when called from another thread.
 */
using GalbeRo.CommonTypes;
using GalbeRo.Business.GoogleEarth;
using GalbeRo.Business.Util;
using DevComponents.DotNetBar;
using FC.GEPluginCtrls;
using GEPlugin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalbeRo.Business;
using GalbeRo.UI.MetroForms.Forms;
using Microsoft.Win32;
using SharpKml.Base;
using SharpKml.Dom;
namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    public class GoogleEarthTabControl : UserControl
    {      
        
        /// <summary>
        /// Both tools stay null until the PluginReady handler creates them, so code that uses them
        /// must first check GELoaded.
        /// </summary>
        DrawTool drawTool;
        PlaceMarkEditTool plaeceMarkEditTool;


        public GoogleEarthTabControl()
        {
            InitializeComponent();
        }



        #region GE Object

        /// <summary>
        /// Set to true only in the PluginReady handler; the toolbar handlers return early while it
        /// is false.
        /// </summary>
        bool GELoaded;

     
        /// <summary>
        /// Each read asks the browser control for its current plugin object; GEView in turn calls
        /// getView on that object every time it is read.
        /// </summary>
        public GEPlugin.IGEPlugin GE
        {
            get
            {
                return geWebBrowser1.Plugin;
            }
        }




        public GEPlugin.IGEView GEView
        {
            get
            {
                return this.GE.getView();
            }
        }

        #endregion



        #region GE Load



        private void GoogleEarthTabControl_Load(object sender, EventArgs e)
        {
            // If loading fails, the error is logged and shown, and GELoaded stays false, so the
            // toolbar is never enabled.
            try
            {
                this.geWebBrowser1.LoadEmbeddedPlugin();
                this.geWebBrowser1.PluginReady += new EventHandler<GEEventArgs>(geWebBrowser1_PluginReady);

            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
                PromptUtil.Error(String.Format("打开Google Earth组件失败,\n错误是:\n{0}", ex.Message), "打开Google Earth组件失败", 
                    MessageBoxButtons.OK);

            }
        }

        void geWebBrowser1_PluginReady(object sender, GEEventArgs e)
        {
            try
            {
                //设为true，以后controls能被enable
                this.GELoaded = true;
                // Both tools work on the same browser control: drawTool collects the rectangle,
                // and the edit tool then lets the user reshape it.
                drawTool = new DrawTool(geWebBrowser1);
                drawTool.Activate();

                plaeceMarkEditTool = new PlaceMarkEditTool(geWebBrowser1);
                plaeceMarkEditTool.Activate();
                // The plugin takes visibility flags as integers, 1 for shown and 0 for hidden.
                this.GE.getNavigationControl().setVisibility(1);
                this.GE.getOptions().setStatusBarVisibility(1);
                GoogleEarthUtil.ZoomToChina(this.GE);
                RegisterGEEvents();
                toolBar.Enabled = true;
                // The handler is called directly so the borders layer is turned on in the plugin
                // to match the checked item; it does not read the null EventArgs.
                tocItemLAYER_BORDERS.Checked = true;
                //行政边界必选
                onTocItemLayer_Click(tocItemLAYER_BORDERS, null);

            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
                PromptUtil.Error(String.Format("载入Google Earth组件失败,\n错误是:\n{0}", ex.Message), "载入Google Earth组件失败,", 
                    MessageBoxButtons.OK);

            }

        }

        #endregion

        #region GE 事件Handle

        void RegisterGEEvents()
        {
            // Adds mouse listeners on the globe and a view-change listener on the view;
            // UnRegisterGEEvents removes the five globe listeners.
            geWebBrowser1.AddEventListener(this.GE.getGlobe(), FC.GEPluginCtrls.EventId.MouseMove, null, false);
            geWebBrowser1.AddEventListener(this.GE.getGlobe(), FC.GEPluginCtrls.EventId.MouseDown, null, false);
            geWebBrowser1.AddEventListener(this.GE.getGlobe(), FC.GEPluginCtrls.EventId.MouseUp, null, false);
            geWebBrowser1.AddEventListener(this.GE.getGlobe(), FC.GEPluginCtrls.EventId.Click, null, false);
            geWebBrowser1.AddEventListener(this.GE.getGlobe(), FC.GEPluginCtrls.EventId.DblClick, null, false);

            geWebBrowser1.AddEventListener(this.GEView, FC.GEPluginCtrls.EventId.ViewChange, null, false);


        }




        #endregion

        #region GE Toolbar

        private void barDrawRectDownload_Click(object sender, EventArgs e)
        {
            try
            {
                if (!GELoaded)
                {
                    return;
                }
                // Editing stops and all features are removed before drawing starts, so at most one
                // rectangle is on the globe; DrawRectangle later passes the finished placemark to
                // DrawRectangleCallBack.
                plaeceMarkEditTool.UnEdit();
                FC.GEPluginCtrls.GEHelpers.RemoveAllFeatures((object)GE);
                drawTool.DrawRectangle(DrawRectangleCallBack);
            }
            catch (Exception err)
            {
                LogUtil.Error(err);
            }
        }

        void DrawRectangleCallBack(IKmlPlacemark placeMark)
        {
            // Styles and shows the new rectangle, puts it in edit mode, and listens for
            // double-clicks on it. Each call adds another KmlEvent handler, and each handler
            // compares placemark ids, so it reacts only to events from its own rectangle.
            placeMark.setStyleSelector(GoogleEarthUtil.GetDefaultPolyStyle(this.GE));

            GE.getFeatures().appendChild(placeMark);
            this.plaeceMarkEditTool.Edit(placeMark, GoogleEarthGeometryType.RECTANGLE);
            this.geWebBrowser1.AddEventListener(placeMark, FC.GEPluginCtrls.EventId.DblClick, null, false);
            this.geWebBrowser1.KmlEvent += (o, geEventArgs) =>
                {
                    string eventPlaceMarkId = geEventArgs.ApiObject.getId();
                    try
                    {
                        // An empty id, a different id, or an exception while reading ids all count
                        // as an event for some other placemark.
                        if (string.IsNullOrEmpty(eventPlaceMarkId) || !eventPlaceMarkId.Equals(placeMark.getId()))
                        {
                            return;
                        }
                    }
                    catch
                    {
                        return;
                    }

                    if (geEventArgs.Data.Equals("dblclick"))//双击
                    {
                        var rect = AMKmlCoordArray.FromIKmlPolygon(placeMark.getGeometry() as IKmlPolygon).Bounds;
                        // The area is measured in square degrees. For example, 0.05 × 0.05 =
                        // 0.0025 exceeds 0.001 and needs the registered module, while 0.03 × 0.03
                        // = 0.0009 is allowed without it.
                        if (rect.WidthLng * rect.HeightLat > 0.001 && !SN.Registered(ProductModuleType.GoogleEarth_ElevationDownload))
                        {
                            PromptUtilX.WarnX(this, "请购买注册版本使用该功能!",15);
                            return;
                        }
                        // Editing and dragging stop before the download form opens. The rectangle
                        // is then deleted and released, so a second double-click cannot start
                        // another download.
                        this.plaeceMarkEditTool.UnEdit();
                        GoogleEarthUtil.DisableDrag(this.GE);
                        this.DownloadElevations(rect);
                        GoogleEarthUtil.Delete(this.GE, placeMark.getId());
                        placeMark.release();
                    }
                };
        }

        private void barClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (!GELoaded)
                {
                    return;
                }
                plaeceMarkEditTool.UnEdit();
                FC.GEPluginCtrls.GEHelpers.RemoveAllFeatures((object)GE);

              


            }
            catch (Exception err)
            {
                LogUtil.Error(err);
            }
        }

        private void barFullExtent_Click(object sender, EventArgs e)
        {
            try
            {
                if (!GELoaded)
                {
                    return;
                }
                GoogleEarthUtil.ZoomToChina(GE);
            }
            catch (Exception err)
            {
                LogUtil.Error(err);
            }
        }

        void DownloadElevations(RectLatLng bounds)
        {
            UIUtil.ShowDownloadParametersForm(this, 30, bounds);
        }

        public void OnInputDownloadParmeterCompletedHandler(GoogleElevationDownloadParameter parameter, IElevationSet elevationSet)
        {
            // When called off the UI thread, the method queues itself through BeginInvoke and
            // returns at once; the rest always runs on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DownloadParametersDelegate(OnInputDownloadParmeterCompletedHandler), new object[] { parameter, elevationSet });
                return;
            }
            string errorMsg = null;
            // The elevation set must initialise first; if it fails, its message is shown and no
            // download tool is created.
            if (!elevationSet.Init(out errorMsg))
            {
                PromptUtilX.ErrorX(this, errorMsg);
                return;
            }

            GoogleEarthElevationTool downloadTool = new GoogleEarthElevationTool(this.geWebBrowser1, elevationSet, parameter);
            // The progress form is shown before the tool's own Init. If Init then fails, the error
            // is shown and Run is never called.
            UIUtil.ShowDownloadProgressForm(downloadTool, this);

            errorMsg = "";
            if (!downloadTool.Init(out errorMsg))
            {
                PromptUtilX.ErrorX(this, errorMsg);
                return;
            }



            downloadTool.Run();




        }


        /// <summary>
        /// Complete is called before Cancel, in that order.
        /// </summary>
        public void CancelDownload(GoogleEarthElevationTool downloadTool)
        {
            downloadTool.Complete();
            downloadTool.Cancel();
        }

      

        void form_ProgressEvent(GoogleEarthElevationDownloadStatus status)
        {

        }


        public void SelectElevationStoragePath(string type, ReturnElevationStoragePathDeleage callBack)
        {
            // Marshals to the UI thread in the same way as
            // OnInputDownloadParmeterCompletedHandler, because the dialog must be shown from the
            // UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SelectElevationStoragePathDeleage(SelectElevationStoragePath), new object[] { type, callBack });
                return;
            }

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "选择高程数据存储路径";
            // The file is usually a new one, so it need not exist yet.
            dialog.CheckFileExists = false;

            // Only the exact string "CSV" selects the CSV filter. Any other value, including a
            // different letter case, gets the shapefile filter: the elevation sets write only these
            // two.
            if (type.Equals("CSV"))
            {
                dialog.Filter = "CSV文件|*.csv";
            }
            else
            {
                dialog.Filter = "ESRI Shapefile|*.shp";
            }
            // The callback receives a path only when the user confirms; if the dialog is
            // cancelled, callBack is never invoked.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;

            }
            callBack(dialog.FileName);

 

        }
        #endregion

        #region GE 图层控制

        void UnRegisterGEEvents()
        {
            geWebBrowser1.RemoveEventListener(this.GE.getGlobe(), FC.GEPluginCtrls.EventId.MouseMove, false);
            geWebBrowser1.RemoveEventListener(this.GE.getGlobe(), FC.GEPluginCtrls.EventId.MouseDown, false);
            geWebBrowser1.RemoveEventListener(this.GE.getGlobe(), FC.GEPluginCtrls.EventId.MouseUp, false);
            geWebBrowser1.RemoveEventListener(this.GE.getGlobe(), FC.GEPluginCtrls.EventId.Click, false);
            geWebBrowser1.RemoveEventListener(this.GE.getGlobe(), FC.GEPluginCtrls.EventId.DblClick, false);

        }

        #endregion

        #region TOC GE 图层Control

        private void tocItemGrid_Click(object sender, EventArgs e)
        {
            // These view items have no GELoaded check; they sit under the toolbar, which stays
            // disabled until the plugin is ready.
            this.GE.getOptions().setGridVisibility(this.tocItemGrid.Checked ? 1 : 0);
        }

        private void tocItemNavagation_Click(object sender, EventArgs e)
        {
            this.GE.getNavigationControl().setVisibility(this.tocItemNavagation.Checked ? 1 : 0);
        }

        private void tocItemSun_Click(object sender, EventArgs e)
        {
            this.GE.getSun().setVisibility(this.tocItemSun.Checked ? 1 : 0);
        }




        private void tocItemAtmosphere_Click(object sender, EventArgs e)
        {
            this.GE.getOptions().setAtmosphereVisibility(this.tocItemAtmosphere.Checked ? 1 : 0);
        }

        private void onTocItemLayer_Click(object sender, EventArgs e)
        {
            // The sender must be a CheckBoxItem with a Tag. The Tag text selects the plugin's
            // layer id, and any Tag not listed leaves layer null, so nothing changes.
            var cbnItem = sender as CheckBoxItem;
            string layer = null;
            switch (cbnItem.Tag.ToString())
            {
                case "borders":
                    layer = GE.LAYER_BORDERS;
                    break;
                case "roads":
                    layer = GE.LAYER_ROADS;
                    break;
                case "buildings":
                    layer = GE.LAYER_BUILDINGS;
                    break;
                case "buildings_low_resolution":
                    layer = GE.LAYER_BUILDINGS_LOW_RESOLUTION;
                    break;
                case "terrain":
                    layer = GE.LAYER_TERRAIN;
                    break;
                case "trees":
                    layer = GE.LAYER_TREES;
                    break;
            }
            if (layer != null)
            {
                // The layer's on/off state follows the item's Checked value, passed as 1 or 0.
                this.GE.getLayerRoot().enableLayerById(layer, cbnItem.Checked ? 1 : 0);
            }
        }

        #endregion

        #region 关闭GE对象

        public void CloseGE()
        {

            // The browser is removed from the control tree before the plugin is killed. A failure
            // while killing it is only logged as a warning, so CloseGE never throws for it.
            this.Controls.Remove(geWebBrowser1);
            try
            {
                geWebBrowser1.KillPlugin(true);
            }
            catch (Exception ex)
            {
                LogUtil.Warn(ex.Message, ex);
            }
        }

        private void geWebBrowser1_ScriptError(object sender, GEEventArgs e)
        {

        }

        #endregion

        #region Dispose
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only when disposing is true; base.Dispose always
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.geWebBrowser1 = new FC.GEPluginCtrls.GEWebBrowser();
            this.toolBar = new DevComponents.DotNetBar.Bar();
            this.barClear = new DevComponents.DotNetBar.ButtonItem();
            this.barFullExtent = new DevComponents.DotNetBar.ButtonItem();
            this.barTOC = new DevComponents.DotNetBar.ButtonItem();
            this.tocItemGrid = new DevComponents.DotNetBar.CheckBoxItem();
            this.tocItemNavagation = new DevComponents.DotNetBar.CheckBoxItem();
            this.tocItemSun = new DevComponents.DotNetBar.CheckBoxItem();
            this.tocItemAtmosphere = new DevComponents.DotNetBar.CheckBoxItem();
            this.tocItemLAYER_BORDERS = new DevComponents.DotNetBar.CheckBoxItem();
            this.tocItemLAYER_BUILDINGS = new DevComponents.DotNetBar.CheckBoxItem();
            this.tocItemLAYER_BUILDINGS_LOW_RESOLUTION = new DevComponents.DotNetBar.CheckBoxItem();
            this.tocItemLAYER_ROADS = new DevComponents.DotNetBar.CheckBoxItem();
            this.barDrawRectDownload = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
            this.SuspendLayout();
            // 
            // geWebBrowser1
            // 
            this.geWebBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.geWebBrowser1.ImageryBase = FC.GEPluginCtrls.ImageryBase.Earth;
            this.geWebBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.geWebBrowser1.Location = new System.Drawing.Point(0, 0);
            this.geWebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.geWebBrowser1.Name = "geWebBrowser1";
            this.geWebBrowser1.PluginIsReady = false;
            this.geWebBrowser1.RedirectLinksToSystemBrowser = false;
            this.geWebBrowser1.ScrollBarsEnabled = false;
            this.geWebBrowser1.ScriptErrorsSuppressed = true;
            this.geWebBrowser1.Size = new System.Drawing.Size(651, 307);
            this.geWebBrowser1.TabIndex = 0;
            this.geWebBrowser1.WebBrowserShortcutsEnabled = false;
            this.geWebBrowser1.ScriptError += new System.EventHandler<FC.GEPluginCtrls.GEEventArgs>(this.geWebBrowser1_ScriptError);
            // 
            // toolBar
            // 
            this.toolBar.AntiAlias = true;
            this.toolBar.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.toolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolBar.Enabled = false;
            this.toolBar.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.barClear,
            this.barFullExtent,
            this.barTOC,
            this.barDrawRectDownload});
            this.toolBar.Location = new System.Drawing.Point(0, 307);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(654, 28);
            this.toolBar.Stretch = true;
            this.toolBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.toolBar.TabIndex = 1;
            this.toolBar.TabStop = false;
            this.toolBar.Text = "bar1";
            // 
            // barClear
            // 
            this.barClear.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barClear.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.barClear.Name = "barClear";
            this.barClear.Symbol = "";
            this.barClear.SymbolSize = 14F;
            this.barClear.Text = "清空";
            this.barClear.Click += new System.EventHandler(this.barClear_Click);
            // 
            // barFullExtent
            // 
            this.barFullExtent.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barFullExtent.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.barFullExtent.Name = "barFullExtent";
            this.barFullExtent.Symbol = "";
            this.barFullExtent.SymbolSize = 14F;
            this.barFullExtent.Text = "全幅";
            this.barFullExtent.Click += new System.EventHandler(this.barFullExtent_Click);
            // 
            // barTOC
            // 
            this.barTOC.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.barTOC.Name = "barTOC";
            this.barTOC.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tocItemGrid,
            this.tocItemNavagation,
            this.tocItemSun,
            this.tocItemAtmosphere,
            this.tocItemLAYER_BORDERS,
            this.tocItemLAYER_BUILDINGS,
            this.tocItemLAYER_BUILDINGS_LOW_RESOLUTION,
            this.tocItemLAYER_ROADS});
            this.barTOC.Text = "视图";
            // 
            // tocItemGrid
            // 
            this.tocItemGrid.Name = "tocItemGrid";
            this.tocItemGrid.Text = "显示状态栏";
            this.tocItemGrid.Click += new System.EventHandler(this.tocItemGrid_Click);
            // 
            // tocItemNavagation
            // 
            this.tocItemNavagation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tocItemNavagation.Checked = true;
            this.tocItemNavagation.Name = "tocItemNavagation";
            this.tocItemNavagation.Text = "显示导航控件";
            this.tocItemNavagation.Click += new System.EventHandler(this.tocItemNavagation_Click);
            // 
            // tocItemSun
            // 
            this.tocItemSun.Name = "tocItemSun";
            this.tocItemSun.Text = "显示阳光";
            this.tocItemSun.Click += new System.EventHandler(this.tocItemSun_Click);
            // 
            // tocItemAtmosphere
            // 
            this.tocItemAtmosphere.Name = "tocItemAtmosphere";
            this.tocItemAtmosphere.Text = "显示大气";
            this.tocItemAtmosphere.Click += new System.EventHandler(this.tocItemAtmosphere_Click);
            // 
            // tocItemLAYER_BORDERS
            // 
            this.tocItemLAYER_BORDERS.Checked = true;
            this.tocItemLAYER_BORDERS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tocItemLAYER_BORDERS.Name = "tocItemLAYER_BORDERS";
            this.tocItemLAYER_BORDERS.Tag = "borders";
            this.tocItemLAYER_BORDERS.Text = "图层->国界";
            this.tocItemLAYER_BORDERS.Click += new System.EventHandler(this.onTocItemLayer_Click);
            // 
            // tocItemLAYER_BUILDINGS
            // 
            this.tocItemLAYER_BUILDINGS.Name = "tocItemLAYER_BUILDINGS";
            this.tocItemLAYER_BUILDINGS.Tag = "buildings";
            this.tocItemLAYER_BUILDINGS.Text = "图层->3D建筑";
            this.tocItemLAYER_BUILDINGS.Click += new System.EventHandler(this.onTocItemLayer_Click);
            // 
            // tocItemLAYER_BUILDINGS_LOW_RESOLUTION
            // 
            this.tocItemLAYER_BUILDINGS_LOW_RESOLUTION.Name = "tocItemLAYER_BUILDINGS_LOW_RESOLUTION";
            this.tocItemLAYER_BUILDINGS_LOW_RESOLUTION.Tag = "buildings_low_resolution";
            this.tocItemLAYER_BUILDINGS_LOW_RESOLUTION.Text = "图层->3D建筑(简易)";
            this.tocItemLAYER_BUILDINGS_LOW_RESOLUTION.Click += new System.EventHandler(this.onTocItemLayer_Click);
            // 
            // tocItemLAYER_ROADS
            // 
            this.tocItemLAYER_ROADS.Name = "tocItemLAYER_ROADS";
            this.tocItemLAYER_ROADS.Tag = "roads";
            this.tocItemLAYER_ROADS.Text = "图层->路网";
            this.tocItemLAYER_ROADS.Click += new System.EventHandler(this.onTocItemLayer_Click);
            // 
            // barDrawRectDownload
            // 
            this.barDrawRectDownload.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barDrawRectDownload.ForeColor = System.Drawing.Color.Maroon;
            this.barDrawRectDownload.Name = "barDrawRectDownload";
            this.barDrawRectDownload.Symbol = "";
            this.barDrawRectDownload.SymbolSize = 14F;
            this.barDrawRectDownload.Text = "绘矩形";
            this.barDrawRectDownload.Tooltip = "在图介面上绘制矩形";
            this.barDrawRectDownload.Click += new System.EventHandler(this.barDrawRectDownload_Click);
            // 
            // GoogleEarthTabControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.geWebBrowser1);
            this.Name = "GoogleEarthTabControl";
            this.Size = new System.Drawing.Size(654, 335);
            this.Load += new System.EventHandler(this.GoogleEarthTabControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Hosts the plugin. InitializeComponent creates toolBar with Enabled set to false, and
        /// only the PluginReady handler turns it on.
        /// </summary>
        private FC.GEPluginCtrls.GEWebBrowser geWebBrowser1;
        private Bar toolBar;
        private ButtonItem barClear;
        private ButtonItem barFullExtent;
        private CheckBoxItem tocItemGrid;
        private ButtonItem barTOC;
        private CheckBoxItem tocItemNavagation;
        private CheckBoxItem tocItemSun;
        private CheckBoxItem tocItemLAYER_BORDERS;
        private CheckBoxItem tocItemLAYER_BUILDINGS;
        private CheckBoxItem tocItemLAYER_BUILDINGS_LOW_RESOLUTION;
        private CheckBoxItem tocItemLAYER_ROADS;
        private CheckBoxItem tocItemAtmosphere;
        private ButtonItem barDrawRectDownload;

     
    }
}
