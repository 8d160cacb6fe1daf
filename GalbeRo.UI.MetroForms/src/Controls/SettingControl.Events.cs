/*
 * Event handlers and disposal for the settings control that connect its widgets to
 * ApplicationConfig and the map providers. Enabling the third web proxy validates and applies it,
 * uses the shared _isChecking flag to ignore change events that its own checkbox updates trigger,
 * and reports the outcome with highlight colours and toasts. The save button copies every field
 * into ApplicationConfig in one pass, and two buttons clear the map tile caches and the POI cache
 * folder.
 */
using DevComponents.DotNetBar.Controls;
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using GalbeRo.MapProviders;
using GalbeRo.UI;
using GalbeRo.Business.Util;
using GalbeRo.UI.MetroForms;
using GalbeRo.UI.MetroForms.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class SettingControl : UserControl
    {
        /// <summary>
        /// Runs only when the box becomes checked; unchecking falls through both branches and
        /// changes nothing here.
        /// </summary>
        private void webProxyCheckBoxX3_CheckedChanged(object sender, EventArgs e)
        {
            // Setting webProxyCheckBoxX3.Checked below raises this event again, and this guard
            // makes those nested calls return at once.
            if (CheckIsSettingProxy())
            {
                return;
            }

            if (webProxyCheckBoxX3.Checked)
            {
                _isChecking = true;

                // Because of the short-circuiting &&, UseWebProxy is only tried after
                // ApplicationConfig.SetProxy has accepted the address and port for slot 3.
                if (ApplicationConfig.SetProxy(TBXWebProxyUrl3.Text, TBXWebProxyPort3.Text, 3) && UseWebProxy(TBXWebProxyUrl3.Text, TBXWebProxyPort3.Text))
                {
                    ApplicationConfig.UsedWebProxyIndex = 3;
                    this.SetWebProxy3Used();
                }
                else
                {
                    // On failure both text boxes turn red, the box is unticked and requests fall
                    // back to a proxy-less EmptyWebProxy.
                    highlighter.SetHighlightColor(TBXWebProxyUrl3, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
                    highlighter.SetHighlightColor(TBXWebProxyPort3, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
                    webProxyCheckBoxX3.Checked = false;

                    // use empty proxy;
                    GalbeRoProvider.WebProxy = new EmptyWebProxy();
                    PromptUtilX.WarnX(this, "代理服务设置未生效", 3, DevComponents.DotNetBar.eToastPosition.BottomCenter);
                }

                // Cleared only after the nested CheckedChanged from the Checked assignments has
                // already returned early.
                _isChecking = false;
            }
        }

        /// <summary>
        /// Equivalent to returning _isChecking; true while webProxyCheckBoxX3_CheckedChanged is
        /// applying a proxy.
        /// </summary>
        private bool CheckIsSettingProxy()
        {

            if (_isChecking)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Marks slot 3 as active with green highlights; re-setting Checked to true is normally a
        /// no-op because the box is already ticked.
        /// </summary>
        private void SetWebProxy3Used()
        {

            highlighter.SetHighlightColor(TBXWebProxyUrl3, DevComponents.DotNetBar.Validator.eHighlightColor.Green);
            highlighter.SetHighlightColor(TBXWebProxyPort3, DevComponents.DotNetBar.Validator.eHighlightColor.Green);
            webProxyCheckBoxX3.Checked = true;

            PromptUtilX.PromptX(this, "代理服务设置生效。", 3, DevComponents.DotNetBar.eToastPosition.TopCenter);
        }

        private void maxDownloadTasksSlider_ValueChanged(object sender, EventArgs e)
        {
            // Mirrors the slider value as its caption, formatted with the invariant culture so
            // digits do not vary by locale.
            this.maxDownloadTasksSlider.Text = this.maxDownloadTasksSlider.Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Properties are assigned one by one, so an exception partway leaves the earlier values
        /// already written to ApplicationConfig.
        /// </summary>
        private void saveButtonX_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationConfig.UseFeaturesDispPerformance = featuresDispPerformanceSwitchButton.Value;

                ApplicationConfig.FDPPoint = this.fdpPointTextBoxX.Text;
                ApplicationConfig.FDPLine = this.fdpLineTextBoxX.Text;
                ApplicationConfig.FDPPolygon = this.fdpPolygonTextBoxX.Text;
                ApplicationConfig.DouglasD = this.douglasDTextBoxX.Text;

                ApplicationConfig.WebProxyEnabled = this.CBXWebProxyEnabled.Value;

                ApplicationConfig.WebProxyUrl1 = TBXWebProxyUrl1.Text;
                ApplicationConfig.WebProxyPort1 = TBXWebProxyPort1.Text;
                ApplicationConfig.WebProxyUrl2 = TBXWebProxyUrl2.Text;
                ApplicationConfig.WebProxyPort2 = TBXWebProxyPort2.Text;
                ApplicationConfig.WebProxyUrl3 = TBXWebProxyUrl3.Text;
                ApplicationConfig.WebProxyPort3 = TBXWebProxyPort3.Text;

                ApplicationConfig.RemoteServerPort = TBXServerPort.Text;
                ApplicationConfig.RemoteServerIP = TBXServerIP.Text;
                ApplicationConfig.DownloadPath = downloadPathTextBoxX.Text;
                ApplicationConfig.ExportPath = this.exportPathTextBoxX.Text;
                // Colours are stored as packed ARGB integers from Color.ToArgb.
                ApplicationConfig.NotFoundTileColor = this.colorPickerButton.SelectedColor.ToArgb();
                ApplicationConfig.GridLineColor = this.gridColorPickerButton.SelectedColor.ToArgb();
                ApplicationConfig.GridTextColor = this.gridTextColorPickerButton.SelectedColor.ToArgb();

                ApplicationConfig.DownloadColorFillEnabled = this.downloadFillSwitchButton.Value;

                ApplicationConfig.MaxDownloadTasks = this.maxDownloadTasksSlider.Value;

                PromptUtilX.PromptX(this, "设置保存成功。", 5, DevComponents.DotNetBar.eToastPosition.MiddleCenter);
            }
            catch (Exception exception)
            {
                // The message is shown to the user and the full exception is logged.
                PromptUtilX.ErrorX(this, "保存设置时发生错误，错误信息：" + exception.Message, 7, DevComponents.DotNetBar.eToastPosition.MiddleCenter);

                LogUtil.Error(exception, null);
            }
        }

        private void clearCachebutton_Click(object sender, EventArgs e)
        {
            try
            {
                // Passing DateTime.Now removes every entry stored before this moment, and the
                // returned count is shown to the user.
                int count = Singleton<AZMaps>.Instance.PrimaryCache.DeleteOlderThan(DateTime.Now, null);


                // The secondary cache is optional; when it is null only the primary count is
                // reported.
                if (Singleton<AZMaps>.Instance.SecondaryCache != null)
                {
                    count += Singleton<AZMaps>.Instance.SecondaryCache.DeleteOlderThan(DateTime.Now, null);
                }


                PromptUtilX.PromptX(this, string.Format("已清除地图缓存{0}次", count), 5, DevComponents.DotNetBar.eToastPosition.MiddleCenter);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the user sees no toast in this case.
                LogUtil.Error(ex.StackTrace, null);
            }
        }

        private void clearPOICachebutton_Click(object sender, EventArgs e)
        {
            try
            {
                // The folder name is appended directly to CacheLocation with no separator
                // inserted.
                var path = Singleton<AZMaps>.Instance.CacheLocation + "PoiCache";
                var cachePath = new DirectoryInfo(path);
                // Deletes recursively; if the folder does not exist, DirectoryInfo.Delete throws,
                // which is caught and logged below.
                cachePath.Delete(true);

                PromptUtilX.PromptX(this, "已清除poi地图缓存", 5, DevComponents.DotNetBar.eToastPosition.MiddleCenter);
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.StackTrace, null);
            }
        }

        private void featuresDispPerformanceSwitchButton_ValueChanged(object sender, EventArgs e)
        {
            // Turns the panel holding the FDP and Douglas fields on or off to match the switch.
            this.GPanelPerformance.Enabled = featuresDispPerformanceSwitchButton.Value;
        }

        #region Dispose method

        /// <summary>
        /// Standard designer disposal pattern, which releases the components container only on an
        /// explicit Dispose and not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
