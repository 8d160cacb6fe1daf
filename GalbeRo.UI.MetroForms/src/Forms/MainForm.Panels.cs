/*
 * Handles the main window's startup, its slide-in tool panels and the Metro tabs that host maps.
 * MainForm_Load runs once. It hides menu entries by version, builds the theme menu, initialises
 * GDAL and the download system, opens a default map and applies the proxy setting. Each tool
 * follows one pairing: an Open method disables the tool's New command, builds a fresh control that
 * shares _commands and slides it in from the left, and the matching Cancel handler reverses those
 * steps and disposes the control. OpenMap creates, reuses or brings forward map tabs using the
 * _useCache, _useGrid and _useHistory fields that the settings switches keep current, and CloseTab
 * chooses which neighbour to select after a removal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using DevComponents;
using DevComponents.DotNetBar.Controls;
using GalbeRo.UI.MetroForms.Controls;
using GalbeRo.MapProviders;
using GalbeRo.Business.Download;
using GalbeRo.Util;
using System.IO;
using System.Media;
using GalbeRo.Business.Util;
using GalbeRo.Business;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.UI.MetroForms.Controls.GoogleEarth;
using GalbeRo.Business.GridTool;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MainForm : MetroAppForm
    {
        #region 子方法

        #region 软件版本授权

        /// <summary>
        /// 根据软件版本进行授权
        /// </summary>
        private void LoadFromVersion()
        {
            // Only Version 1 hides these entries; any other value leaves every menu item visible,
            // so a newly restricted entry has to be added inside this block.
            if (ApplicationConfig.Version == 1)
            {
                baiduMapMenuItemSet.Visible = false;//百度地图
                tiandituMenuItemSet.Visible = false;//天地图
                bingMapMenuItemSet.Visible = false;//必应地图
                yahooMapMenuItemSet.Visible = false;//雅虎地图
                aMapMenuItemSet.Visible = false;//高德地图
                arcGISMapMenuItemSet.Visible = false;//ArcGIS
                sosoMapMenuItemSet.Visible = false;//SoSo地图
                openStreetMapMenuItemSet.Visible = false;//OpenStreer地图
                nokiaMapMenuItemSet.Visible = false;//Nokia地图
                superMapMenuItemSet.Visible = false;//SuperMap地图
                tiandituYaanSatelliteMapMenuItem.Visible = false;//天地图雅安震后地图
                aliyunMapMenuItemSet.Visible = false;//阿里云
                sougouMapMenuItemSet.Visible = false;//搜狗
                seaMapMenuItemSet.Visible = false;//美国海事地图
                googleEarthexactMenuItem.Visible = false;//精确切图
                servicePublishMenuItem.Visible = false;//服务发布
            }
        }

        #endregion

        #region 软件初始化

        /// <summary>
        /// Startup runs in a fixed order. Status text is pushed to the login window before each
        /// slow phase, and that window is closed at the end on both the success path and the
        /// exception path. The two event subscriptions route requests from download-task forms and
        /// from map tabs back to the Open methods of this form.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                //根据软件版本进行授权
                LoadFromVersion();

                //风格数据状态
                FillThemesItem();
                
                // The login window stays open until closeLoginWindow is called below, so each
                // progress message has to be set before the step it describes.
                setLoginWindowsStatus("初始化地图资源...");
                GDALTool.Init();

                //下载任务打开
                NewDownloadTaskForm.OpenDownloadTaskWindowEvent += MainForm_OpenDownloadTaskWindowHandler;
                //瓦片地图打开地图切换功能对应类型的主窗口功能
                MapTabControl.OpenFunctionInMainformEvent += MapTabControl_OpenFunctionInMainformEvent;
                ((GoogleMapProviderBase)GalbeRoProviders.GoogleChinaMap).TryCorrectVersion = false;
                // TryCorrectVersion on the Google China provider is switched off only for the
                // duration of this first OpenMap call and restored right after it. The default map
                // therefore opens with that setting off, while every later OpenMap call runs with
                // it on.
                OpenMap(GalbeRoProviders.TiandituMap3857);
                ((GoogleMapProviderBase)GalbeRoProviders.GoogleChinaMap).TryCorrectVersion = true;
                setLoginWindowsStatus("初始化下载任务...");               
                // Download tasks are initialised after the first map tab exists and before the
                // proxy is configured.
                DownloadTaskFactory.InitDownload();
                setLoginWindowsStatus("启动主程序...");

                //如果开启代理
                if (ApplicationConfig.WebProxyEnabled)
                {
                    // ret starts false and only indices 1, 2 and 3 reach SetProxyUsed. Any other
                    // UsedWebProxyIndex, for example 0, passes all three branches and is treated
                    // the same as a failed setup.
                    setLoginWindowsStatus("设置代理...");
                    bool ret = false;
                    if (ApplicationConfig.UsedWebProxyIndex == 1)
                    {
                        ret = ApplicationConfig.SetProxyUsed(1);
                    }
                    else if (ApplicationConfig.UsedWebProxyIndex == 2)
                    {
                        ret = ApplicationConfig.SetProxyUsed(2);
                    }
                   else if (ApplicationConfig.UsedWebProxyIndex == 3)
                    {
                        ret = ApplicationConfig.SetProxyUsed(3);
                    }
                    // On failure the provider-wide WebProxy is replaced with an EmptyWebProxy and
                    // WebProxyEnabled is cleared. Startup then continues without a proxy instead
                    // of stopping.
                    if (!ret)
                    {
                        GalbeRoProvider.WebProxy = new EmptyWebProxy();
                        ApplicationConfig.WebProxyEnabled = false;
                        setLoginWindowsStatus("设置代理失败！");
                    }
                }
                // The success path closes the login window here, and the catch block closes it
                // too, so it does not outlive Load on either path.
                closeLoginWindow();
            }
            catch (Exception ex)
            {
                // Any exception during startup is logged and shown as a centred error toast. The
                // form stays open with whatever parts were initialised before the throw.
                closeLoginWindow();
                string msg = string.Format("初始化出现异常！");
                LogUtil.Error(msg, ex);
                PromptUtilX.ErrorX(this, "初始化出现异常！", 7, eToastPosition.MiddleCenter);
            }

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

        }
        #endregion

        #region 打开控制面板

        private void openStartControlButton_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region 软件试用提示


        /// <summary>
        /// Shows one-time notices controlled by marker files in the application base directory; if
        /// a file is present, its notice is suppressed. The empty catch swallows every exception,
        /// so a failing file operation or process launch ends the method silently.
        /// </summary>
        private void OpenFreePromt()
        {
            try
            {
                // When the pmpt_startnew marker is absent, the main menu item shows a "New" badge.
                // Nothing in this method creates that marker.
                if (File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"\pmpt_startnew") == false)
                {
                    mainMenuItem.NotificationMarkText = "New";
                }

                // Trial and Free share one notice and Publisher has its own. FastGetRegisterType
                // is called again for each comparison rather than once.
                if (SN.FastGetRegisterType() == LicenseType.Trial ||
                    SN.FastGetRegisterType() == LicenseType.Free)
                {
                    if (File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase+"\\pmpt_free") == false)
                    {
                        CheckBoxMsgBox checkBoxMsgBox = new CheckBoxMsgBox();
                        checkBoxMsgBox.Text = "感谢您使用云图地图下载器，如需QQ咨询请点【是】，访问官网请点【否】，试用版有如下限制：\r\n";
                        checkBoxMsgBox.Text += "1.不支持15级以上或20000张以上切片下载\r\n";
                        checkBoxMsgBox.Text += "2.下载地图超过500张瓦片大小会增加水印\r\n";
                        checkBoxMsgBox.Text += "3.下载限速\r\n";
                        checkBoxMsgBox.Text += "4.坐标纠偏功能受限\r\n";
                        checkBoxMsgBox.Text += "5.不能得到官方支持";
                        checkBoxMsgBox.CheckBoxText = "不再提示";
                        // Yes launches the first target in IExplore.exe. Every other result,
                        // including closing the dialog, launches the second target.
                        if (checkBoxMsgBox.ShowDialog() == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start("IExplore.exe", "tencent://message/?uin=123456789&Site=-&Menu=yes");
                        }
                        else
                        {
                            System.Diagnostics.Process.Start("IExplore.exe", "http://www.mapdownloader.example/");
                        }
                        string filePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase+"\\pmpt_free";
                        // The checkbox decides the marker file. Checked creates pmpt_free, so this
                        // notice is skipped on the next start. Unchecked deletes it, which does
                        // nothing if the file does not exist, so the notice comes back.
                        if (checkBoxMsgBox.Checked)
                        {
                            File.Create(filePath);
                        }
                        else
                        {
                            File.Delete(filePath);
                        }
                    }
                }
                // Follows the same pattern with its own marker, pmpt_given, so dismissing the
                // Trial/Free notice does not suppress this one and the reverse also holds.
                if (SN.FastGetRegisterType() == LicenseType.Publisher)
                {
                    if (File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase+"\\pmpt_given") == false)
                    {
                        CheckBoxMsgBox checkBoxMsgBox = new CheckBoxMsgBox();
                        checkBoxMsgBox.Text = "感谢您推广云图地图下载器，推广版支持如下功能：\r\n";
                        checkBoxMsgBox.Text += "1.支持谷歌街道地图、谷歌混合地图下载\r\n";
                        checkBoxMsgBox.Text += "2.下载不受级别和大小限制\r\n";
                        checkBoxMsgBox.Text += "3.支持导出为大图拼接格式\r\n";
                        checkBoxMsgBox.Text += "4.不添加任何水印\r\n";
                        checkBoxMsgBox.Text += "5.其它地图和功能需要购买相应版本，QQ咨询请点【是】，访问官网请点【否】";
                        checkBoxMsgBox.CheckBoxText = "不再提示";
                        if (checkBoxMsgBox.ShowDialog() == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start("IExplore.exe", "tencent://message/?uin=123456789&Site=-&Menu=yes");
                        }
                        else
                        {
                            System.Diagnostics.Process.Start("IExplore.exe", "http://www.mapdownloader.example/");
                        }
                        string filePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\pmpt_given";
                        if (checkBoxMsgBox.Checked)
                        {
                            File.Create(filePath);
                        }
                        else
                        {
                            File.Delete(filePath);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        #region 界面事件

        #region 

        /// <summary>
        /// 设置样式主题
        /// </summary>
        private void FillThemesItem()
        {
            // The starting colour scheme is applied directly; the loop below only builds the menu
            // entries.
            styleManager.MetroColorParameters = MetroColorGeneratorParameters.DarkBlue;
            // Entries are added in the order GetAllPredefinedThemes returns them. The loop stops
            // right after adding the entry whose text is "Dark Blue", so themes listed after it
            // never appear in the menu. If no entry has that text, every theme is added.
            MetroColorGeneratorParameters[] metroColorGeneratorParametersAll = MetroColorGeneratorParameters.GetAllPredefinedThemes();
            foreach (MetroColorGeneratorParameters mcgp in metroColorGeneratorParametersAll)
            {
                ButtonItem buttonItemTheme = new ButtonItem(mcgp.ThemeName, mcgp.ThemeName);
                // The whole parameter object travels on the menu item, so themeButton_Click can
                // apply it with a cast and no lookup.
                buttonItemTheme.CommandParameter = mcgp;
                btnTheme.SubItems.Add(buttonItemTheme);
                buttonItemTheme.Click += new EventHandler(themeButton_Click);
                if (buttonItemTheme.Text == "Dark Blue")
                {
                    break;
                }
            }
        }

        private void themeButton_Click(object sender, EventArgs e)
        {
            // A sender that is not a ButtonItem is ignored and the current theme stays.
            ButtonItem btn = sender as ButtonItem;
            if (btn == null)
            {
                return;
            }
            this.styleManager.MetroColorParameters = (MetroColorGeneratorParameters)btn.CommandParameter;
        }

        #endregion

        #region 控件动作响应事件

        #region 打开地图类菜单项事件

        private void metroShell_SettingsButtonClick(object sender, EventArgs e)
        {
            // The same _settingControl instance is shown on every click; CancelSettingExecuted
            // closes it but does not dispose it.
            ShowModalPanel(_settingControl, eSlideSide.Left);
        }

        /// <summary>
        /// 取消设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelSettingExecuted(object sender, EventArgs e)
        {
            try
            {
                // The selected map is reloaded before the panel slides out to the right. When no
                // map tab is selected, only the panel is closed.
                if (SelectedMapTabControl != null)
                {
                    this.SelectedMapTabControl.MapControl.ReloadMap();
                }
                CloseModalPanel(_settingControl, eSlideSide.Right);
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// 清除地图缓存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearCacheSettingExecuted(object sender, EventArgs e)
        {
            // count reflects only deletions from the primary cache. The result of the secondary
            // cache deletion is not added, and the toast reports 0 when no map tab is found.
            int count = 0;
            if (PromptUtil.Prompt("确认要清除所有地图的缓存？", "确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    // Only the manager of the tab that GetOneMapTab returns is used for clearing.
                    // If there is no such map tab, nothing is cleared, no exception occurs, and
                    // the success toast still appears with 0 entries.
                    MetroTabItem tab = GetOneMapTab();
                    MapTabControl mapTabControl = GetMapTabControlFromMapTab(tab);

                    if (mapTabControl != null)
                    {
                        mapTabControl.MapControl.Manager.MemoryCache.Clear();
                        // The cutoff is DateTime.Now, so every entry cached before this call is
                        // removed.
                        count = mapTabControl.MapControl.Manager.PrimaryCache.DeleteOlderThan(DateTime.Now, null);
                        if (mapTabControl.MapControl.Manager.SecondaryCache != null)
                        {
                            mapTabControl.MapControl.Manager.SecondaryCache.DeleteOlderThan(DateTime.Now, null);
                        }
                        mapTabControl.MapControl.Manager.OptimizeMapDb(string.Empty);
                    }
                }
                catch (Exception err)
                {
                    string msg = string.Format("清除地图缓存失败！");
                    LogUtil.Warn(msg, err);
                    PromptUtilX.ErrorX(this, "清除地图缓存失败！", 7, eToastPosition.MiddleCenter);
                    // Returning here skips the success toast, so after a failure the user sees
                    // only the error.
                    return;
                }
                PromptUtilX.PromptX(this, "成功清除地图缓存:" + count + "条", 5, eToastPosition.MiddleCenter);
            }
        }

        /// <summary>
        /// 开启关闭缓存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CacheSwitchExecuted(object sender, EventArgs e)
        {
            // The switch value is saved to _useCache first, so tabs opened later through OpenMap
            // receive it via InitMap. It is then applied to every open map that has a MapControl.
            var switchButton = sender as SwitchButton;
            var mapTab = GetAllMapTabControls();
            if (mapTab != null && switchButton != null)
            {
                _useCache = switchButton.Value;
                foreach (var mapCtrl in mapTab)
                {
                    if (mapCtrl != null && mapCtrl.MapControl != null)
                    {
                        // When on, tiles come from the server and the cache and the memory cache
                        // is used. When off, the mode is ServerOnly and the memory cache is
                        // disabled.
                        mapCtrl.MapControl.Manager.Mode = _useCache ? AccessMode.ServerAndCache : mapCtrl.MapControl.Manager.Mode = AccessMode.ServerOnly;
                        mapCtrl.MapControl.Manager.UseMemoryCache = _useCache;
                    }
                }
            }
        }

        /// <summary>
        /// 开启关闭瓦片网格显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridSwitchExecuted(object sender, EventArgs e)
        {
            var switchButton = sender as SwitchButton;
            var mapTab = GetAllMapTabControls();
            if (mapTab != null && switchButton != null)
            {
                // The value is saved for future tabs and then applied as ShowTileGridLines on each
                // open map.
                _useGrid = switchButton.Value;

                foreach (var mapCtrl in mapTab)
                {
                    if (mapCtrl != null && mapCtrl.MapControl != null)
                    {
                        mapCtrl.MapControl.ShowTileGridLines = switchButton.Value;
                    }
                }
            }
        }

        /// <summary>
        /// 开启关闭瓦片历史版本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HistorySwitchExecuted(object sender, EventArgs e)
        {
            SwitchButton switchButton = sender as SwitchButton;
            List<MapTabControl> mapTab = GetAllMapTabControls();
            if (mapTab != null && switchButton != null)
            {
                _useHistory = switchButton.Value;
                foreach (MapTabControl mapCtrl in mapTab)
                {
                    // Open tabs whose provider has no history are left unchanged. _useHistory is
                    // still updated, though, and is passed to InitMap for every new tab whatever
                    // its provider.
                    if (mapCtrl != null && mapCtrl.MapControl != null&&mapCtrl.MapControl.MapProvider.HasHistory)
                    {

                        mapCtrl.UseHistory = switchButton.Value;
                    }
                }
            }
        }

        #endregion

        #region 打开帮助菜单项事件

        private void metroShell_HelpButtonClick(object sender, EventArgs e)
        {
            // A new AboutControl is created on each click, and the field is overwritten. The
            // earlier instance is released only through CancelAboutExecuted.
            _aboutControl = new AboutControl();
            _aboutControl.Commands = _commands;
            ShowModalPanel(_aboutControl, eSlideSide.Left);
        }
        /// <summary>
        /// 取消关于信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelAboutExecuted(object sender, EventArgs e)
        {
            try
            {
                // Every tool panel is released in the same order: re-enable New, slide the panel
                // out to the right, detach _commands, dispose, then null the field so the next
                // Open builds a fresh control. An exception is only logged, and it stops the
                // remaining steps.
                _commands.AboutCommands.New.Enabled = true;
                CloseModalPanel(_aboutControl, eSlideSide.Right);
                _aboutControl.Commands = null;
                _aboutControl.Dispose();
                _aboutControl = null;
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message, ex);
            }
        }
        #endregion

        #region 打开地图工具类菜单项事件

        #region 打开坐标转换类

        private void NewProjExecuted(object sender, EventArgs e)
        {
            this.OpenProj();
        }

        /// <summary>
        /// New stays disabled while this panel is open and is re-enabled only by
        /// CancelProjExecuted. The field always holds the control created here.
        /// </summary>
        private void OpenProj()
        {
            _commands.ProjCommands.New.Enabled = false;
            _projTransformControl = new ProjTransformControl();
            _projTransformControl.Commands = _commands;
            ShowModalPanel(_projTransformControl, eSlideSide.Left);

        }

        /// <summary>
        /// 取消坐标转换窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelProjExecuted(object sender, EventArgs e)
        {
            try
            {
                _commands.ProjCommands.New.Enabled = true;
                CloseModalPanel(_projTransformControl, eSlideSide.Right);
                _projTransformControl.Commands = null;
                _projTransformControl.Dispose();
                _projTransformControl = null;
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message, ex);
            }
        }

        #endregion

        #region 下载任务类

        /// <summary>
        /// Handles NewDownloadTaskForm's event, which is subscribed through the type name in
        /// MainForm_Load.
        /// </summary>
        private void MainForm_OpenDownloadTaskWindowHandler()
        {
            OpenDownloadTab();
        }

        /// <summary>
        /// 在主窗口中打开地图选项卡请求的功能
        /// </summary>
        /// <param name="function"></param>
        private void MapTabControl_OpenFunctionInMainformEvent(FunctionForm function)
        {
            // Translates a map tab's request into the matching Open method of this form.
            // FunctionForm values without a case are ignored, and format conversion has no case
            // here.
            switch (function)
            {
                case FunctionForm.DownloadTask:
                    OpenDownloadTab();
                    break;
                case FunctionForm.GE:
                    OpenGoogleEarthTab();
                    break;
                case FunctionForm.ServicePublish:
                    OpenServicePublish();
                    break;
                case FunctionForm.CordsRectify:
                    OpenRectify();
                    break;
                case FunctionForm.Project:
                    OpenProj();
                    break;
                case FunctionForm.BuildOverview:
                    OpenOverview();
                    break;
            }
        }
        #endregion


        #region 打开格式转换类

        /// <summary>
        /// Uses the same open pattern as OpenProj but written inline, so only this command handler
        /// opens the format panel.
        /// </summary>
        private void NewFormatExecuted(object sender, EventArgs e)
        {
            this._commands.FormatCommands.New.Enabled = false;
            this._formatTransformControl = new FormatTransformControl();
            this._formatTransformControl.Commands = this._commands;
            this.ShowModalPanel(this._formatTransformControl, eSlideSide.Left);

        }

        /// <summary>
        /// 取消格式转换窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelFormatExecuted(object sender, EventArgs e)
        {
            try
            {
                _commands.FormatCommands.New.Enabled = true;
                CloseModalPanel(_formatTransformControl, eSlideSide.Right);
                _formatTransformControl.Commands = null;
                _formatTransformControl.Dispose();
                _formatTransformControl = null;
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message, ex);
            }
        }
        #endregion


        #region 打开制作预览类

        private void NewOverviewExecuted(object sender, EventArgs e)
        {
            this.OpenOverview();
        }
        /// <summary>
        /// Opened both from its command and from a map tab's BuildOverview request; in both cases
        /// New stays disabled until CancelOverviewExecuted runs.
        /// </summary>
        private void OpenOverview()
        {
            _commands.OverviewCommands.New.Enabled = false;
            _buildOverviewControl = new BuildOverviewControl();
            _buildOverviewControl.Commands = _commands;
            ShowModalPanel(_buildOverviewControl, eSlideSide.Left);
        }

        /// <summary>
        /// 取消制作预览窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelOverviewExecuted(object sender, EventArgs e)
        {
            try
            {
                _commands.OverviewCommands.New.Enabled = true;
                CloseModalPanel(_buildOverviewControl, eSlideSide.Right);
                _buildOverviewControl.Commands = null;
                _buildOverviewControl.Dispose();
                _buildOverviewControl = null;
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message, ex);
            }
        }
        #endregion


        #region 打开服务发布类

        private void NewServicePublishExecuted(object sender, EventArgs e)
        {
            this.OpenServicePublish();
        }
        /// <summary>
        /// Reached from its command and from a map tab's ServicePublish request; the field name
        /// _serviePublishControl is used as declared.
        /// </summary>
        private void OpenServicePublish()
        {
            _commands.ServicePublishCommands.New.Enabled = false;
            _serviePublishControl = new ServicePublishControl();
            _serviePublishControl.Commands = _commands;
            ShowModalPanel(_serviePublishControl, eSlideSide.Left);
        }

        /// <summary>
        /// 取消服务发布窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelServicePublishExecuted(object sender, EventArgs e)
        {
            try
            {
                _commands.ServicePublishCommands.New.Enabled = true;
                CloseModalPanel(_serviePublishControl, eSlideSide.Right);
                _serviePublishControl.Commands = null;
                _serviePublishControl.Dispose();
                _serviePublishControl = null;
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message, ex);
            }
        }
        #endregion

        #region 打开坐标纠偏转换类

        private void NewRectifyExecuted(object sender, EventArgs e)
        {
            this.OpenRectify();
        }

        /// <summary>
        /// Reached from its command and from a map tab's CordsRectify request; New is re-enabled
        /// only in CancelRectifyExecuted.
        /// </summary>
        private void OpenRectify()
        {
            _commands.RectifyCommands.New.Enabled = false;
            _rectifyControl = new RectifyControl();
            _rectifyControl.Commands = _commands;
            ShowModalPanel(_rectifyControl, eSlideSide.Left);
        }

        /// <summary>
        /// 取消坐标纠偏窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelRectifyExecuted(object sender, EventArgs e)
        {
            try
            {
                _commands.RectifyCommands.New.Enabled = true;
                CloseModalPanel(_rectifyControl, eSlideSide.Right);
                _rectifyControl.Commands = null;
                _rectifyControl.Dispose();
                _rectifyControl = null;
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message, ex);
            }
        }
        #endregion

        #endregion

        #endregion

        #endregion

        #region Metro选项卡方法

        /// <summary>
        /// 设置METRO选项卡事件
        /// </summary>
        /// <param name="tab"></param>
        private void SetMetroTabEvent(MetroTabItem tab)
        {
            // A left-button release synchronises map state through metroTab_Click, a middle-button
            // release closes the tab, and a double-click closes it through tab_DoubleClick.
            tab.Tooltip = "双击鼠标左键或单击鼠标滚轮键关闭";
            tab.MouseUp += new MouseEventHandler(metroTab_Click);
            tab.DoubleClick += new EventHandler(tab_DoubleClick);
        }

        /// <summary>
        /// 移动选项卡到第一个
        /// </summary>
        private void MoveTabToFirst(MetroTabItem tab)
        {
            // The tab is removed and then reinserted at index 1, not 0, so whatever item holds
            // index 0 stays in front. The moved tab is then selected.
            metroShell.Items.Remove(tab);
            metroShell.Items.Add(tab, 1);
            metroShell.SelectedTab = tab;
        }

        /// <summary>
        /// 判断是否可以新建选项卡
        /// </summary>
        /// <returns></returns>
        private bool CanOpenNewTab()
        {
            // The available width is the shell width minus its left and right padding, compared
            // with the summed widths of all items. Example: width 1000 and padding 10+10 give 980,
            // so items totalling 990 return false and items totalling exactly 980 still return
            // true.
            int mainWindowsWidth = metroShell.Width;
            int mainWindowsSubstractionWidth = metroShell.Padding.Left + metroShell.Padding.Right;
            int tabShowRaws = mainWindowsWidth - mainWindowsSubstractionWidth;
            int usedWidth = 0;
            for (int i = 0; i < metroShell.Items.Count; i++)
            {
                usedWidth += metroShell.Items[i].Size.Width;
            }
            if (usedWidth > tabShowRaws)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 选项卡鼠标点击：左键同步地图状态，中键关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void metroTab_Click(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the panel's first control is inspected, which is where OpenMap puts the
                // MapTabControl. Exceptions, such as a failed cast of the sender, are swallowed.
                MetroTabItem tab = (MetroTabItem)sender;

                if (e.Button == MouseButtons.Left)
                {
                    MapTabControl mapTab = null;
                    if (tab.Panel.Controls[0] is MapTabControl)
                    {
                        mapTab = tab.Panel.Controls[0] as MapTabControl;
                        mapTab.SynchroniseMapState();
                    }
                }
                if (e.Button == MouseButtons.Middle)
                {
                    CloseTab(tab);
                }
            }
            catch (Exception)
            {
            }
        }

        private void tab_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                MetroTabItem tab = (MetroTabItem)sender;
                CloseTab(tab);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 关闭选项卡
        /// </summary>
        /// <param name="tab"></param>
        private void CloseTab(MetroTabItem tab)
        {
            // Locks the same metroShell.Items object as OpenMap, so closing a tab and opening a
            // map do not interleave between threads.
            lock (metroShell.Items)
            {
                // A Google Earth tab has CloseGE called on its control, which is then removed and
                // disposed before the tab goes. A map tab's control is not disposed here.
                if (tab.Panel != null && tab.Panel.Controls.Count > 0 && tab.Panel.Controls[0] is GoogleEarthTabControl)
                {
                    GoogleEarthTabControl geTab = tab.Panel.Controls[0] as GoogleEarthTabControl;
                    geTab.CloseGE();
                    tab.Panel.Controls.Remove(geTab);
                    geTab.Dispose();
                }

                // The loop keeps the last matching index. -1 means the tab was not in Items, and
                // then no new selection is made.
                int tabIndex = -1;
                for (int i = 0; i < metroShell.Items.Count; i++)
                {
                    if (metroShell.Items[i] == tab)
                    {
                        tabIndex = i;
                    }
                }
                metroShell.Items.Remove(tab);
                metroShell.Controls.Remove(tab.Panel);
                // A new selection is made only when the closed tab sat after index 0. Example:
                // with items 0–3, closing index 3 leaves 3 items, and since 3 >= 3, index 2 is
                // chosen. Closing index 1 chooses index 1, the tab that moved into its slot.
                if (metroShell.Items.Count > 0 && tabIndex > 0)
                {
                    int newSelectTabIndex = tabIndex;
                    if (tabIndex >= metroShell.Items.Count)
                    {
                        newSelectTabIndex = tabIndex - 1;
                    }
                    if (newSelectTabIndex >= 0 && newSelectTabIndex < metroShell.Items.Count)
                    {
                        MetroTabItem newSelectTab = metroShell.Items[newSelectTabIndex] as MetroTabItem;

                        if (newSelectTab != null)
                        {
                            metroShell.SelectedTab = newSelectTab;
                        }
                    }
                }
            }
        }
        #endregion

        #region 加载与更新地图

        /// <summary>
        /// 选择地图菜单项，加载地图
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void mapmenuItem_Click(object obj, EventArgs e)
        {
            //将对象转换为一个三级菜单PopupItem类型的对象保存起来
            PopupItem mapmenu = obj as PopupItem;
            //拿到该菜单项的进行类型的一个转换然后转换成一个字符串
            string providerName = mapmenu.Tag.ToString();
            //通过mapProviders得到相应的mapProvider这个AZMapProvider类型的一个对象(这也就是所有的类
            //都继承于MapProvider的原因，也即是继承AZMapProviders即要显示什么地图都没问题)
            GalbeRoProvider mapProvider = GalbeRoProviders.GetMapProviderByName(providerName.Trim());
            // The Tag text is trimmed before the lookup. An unknown name shows a warning that
            // includes the name, and nothing is opened.
            if (mapProvider == null)
            {
                PromptUtilX.WarnX(this, string.Format("没有找到MapProvider:{0}", providerName), 5, eToastPosition.MiddleCenter);
                return;
            }
            OpenMap(mapProvider);
        }

        /// <summary>
        /// 更新地图的具体方法
        /// </summary>
        /// <param name="mapProvider"></param>
        private void OpenMap(GalbeRoProvider mapProvider)
        {
            // Whether a tab is found, reused or created, the status information is updated for
            // mapProvider and the shell and form are refreshed afterwards.
            lock (metroShell.Items)
            {
                // Tabs are matched by provider class, so a provider already shown in a tab is
                // brought forward instead of being opened a second time.
                MetroTabItem metroTabItem = GetMapTabItem(mapProvider.GetType());
                if (metroTabItem != null)
                {
                    MoveTabToFirst(metroTabItem);
                }
                else
                {
                    MetroTabItem existTabItem = GetOneMapTab();
                    MapTabControl existMapTabControl = GetMapTabControlFromMapTab(existTabItem);

                    // An existing map tab is repointed at the new provider when
                    // switchMapButtonItem is on or CanOpenNewTab reports the strip is full. Its
                    // Name and label are rewritten to match the new provider. With no existing map
                    // tab, a new one is created even when the strip is full.
                    if (existTabItem != null && existMapTabControl != null && (switchMapButtonItem.Value || !CanOpenNewTab()))
                    {
                        existTabItem.Name = "MetroTab_" + mapProvider.Name;
                        existTabItem.Text = mapProvider.CnName;
                        existMapTabControl.ChangeMapProvider(mapProvider);
                        MoveTabToFirst(existTabItem);
                    }
                    else
                    {
                        metroTabItem = new MetroTabItem();
                        metroTabItem.Name = "MetroTab_" + mapProvider.Name;
                        metroTabItem.Text = mapProvider.CnName;

                        MetroTabPanel panel = new MetroTabPanel();
                        panel.ColorSchemeStyle = eDotNetBarStyle.Metro;
                        panel.Dock = DockStyle.Fill;
                        metroTabItem.Panel = panel;
                        SetMetroTabEvent(metroTabItem);

                        // Inserted at index 1, the same slot MoveTabToFirst uses, before the map
                        // is initialised.
                        metroShell.Items.Add(metroTabItem, 1);


                        MapTabControl mapTabControl = new MapTabControl();

                        // The three stored switch values give the new tab the cache, grid and
                        // history settings the user last chose in the settings panel.
                        mapTabControl.InitMap(mapProvider, _useCache, _useGrid, _useHistory);

                        // Each newly created map sends its mouse, zoom, position and tile-load
                        // events to this form's handlers. A reused tab keeps the handlers it
                        // already had.
                        mapTabControl.MapControl.MouseMove += new MouseEventHandler(MapControl_MouseMove);
                        mapTabControl.MapControl.OnMapZoomChanged += new GalbeRo.MapMouseMove.MapZoomChanged(MapControl_OnMapZoomChanged);
                        mapTabControl.MapControl.OnPositionChanged += new GalbeRo.MapMouseMove.PositionChanged(MapControl_OnPositionChanged);
                        mapTabControl.MapControl.OnTileLoadStart += new GalbeRo.MapMouseMove.TileLoadStart(MapControl_OnTileLoadStart);
                        mapTabControl.MapControl.OnTileLoadComplete += new GalbeRo.MapMouseMove.TileLoadComplete(MapControl_OnTileLoadComplete);

                        mapTabControl.Dock = DockStyle.Fill;
                        panel.Controls.Add(mapTabControl);
                        // CloseTab removes this same panel from metroShell.Controls when the tab
                        // is closed.
                        metroShell.Controls.Add(panel);

                        metroShell.SelectedTab = metroTabItem;
                    }
                }
                UpdateStatusInfo(mapProvider);//更新下侧详细信息
                metroShell.Refresh();
                Refresh();
            }
        }

        /// <summary>
        /// 根据地图提供者类型查找已打开的地图选项卡
        /// </summary>
        /// <param name="providerType"></param>
        /// <returns></returns>
        private MetroTabItem GetMapTabItem(Type providerType)
        {
            // Skips items that are not MetroTabItems or whose first panel control is not a
            // MapTabControl. Returns the first tab whose provider has exactly providerType,
            // otherwise null.
            foreach (BaseItem item in metroShell.Items)
            {
                MetroTabItem tab = item as MetroTabItem;
                if (tab != null && tab.Panel != null && tab.Panel.Controls.Count > 0 && tab.Panel.Controls[0] is MapTabControl)
                {
                    MapTabControl mapTabControl = tab.Panel.Controls[0] as MapTabControl;
                    if (providerType == mapTabControl.MapControl.MapProvider.GetType())
                    {
                        return tab;
                    }
                }
            }
            return null;
        }
        #endregion

        #endregion
    }
}
