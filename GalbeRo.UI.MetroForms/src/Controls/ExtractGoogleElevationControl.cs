/*
 * Sets up the Google Earth view, then extracts elevations for one typed-in area. Load subscribes
 * to the plug-in's ready event and loads it; when ready, the view zooms to China and the disabled
 * extract button is enabled. A click collects the parameters from the input form and opens and
 * checks the elevation file. It then builds the tool, turns off dragging, subscribes to the tool's
 * completion, shows the progress form, and inits and runs the tool. Completion may arrive off the
 * UI thread, so it is marshalled back before dragging is restored. Disposing kills the plug-in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using FC.GEPluginCtrls;
using GalbeRo.Business.GoogleEarth;
using GalbeRo.Business.Util;
using GalbeRo.UI.MetroForms.Controls.GoogleEarth;
using GalbeRo.UI.MetroForms.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// 提取高程数据: the elevations of an area typed in as longitude/latitude edges, sampled from
    /// the Google Earth view below the toolbar and written to a .csv or .shp file. The area, the
    /// spacing, the coordinate system and the file are asked for in InputDownloadParameterForm; the
    /// download runs as in the Google Earth tab, with its progress form.
    /// </summary>
    public class ExtractGoogleElevationControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private PanelEx toolPanel;
        private ButtonX extractButton;
        private LabelX tipLabel;
        private GEWebBrowser geWebBrowser;

        public ExtractGoogleElevationControl()
        {
            InitializeComponent();
        }

        private void ExtractGoogleElevationControl_Load(object sender, EventArgs e)
        {
            try
            {
                // Subscribing before loading means a ready signal raised during the load is still
                // handled.
                geWebBrowser.PluginReady += new EventHandler<GEEventArgs>(geWebBrowser_PluginReady);
                geWebBrowser.LoadEmbeddedPlugin();
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
                PromptUtilX.ErrorX(this, "打开Google Earth组件失败：" + ex.Message, 7);
            }
        }

        /// <summary>
        /// Extraction can start once the plug-in is ready.
        /// </summary>
        private void geWebBrowser_PluginReady(object sender, GEEventArgs e)
        {
            try
            {
                GoogleEarthUtil.ZoomToChina(geWebBrowser.Plugin);
                // The designer creates the button disabled, so no extraction can start before the
                // plug-in exists.
                extractButton.Enabled = true;
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
                PromptUtilX.ErrorX(this, "载入Google Earth组件失败：" + ex.Message, 7);
            }
        }

        private void extractButton_Click(object sender, EventArgs e)
        {
            try
            {
                InputDownloadParameterForm form = new InputDownloadParameterForm();
                // Preset spacing the form opens with; the user's choice comes back as Interval.
                form.DefaultInterval = 30;
                if (form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                GoogleElevationDownloadParameter parameter = new GoogleElevationDownloadParameter();
                parameter.Inteval = form.Interval;
                parameter.DstPrj = form.DstPrj;
                // The parameter takes a list of areas, but this screen passes only the one typed
                // in.
                parameter.Bounds = new List<RectLatLng> { form.LatLngBounds };

                ElevationSetParameter setParameter = new ElevationSetParameter();
                setParameter.Prj = form.DstPrj;
                setParameter.DataSource = form.StoragePath;
                // The file's projection is the same DstPrj the download uses, so points are
                // written in the chosen system.
                IElevationSet elevationSet = ElevationSetFactory.GetInstance(setParameter);
                string errorMsg;
                // If the file can't be opened, nothing is downloaded and dragging has not yet been
                // touched, so returning is enough.
                if (!elevationSet.Init(out errorMsg))
                {
                    PromptUtilX.ErrorX(this, errorMsg, 7);
                    return;
                }
                // An unregistered copy only gets a warning; the tool stops at its 500-point limit.
                if (!SN.Registered(Function.GoogleEarthElevation, Function.GoogleEarth))
                {
                    PromptUtilX.WarnX(this, "此版本限制下载不超过500条高程，购买注册请联系蓝鲸软件客服。", 10, eToastPosition.TopCenter);
                }

                GoogleEarthElevationTool tool = new GoogleEarthElevationTool(geWebBrowser, elevationSet, parameter);
                // The tool moves the view itself; the mouse gets it back when the download ends.
                GoogleEarthUtil.DisableDrag(geWebBrowser.Plugin);
                tool.CompleteEvent += new GoogleEarthElevationDownloadCompleteDelegate(tool_CompleteEvent);
                UIUtil.ShowDownloadProgressForm(tool);

                // Dragging is already off here, so a failed Init has to turn it back on before
                // returning.
                if (!tool.Init(out errorMsg))
                {
                    GoogleEarthUtil.EnableDrag(geWebBrowser.Plugin);
                    PromptUtilX.ErrorX(this, errorMsg, 7);
                    return;
                }
                tool.Run();
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
                PromptUtilX.ErrorX(this, "提取高程数据出现异常：" + ex.Message, 7);
            }
        }

        /// <summary>
        /// Can be raised off the UI thread: it returns if the control is gone, otherwise re-posts
        /// itself to the UI thread and then restores dragging if the plug-in still exists.
        /// </summary>
        private void tool_CompleteEvent(long count)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new GoogleEarthElevationDownloadCompleteDelegate(tool_CompleteEvent), count);
                return;
            }
            if (geWebBrowser.Plugin != null)
            {
                GoogleEarthUtil.EnableDrag(geWebBrowser.Plugin);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // A failure here is only logged, so the components and the base class are
                    // still disposed.
                    geWebBrowser.KillPlugin(true);
                }
                catch (Exception ex)
                {
                    LogUtil.Warn(ex.Message, ex);
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// The browser is added before the panel; WinForms docks later-added controls first, so the
        /// panel takes the top and the browser fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolPanel = new DevComponents.DotNetBar.PanelEx();
            this.extractButton = new DevComponents.DotNetBar.ButtonX();
            this.tipLabel = new DevComponents.DotNetBar.LabelX();
            this.geWebBrowser = new FC.GEPluginCtrls.GEWebBrowser();
            this.toolPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolPanel
            // 
            this.toolPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.toolPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolPanel.Controls.Add(this.extractButton);
            this.toolPanel.Controls.Add(this.tipLabel);
            this.toolPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.toolPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolPanel.Location = new System.Drawing.Point(0, 0);
            this.toolPanel.Name = "toolPanel";
            this.toolPanel.Size = new System.Drawing.Size(654, 36);
            this.toolPanel.TabIndex = 0;
            // 
            // extractButton
            // 
            this.extractButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.extractButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.extractButton.Enabled = false;
            this.extractButton.Location = new System.Drawing.Point(6, 6);
            this.extractButton.Name = "extractButton";
            this.extractButton.Size = new System.Drawing.Size(110, 24);
            this.extractButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.extractButton.TabIndex = 0;
            this.extractButton.Text = "提取高程数据";
            this.extractButton.Click += new System.EventHandler(this.extractButton_Click);
            // 
            // tipLabel
            // 
            this.tipLabel.Location = new System.Drawing.Point(126, 7);
            this.tipLabel.Name = "tipLabel";
            this.tipLabel.Size = new System.Drawing.Size(520, 22);
            this.tipLabel.TabIndex = 1;
            this.tipLabel.Text = "输入经纬度范围、采样间隔和存储文件，从谷歌地球提取该范围的高程点";
            // 
            // geWebBrowser
            // 
            this.geWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.geWebBrowser.ImageryBase = FC.GEPluginCtrls.ImageryBase.Earth;
            this.geWebBrowser.IsWebBrowserContextMenuEnabled = false;
            this.geWebBrowser.Location = new System.Drawing.Point(0, 36);
            this.geWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.geWebBrowser.Name = "geWebBrowser";
            this.geWebBrowser.PluginIsReady = false;
            this.geWebBrowser.RedirectLinksToSystemBrowser = false;
            this.geWebBrowser.ScriptErrorsSuppressed = true;
            this.geWebBrowser.ScrollBarsEnabled = false;
            this.geWebBrowser.Size = new System.Drawing.Size(654, 299);
            this.geWebBrowser.TabIndex = 1;
            this.geWebBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // ExtractGoogleElevationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.geWebBrowser);
            this.Controls.Add(this.toolPanel);
            this.Name = "ExtractGoogleElevationControl";
            this.Size = new System.Drawing.Size(654, 335);
            this.Load += new System.EventHandler(this.ExtractGoogleElevationControl_Load);
            this.toolPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
