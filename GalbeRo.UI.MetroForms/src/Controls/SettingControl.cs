/*
 * Loads application settings into this control's switches, text boxes, color pickers and slider,
 * and lets the user edit them. Where a stored string is empty, it fills in a default. The web
 * proxy area holds three url/port pairs, each with its own check box. Checking a box saves that
 * pair through ApplicationConfig.SetProxy and then tries UseWebProxy; on success it records the
 * pair's index in ApplicationConfig.UsedWebProxyIndex and marks the pair green. On failure it
 * marks the pair red and resets MapProviders.GalbeRoProvider.WebProxy to an EmptyWebProxy. The
 * master proxy switch enables the pair group and clears every selection.
 */
namespace GalbeRo.UI.MetroForms.Controls {
    using GalbeRo.Business.Util;
    using GalbeRo.UI.MetroForms.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Validator;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>  
    ///* 软件设置
    /// </summary>  
    public partial class SettingControl : UserControl {

        ///* 代理1的代理服务器url与端口所选参考选项是否正在设置
        private bool _isChecking = false;

        private IContainer components;
        private PanelEx panelEx1;
        private SwitchButton cacheSwichButton;
        private LabelX labelX1;
        private ButtonX clearCachebutton;
        private LabelX labelX2;
        private LabelX labelX3;
        private LabelX labelX6;
        /// <summary>
        /// Group holding the three proxy url/port pairs; its Enabled state follows
        /// CBXWebProxyEnabled.Value, both on load and when the switch changes.
        /// </summary>
        private GroupPanel GPanelWebProxy;
        private TextBoxX TBXWebProxyUrl1;
        private LabelX labelX8;
        private TextBoxX TBXWebProxyPort1;
        private LabelX labelX9;
        private GroupPanel groupPanel1;
        private TextBoxX TBXServerPort;
        private LabelX labelX11;
        private TextBoxX TBXServerIP;
        private LabelX labelX10;
        private LabelX labelX12;
        private TextBoxX downloadPathTextBoxX;
        private ButtonX browseDownloadPathButtonX;
        private LabelX labelX13;
        private ColorPickerButton colorPickerButton;
        private ColorPickerButton gridColorPickerButton;
        private LabelX labelX16;
        private ColorPickerButton gridTextColorPickerButton;
        private LabelX labelX18;
        private ButtonX browseExportPathButtonX;
        private TextBoxX exportPathTextBoxX;
        private LabelX labelX21;
        private LabelX labelX19;
        private SwitchButton downloadFillSwitchButton;
        private LabelX labelX20;
        private SuperTooltip superTooltip;
        private ButtonX buttonX;
        /// <summary>
        /// Master proxy switch; its Value decides whether the pair group is usable and whether the
        /// saved proxy index is reapplied on load.
        /// </summary>
        private SwitchButton CBXWebProxyEnabled;
        private TextBoxX TBXWebProxyPort3;
        private TextBoxX TBXWebProxyUrl3;
        private LabelX labelX23;
        private TextBoxX TBXWebProxyPort2;
        private TextBoxX TBXWebProxyUrl2;
        private LabelX labelX14;
        private ButtonX buttonX1;
        /// <summary>
        /// Colors the url and port boxes of a proxy pair: green after a successful selection, red
        /// after a failed one.
        /// </summary>
        private Highlighter highlighter;
        /// <summary>
        /// One check box per proxy pair; checking a box tries to activate that pair, while
        /// unchecking it runs no proxy logic in the handlers here.
        /// </summary>
        private CheckBoxX webProxyCheckBoxX1;
        private CheckBoxX webProxyCheckBoxX3;
        private CheckBoxX webProxyCheckBoxX2;
        /// <summary>
        /// Label enabled and disabled together with the proxy switch.
        /// </summary>
        private LabelX webProxyLabelX;
        private Slider maxDownloadTasksSlider;
        private LabelX labelX7;
        private ButtonX saveButtonX;
        private LabelX labelX5;
        private ButtonX clearPOICachebutton;
        private TextBoxX fdpPointTextBoxX;
        private LabelX labelX4;
        private SwitchButton featuresDispPerformanceSwitchButton;
        private ButtonX buttonX2;
        private LabelX labelX15;
        private LabelX labelX22;
        private TextBoxX fdpPolygonTextBoxX;
        private LabelX labelX17;
        private TextBoxX fdpLineTextBoxX;
        private LabelX labelX24;
        private TextBoxX douglasDTextBoxX;
        private GroupPanel GPanelPerformance;

        /// <summary>
        /// Runs when the master proxy switch changes and resets the pair selection to match the new
        /// state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CBXWebProxyEnabled_ValueChanged(object sender, EventArgs e) {
            // All three selections are cleared first, so flipping the switch never leaves a pair
            // marked active; the Checked handlers act only when a box becomes checked, so this
            // starts no proxy attempt.
            this.webProxyCheckBoxX1.Checked = false;
            this.webProxyCheckBoxX2.Checked = false;
            this.webProxyCheckBoxX3.Checked = false;

            this.GPanelWebProxy.Enabled = this.CBXWebProxyEnabled.Value;

            if (this.CBXWebProxyEnabled.Value) {
                this.webProxyLabelX.Enabled = true;
            }
            else {
                this.webProxyLabelX.Enabled = false;

                // Turning proxies off replaces the provider's proxy at once; turning them on
                // applies nothing until a pair is checked.
                MapProviders.GalbeRoProvider.WebProxy = new MapProviders.EmptyWebProxy();

            }
        }

        /// <summary>
        /// Rejects a non-integer port by restoring the saved ApplicationConfig.WebProxyPort1 and
        /// giving the box focus again. For example, typing "80a" over a saved "8080" puts back
        /// "8080". Assigning Text raises this handler again with the restored value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TBXWebProxyPort1_TextChanged(object sender, EventArgs e) {
            if (!Business.Util.NumberUtil.IsInt(this.TBXWebProxyPort1.Text)) {
                this.TBXWebProxyPort1.Text = ApplicationConfig.WebProxyPort1;
                this.TBXWebProxyPort1.Focus();
            }
        }

        /// <summary>
        /// Same check as pair 1, restoring the saved ApplicationConfig.WebProxyPort2 when the text
        /// is not an integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TBXWebProxyPort2_TextChanged(object sender, EventArgs e) {
            if (!Business.Util.NumberUtil.IsInt(this.TBXWebProxyPort2.Text)) {
                this.TBXWebProxyPort2.Text = ApplicationConfig.WebProxyPort2;
                this.TBXWebProxyPort2.Focus();
            }
        }

        /// <summary>
        /// Same check as pair 1, restoring the saved ApplicationConfig.WebProxyPort3 when the text
        /// is not an integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TBXWebProxyPort3_TextChanged(object sender, EventArgs e) {
            if (!Business.Util.NumberUtil.IsInt(this.TBXWebProxyPort3.Text)) {
                this.TBXWebProxyPort3.Text = ApplicationConfig.WebProxyPort3;
                this.TBXWebProxyPort3.Focus();
            }
        }

        /// <summary>
        /// Copies every stored setting into its control when the control loads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SettingControl_Load(object sender, EventArgs e) {
            // Any exception stops the copying at the failing setting, leaving later controls at
            // their current values; the error message is shown in a toast and logged.
            try {
                this.featuresDispPerformanceSwitchButton.Value = ApplicationConfig.UseFeaturesDispPerformance;
                //解析服务器端地址
                this.TBXServerIP.Text = ApplicationConfig.RemoteServerIP;
                // An empty stored server address falls back to a built-in default.
                if (string.IsNullOrEmpty(this.TBXServerIP.Text)) {
                    this.TBXServerIP.Text = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74640);
                }
                //解析服务器端的端口
                this.TBXServerPort.Text = ApplicationConfig.RemoteServerPort;
                if (string.IsNullOrEmpty(this.TBXServerPort.Text)) {
                    this.TBXServerPort.Text = "80";
                }

                // Colors are stored as packed ARGB integers with alpha in the top byte; for
                // example 0xFF00FF00 becomes opaque green.
                this.colorPickerButton.SelectedColor = Color.FromArgb(ApplicationConfig.NotFoundTileColor);

                this.gridColorPickerButton.SelectedColor = Color.FromArgb(ApplicationConfig.GridLineColor);

                this.gridTextColorPickerButton.SelectedColor = Color.FromArgb(ApplicationConfig.GridTextColor);

                this.downloadFillSwitchButton.Value = ApplicationConfig.DownloadColorFillEnabled;

                this.maxDownloadTasksSlider.Value = ApplicationConfig.MaxDownloadTasks;

                this.downloadPathTextBoxX.Text = ApplicationConfig.DownloadPath;

                if (string.IsNullOrEmpty(this.downloadPathTextBoxX.Text)) {
                    // The default download folder lies under the application startup path, with
                    // backslashes turned into forward slashes, so C:\App\x becomes C:/App/x.
                    this.downloadPathTextBoxX.Text = (Application.StartupPath + tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74674)).Replace('\\', '/');
                }

                this.exportPathTextBoxX.Text = ApplicationConfig.ExportPath;

                if (string.IsNullOrEmpty(this.exportPathTextBoxX.Text)) {
                    // The export folder falls back the same way as the download folder.
                    this.exportPathTextBoxX.Text = (Application.StartupPath + tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74696)).Replace('\\', '/');
                }

                this.CBXWebProxyEnabled.Value = ApplicationConfig.WebProxyEnabled;

                this.TBXWebProxyUrl1.Text = ApplicationConfig.WebProxyUrl1;
                this.TBXWebProxyPort1.Text = ApplicationConfig.WebProxyPort1;

                this.TBXWebProxyUrl2.Text = ApplicationConfig.WebProxyUrl2;
                this.TBXWebProxyPort2.Text = ApplicationConfig.WebProxyPort2;

                this.TBXWebProxyUrl3.Text = ApplicationConfig.WebProxyUrl3;
                this.TBXWebProxyPort3.Text = ApplicationConfig.WebProxyPort3;

                // Each of these four values falls back to its own built-in default when the stored
                // string is empty.
                this.fdpPointTextBoxX.Text = string.IsNullOrEmpty(ApplicationConfig.FDPPoint) ? tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74596) : ApplicationConfig.FDPPoint;
                this.fdpLineTextBoxX.Text = string.IsNullOrEmpty(ApplicationConfig.FDPLine) ? tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74608) : ApplicationConfig.FDPLine;
                this.fdpPolygonTextBoxX.Text = string.IsNullOrEmpty(ApplicationConfig.FDPPolygon) ? tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74618) : ApplicationConfig.FDPPolygon;
                this.douglasDTextBoxX.Text = string.IsNullOrEmpty(ApplicationConfig.DouglasD) ? tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74628) : ApplicationConfig.DouglasD;

                this.GPanelWebProxy.Enabled = this.CBXWebProxyEnabled.Value;

                // The saved index is reapplied only while the proxy switch is on, and any value
                // other than 1, 2 or 3 leaves every pair unselected. This path calls the
                // SetWebProxyNUsed methods directly, so it marks a pair green without running
                // SetProxy or UseWebProxy.
                int index = ApplicationConfig.UsedWebProxyIndex;
                if (this.CBXWebProxyEnabled.Value) {
                    switch (index) {
                        case 1: {
                            this.SetWebProxy1Used();
                            break;
                        }
                        case 2: {
                            this.SetWebProxy2Used();
                            break;
                        }
                        case 3: {
                            this.SetWebProxy3Used();
                            break;
                        }
                    }
                }
            } catch (Exception ex) {

                // The error toast shows a fixed prefix followed by the exception message, in the
                // middle of the control.
                PromptUtilX.ErrorX(this, tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74714) + ex.Message, 7, eToastPosition.MiddleCenter);

                LogUtil.Error(ex);
            }
        }

        /// <summary>
        /// Opens a folder picker for the download path; cancelling leaves the text box unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void browseDownloadPathButtonX_Click(object sender, EventArgs e) {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74730);
            if (fbd.ShowDialog() == DialogResult.OK) {
                this.downloadPathTextBoxX.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Opens a folder picker for the export path; cancelling leaves the text box unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void browseExportPathButtonX_Click(object sender, EventArgs e) {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74746);
            if (fbd.ShowDialog() == DialogResult.OK) {
                this.exportPathTextBoxX.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Runs when the pair 1 check box changes and tries to make pair 1 the active proxy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void webProxyCheckBoxX1_CheckedChanged(object sender, EventArgs e) {

            // This guard runs before the Checked test, so it covers both checking and unchecking.
            if (this.CheckIsSettingProxy()) {
                return;
            }

            if (this.webProxyCheckBoxX1.Checked) {
                // _isChecking stays true through SetProxy, UseWebProxy and the Checked changes
                // below, and is lowered only after all of them.
                this._isChecking = true;

                // The && short-circuits, so UseWebProxy runs only if SetProxy returns true, and
                // the index is saved only when both succeed.
                if (ApplicationConfig.SetProxy(this.TBXWebProxyUrl1.Text, this.TBXWebProxyPort1.Text, 1) && UseWebProxy(this.TBXWebProxyUrl1.Text, this.TBXWebProxyPort1.Text)) {

                    ApplicationConfig.UsedWebProxyIndex = 1;

                    this.SetWebProxy1Used();
                } else {
                    this.highlighter.SetHighlightColor(this.TBXWebProxyUrl1, eHighlightColor.Red);
                    this.highlighter.SetHighlightColor(this.TBXWebProxyPort1, eHighlightColor.Red);

                    // Unchecking raises this handler again, and for an unchecked box it does
                    // nothing.
                    this.webProxyCheckBoxX1.Checked = false;
                    // A failed attempt also drops whatever proxy the provider held before, so no
                    // proxy stays in use.
                    MapProviders.GalbeRoProvider.WebProxy = new MapProviders.EmptyWebProxy();

                    PromptUtilX.WarnX(this, tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74762), 3, eToastPosition.BottomCenter);
                }

                this._isChecking = false;
            }
        }

        /// <summary>  
        ///* web代理1使用时的设置
        /// </summary>  
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetWebProxy1Used() {
            // Used both by the load path and by the check box handler. It marks pair 1 green,
            // checks its box and shows a toast at top center. It stores nothing and applies no
            // proxy itself.
            this.highlighter.SetHighlightColor(this.TBXWebProxyUrl1, eHighlightColor.Green);
            this.highlighter.SetHighlightColor(this.TBXWebProxyPort1, eHighlightColor.Green);

            this.webProxyCheckBoxX1.Checked = true;

            PromptUtilX.PromptX(this, tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74800), 3, eToastPosition.TopCenter);
        }

        /// <summary>
        /// Same flow as the pair 1 handler, using pair 2's url and port and saving index 2 on
        /// success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void webProxyCheckBoxX2_CheckedChanged(object sender, EventArgs e) {

            if (this.CheckIsSettingProxy()) {
                return;
            }

            if (this.webProxyCheckBoxX2.Checked) {
                this._isChecking = true;

                if (ApplicationConfig.SetProxy(this.TBXWebProxyUrl2.Text, this.TBXWebProxyPort2.Text, 2) && UseWebProxy(this.TBXWebProxyUrl2.Text, this.TBXWebProxyPort2.Text)) {

                    ApplicationConfig.UsedWebProxyIndex = 2;

                    this.SetWebProxy2Used();
                } else {
                    this.highlighter.SetHighlightColor(this.TBXWebProxyUrl2, eHighlightColor.Red);
                    this.highlighter.SetHighlightColor(this.TBXWebProxyPort2, eHighlightColor.Red);

                    // Unchecking after a failure leaves pair 2 unselected; the re-raised handler
                    // does nothing for an unchecked box.
                    this.webProxyCheckBoxX2.Checked = false;
                    MapProviders.GalbeRoProvider.WebProxy = new MapProviders.EmptyWebProxy();

                    PromptUtilX.WarnX(this, tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74830), 3, eToastPosition.BottomCenter);
                }

                this._isChecking = false;
            }
        }

        /// <summary>  
        ///* web代理 2 使用时的设置
        /// </summary>  
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetWebProxy2Used() {
            // Marks pair 2 green, checks its box and shows a toast; like the pair 1 version, it
            // stores nothing and applies no proxy.
            this.highlighter.SetHighlightColor(this.TBXWebProxyUrl2, eHighlightColor.Green);
            this.highlighter.SetHighlightColor(this.TBXWebProxyPort2, eHighlightColor.Green);

            this.webProxyCheckBoxX2.Checked = true;

            PromptUtilX.PromptX(this, tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(74868), 3, eToastPosition.TopCenter);
        }
    }
}
