/*
 * Builds the main window of a map application. The constructor shows a login splash on its own
 * thread, builds the designer layout, reads the license, and wires the Setting, About and
 * tool-panel commands that the embedded controls raise. The license level sets the window title.
 * It also drives a five-second Windows Forms timer whose ticks compare two license readings,
 * reload the map in the selected tab when they differ, and on the third tick run a one-off version
 * check. InitializeComponent must run before InitLicense, because the license path touches
 * designer-created items.
 */
using System;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using System.Windows.Forms;
using GalbeRo.Util;

using System.Diagnostics;
using System.Threading;
using GalbeRo.Business.Util;
using GalbeRo.UI.MetroForms.Controls;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MainForm : MetroAppForm
    {
        /// <summary>
        /// Status-bar format with three positional slots, filled in order with display level, scale
        /// and resolution, so the arguments must be passed in that order.
        /// </summary>
        const string statusInfo="显示级别：{0} 比例尺：{1} 分辨率：{2}";

        /// <summary>
        /// Splash window shown modally on a separate thread. It is created before that thread
        /// starts, since startLoginWindow and both status helpers read this field.
        /// </summary>
        Login _loginWindow;

        /// <summary>
        /// Holds every Command the constructor creates. The same instance is handed to the setting
        /// control so it can raise the setting commands wired here.
        /// </summary>
        private MetroCommands _commands = null;
        /// <summary>
        /// Tool panels. Only the setting control is created in the constructor; the others start as
        /// null.
        /// </summary>
        private SettingControl _settingControl;
        private AboutControl _aboutControl;
        private ProjTransformControl _projTransformControl;
        private FormatTransformControl _formatTransformControl;
        private BuildOverviewControl _buildOverviewControl;
        private ServicePublishControl _serviePublishControl;
        private RectifyControl _rectifyControl;

        /// <summary>
        /// Option flags: cache and history start on, and grid starts off through the default false.
        /// </summary>
        private bool _useCache = true;
        private bool _useGrid;
        private bool _useHistory = true;

        /// <summary>
        /// 获取选中的地图刷新控件
        /// </summary>
        private MapTabControl SelectedMapTabControl
        {
            // Only the first child of the selected tab's panel is inspected. The getter yields
            // null when no tab is selected, the tab has no panel, the panel is empty, or the first
            // control is not a MapTabControl. Callers check for null before using MapControl.
            get
            {
                MetroTabItem sltTab = metroShell.SelectedTab;
                if (sltTab != null && sltTab.Panel != null && sltTab.Panel.Controls.Count > 0)
                {
                    if (sltTab.Panel.Controls[0] is MapTabControl)
                    {
                        return sltTab.Panel.Controls[0] as MapTabControl;
                    }
                    else
                    {
                        return null;
                    }
                }

                return null;
            }
        }

        public MainForm()
        {
            #region 启动登陆窗口线程
            // Turns off the Windows Forms check that can throw when a control is used from a
            // thread other than the one that created it. It applies to every control in the
            // process, not just the splash.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            _loginWindow = new Login();
            // The splash runs its own modal message loop on this thread, so the main thread keeps
            // building the form meanwhile.
            Thread t=new Thread(startLoginWindow);
            t.Start();
            // Goes through BeginInvoke when the splash handle lives on the other thread, so the
            // constructor does not wait for the text to appear.
            setLoginWindowsStatus("初始化运行环境...");
            #endregion

            // Must precede InitLicense, which reads buttonItem151 and refreshDogInCheckTimer, both
            // created here.
            InitializeComponent();

            // Failures inside are logged and swallowed, so construction continues even without a
            // license result.
            InitLicense();

            #region 实例化命令
            // Each Command below is added to the components container, so it is disposed together
            // with the form's designer components.
            _commands = new MetroCommands();

            // The Setting and About New commands get no Executed handler, and Setting New is
            // disabled further down.
            _commands.SettingCommands.New = new DevComponents.DotNetBar.Command(components);
            _commands.SettingCommands.Cancel = new DevComponents.DotNetBar.Command(components);
            _commands.SettingCommands.Cancel.Executed += CancelSettingExecuted;
            _commands.SettingCommands.CacheSwitch = new DevComponents.DotNetBar.Command(components);
            _commands.SettingCommands.CacheSwitch.Executed += CacheSwitchExecuted;
            _commands.SettingCommands.GridSwitch = new DevComponents.DotNetBar.Command(components);
            _commands.SettingCommands.GridSwitch.Executed += GridSwitchExecuted;
            _commands.SettingCommands.ClearCache = new DevComponents.DotNetBar.Command(components);
            _commands.SettingCommands.ClearCache.Executed += ClearCacheSettingExecuted;
            _commands.SettingCommands.HistorySwitch = new DevComponents.DotNetBar.Command(components);
            _commands.SettingCommands.HistorySwitch.Executed += HistorySwitchExecuted;

            _commands.AboutCommands.New = new DevComponents.DotNetBar.Command(components);
            _commands.AboutCommands.Cancel = new DevComponents.DotNetBar.Command(components);
            _commands.AboutCommands.Cancel.Executed += CancelAboutExecuted;

            // Each tool panel (projection, format, overview, service publish, rectify) follows one
            // pattern: New and Cancel are both created and given a handler. Another panel needs
            // the same pair set up here before _commands is handed to any control.
            _commands.ProjCommands.New = new DevComponents.DotNetBar.Command(components);
            _commands.ProjCommands.New.Executed += NewProjExecuted;
            _commands.ProjCommands.Cancel = new DevComponents.DotNetBar.Command(components);
            _commands.ProjCommands.Cancel.Executed += CancelProjExecuted;

            _commands.FormatCommands.New = new DevComponents.DotNetBar.Command(components);
            _commands.FormatCommands.New.Executed += NewFormatExecuted;
            _commands.FormatCommands.Cancel = new DevComponents.DotNetBar.Command(components);
            _commands.FormatCommands.Cancel.Executed += CancelFormatExecuted;

            _commands.OverviewCommands.New = new DevComponents.DotNetBar.Command(components);
            _commands.OverviewCommands.New.Executed += NewOverviewExecuted;
            _commands.OverviewCommands.Cancel = new DevComponents.DotNetBar.Command(components);
            _commands.OverviewCommands.Cancel.Executed += CancelOverviewExecuted;

            _commands.ServicePublishCommands.New = new DevComponents.DotNetBar.Command(components);
            _commands.ServicePublishCommands.New.Executed += NewServicePublishExecuted;
            _commands.ServicePublishCommands.Cancel = new DevComponents.DotNetBar.Command(components);
            _commands.ServicePublishCommands.Cancel.Executed += CancelServicePublishExecuted;

            _commands.RectifyCommands.New = new DevComponents.DotNetBar.Command(components);
            _commands.RectifyCommands.New.Executed += NewRectifyExecuted;
            _commands.RectifyCommands.Cancel = new DevComponents.DotNetBar.Command(components);
            _commands.RectifyCommands.Cancel.Executed += CancelRectifyExecuted;
            #endregion

            // Disabled after creation, so the setting panel cannot raise New.
            _commands.SettingCommands.New.Enabled = false;

            // Only the setting control is built eagerly. It receives _commands so it can reach the
            // Cancel, switch and clear-cache handlers attached above.
            _settingControl = new SettingControl();
            _settingControl.Commands = _commands;
        }
        #region 启动登陆窗口
        /// <summary>
        /// Runs on the splash thread. ShowDialog blocks that thread until the splash closes, and
        /// the thread ends when it returns.
        /// </summary>
        void startLoginWindow()
        {
            _loginWindow.ShowDialog();

        }
        /// <summary>
        /// Delegate types used to re-enter the two helpers below on the splash thread through
        /// BeginInvoke.
        /// </summary>
        delegate void LoginWindowStatusDelegate(string status);
        delegate void LoginWindowCloseDelegate();
        /// <summary>
        /// 设置当前启动窗口状态
        /// </summary>
        /// <param name="status"></param>
        void setLoginWindowsStatus(string status)
        {
            // Called off the splash thread, the method queues itself with the same argument on
            // that thread and returns at once. The queued call then finds InvokeRequired false and
            // sets the text.
            if (_loginWindow.InvokeRequired)
            {
                _loginWindow.BeginInvoke(new LoginWindowStatusDelegate(setLoginWindowsStatus), status);
            }
            else
            {
                _loginWindow.SetStatus(status);
            }
        }
        void closeLoginWindow()
        {
            // Same re-entry pattern as the status helper. The close is queued asynchronously, so
            // the caller may continue before the splash is gone.
            if (_loginWindow.InvokeRequired)
            {
                _loginWindow.BeginInvoke(new LoginWindowCloseDelegate(closeLoginWindow));
            }
            else
            {
                _loginWindow.CloseWindow();
            }
        }
        #endregion
  
        /// <summary>
        /// 初始化授权
        /// </summary>
        private void InitLicense()
        {
            try
            {
                // The product code is assigned before the registration query on the next line
                // reads it.
                SN.RegisterProductCode = "wfg783X8Joo=";
                LicenseType licType = SN.Registered(RegisterProduct.DT); ;
                // The listener starts only if both the query and the title refresh succeed.
                RefreshFormTitle(licType);
                StartDogListener();
            }
            catch (Exception exp)
            {
                // Any exception here skips the title refresh and the timer start. That leaves the
                // designer title and no periodic license check, and the error is only logged.
                string strInfo = string.Format("读取许可出现异常！");
                LogUtil.Error(strInfo, exp);
            }
        }
        /// <summary>
        /// 刷新窗体
        /// </summary>
        /// <param name="lic"></param>
        private void RefreshFormTitle(LicenseType lic)
        {
            // The title is rebuilt from scratch on every call, so repeated refreshes never stack
            // suffixes. The base title changes when ApplicationConfig.Version is 1.
            Text = "太乐地图下载器 4.9";
            if (ApplicationConfig.Version == 1)
            {
                Text = "太乐谷歌地图下载器 4.9";
            }

            // Free, Demo and any unlisted level all show the trial suffix. Free's suffix has no
            // leading space, while Demo's and the fallback's do.
            if (lic == LicenseType.Free)
            {
                Text += "（试用版）";
            }
            else if (lic == LicenseType.Demo)
            {
                Text += " （试用版）";
            }
            else if (lic == LicenseType.Promote)
            {
                Text += " （推广版）";

                // Promote shows buttonItem151, and nothing in this method hides it again when the
                // level later changes.
                buttonItem151.Visible = true;
            }
            else if (lic == LicenseType.Company)
            {
                Text += " (企业版)";
            }
            else if (lic == LicenseType.Advance)
            {
                Text += " (专业版)";
            }
            else if (lic == LicenseType.Profession)
            {
                Text += " (标准版)";
            }
            else
            {
                Text += " （试用版）";
            }

            // A fixed contact suffix is appended after the edition for every level.
            Text += "  官方群：123456789";
        }
        /// <summary>
        /// 开始检查加密狗
        /// </summary>
        private void StartDogListener()
        {
            // Guard so repeated calls do not restart a running timer.
            if (refreshDogInCheckTimer.Enabled)
                return;

            // 5,000 ms. The Windows Forms timer raises Tick on the UI thread, so the tick handler
            // can touch controls directly.
            refreshDogInCheckTimer.Interval = REFRESH_DOG_CHECK_INTERVAL;
            refreshDogInCheckTimer.Start();
        }
        /// <summary>
        ///  停止检查加密狗
        /// </summary>
        private void StopDogListener()
        {
            refreshDogInCheckTimer.Stop();
        }
        /// <summary>
        /// Five seconds, expressed in milliseconds.
        /// </summary>
        static readonly int REFRESH_DOG_CHECK_INTERVAL = 1000 * 5;
        /// <summary>
        /// Tick counter for the one-off version check. onlineCheckRight starts false and only ever
        /// turns true in the tick handler.
        /// </summary>
        int timesToCheckVersion = 0;
        bool onlineCheckRight = false;
        private PointLatLng lastPoint = new PointLatLng();
        /// <summary>
        /// 检查加密狗授权
        /// </summary>
        private void refreshLicenseTimer_Tick(object sender, EventArgs e)
        {

            // Trace: ticks 1 and 2 leave the count at 1 and 2. Tick 3 makes it 3, which passes the
            // > 2 test after about 15 seconds. The count is then set to -9999999, so about ten
            // million more ticks (roughly 19 months at five seconds each) would pass before the
            // test fires again.
            timesToCheckVersion++;
            if (timesToCheckVersion > 2)
            {
                //不再检查
                timesToCheckVersion = -9999999;
                // Runs synchronously on the UI thread. Its server query and dialog hold up this
                // tick, including the license comparison below, until they return.
                CheckVersion();
            }
            if (SN.CanDoOnlineCheck())
            {
                // The flag only goes from false to true, at most once, the first time both
                // conditions hold. It is not reset here.
                if (!onlineCheckRight && !SN.IsDog())
                {
                    onlineCheckRight = true;
                }
            }

            // oldLic comes from FastGetDogRegisterType and newLic from CheckDog. Nothing happens
            // while the two agree.
            LicenseType oldLic = SN.FastGetDogRegisterType();
            LicenseType newLic = SN.CheckDog();
            if (oldLic != newLic)
            {
                // A change away from Demo, Free or Promote counts as an upgrade: the title and the
                // selected map are refreshed. A confirmation appears only when the new level is
                // Company, Advance or Profession, so Free to Demo refreshes silently.
                if (oldLic == LicenseType.Demo ||
                    oldLic == LicenseType.Free ||
                    oldLic == LicenseType.Promote)
                {
                    RefreshFormTitle(newLic);
                    if (SelectedMapTabControl != null)
                    {
                        // Only the map in the selected tab is reloaded; other tabs keep what they
                        // already show.
                        SelectedMapTabControl.MapControl.ReloadMap();
                    }
                    Refresh();
                    if (newLic == LicenseType.Company)
                    {
                        PromptUtil.Prompt("检测到【企业版】授权，已成功注册！感谢您使用太乐地图产品！", "提示", MessageBoxButtons.OK);

                    }
                    else if (newLic == LicenseType.Advance)
                    {
                        PromptUtil.Prompt("检测到【专业版】授权，已成功注册！感谢您使用太乐地图产品！", "提示", MessageBoxButtons.OK);

                    }
                    else if (newLic == LicenseType.Profession)
                    {
                        PromptUtil.Prompt("检测到【标准版】授权，已成功注册！感谢您使用太乐地图产品！", "提示", MessageBoxButtons.OK);

                    }
                }
                else
                {
                    // Any other change, such as Company to Free, counts as the dongle being
                    // removed. FastSetFree is called, and the title is forced to Demo whatever
                    // newLic holds. A centred warning toast follows, with 10 passed as its
                    // duration argument.
                    SN.FastSetFree();
                    RefreshFormTitle(LicenseType.Demo);
                    if (SelectedMapTabControl != null)
                    {
                        SelectedMapTabControl.MapControl.ReloadMap();
                    }
                    Refresh();
                    PromptUtilX.WarnX(this, "警告：检测到加密狗已拔出！使用过程中请勿拔出加密狗，否则会影响使用！", 10, eToastPosition.MiddleCenter);
                }
            }
        }
        /// <summary>
        /// 检测新版本
        /// </summary>
        private void CheckVersion()
        {

            // Every exception from the server call, the dialog, the browser start or the file
            // operations is swallowed without logging. A failed check therefore leaves the form
            // unchanged.
            try
            {
                // A pmpt_update file in the application folder suppresses the whole check. Its
                // content is never read; only its presence matters.
                if (!File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\pmpt_update"))
                {
                    // Compared by plain string inequality, so any server answer that differs
                    // triggers the prompt, whether older, newer or malformed.
                    string curVersion = "4.9";
                    string serverVersion = GalbeRo.Business.Util.VersionUtil.CheckVersion();
                    if (curVersion != serverVersion)
                    {
                        string strUpdateContent = GalbeRo.Business.Util.VersionUtil.GetUpdateContent();
                        CheckBoxMsgBox msgBox = new CheckBoxMsgBox();
                        msgBox.CheckBoxText = "不再提示";
                        msgBox.Text = string.Format("检测到新版本【{0}】，更新内容如下，是否到官网下载？\r\n{1}", serverVersion, strUpdateContent);
                        // Yes opens the download page through Process.Start, and any other result
                        // just closes the dialog.
                        if (DialogResult.Yes == msgBox.ShowDialog())
                        {
                            System.Diagnostics.Process.Start("IExplore.exe", "http://www.mapdownloader.example/product-alldownloader.htm");
                        }
                        string tmpName = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\pmpt_update";
                        // Checked creates an empty pmpt_update, with Dispose closing the handle at
                        // once, so later runs skip the check. Unchecked deletes the marker;
                        // File.Delete does not throw when it is absent, which it is in this
                        // branch.
                        if (msgBox.Checked)
                        {
                            File.Create(tmpName).Dispose();
                        }
                        else
                        {
                            File.Delete(tmpName);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Designer container. The constructor adds every Command to it, so they share the form's
        /// disposal.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private StyleManager styleManager;
        private System.Windows.Forms.LinkLabel linkLabel3;
        /// <summary>
        /// Tab host whose selected tab SelectedMapTabControl inspects.
        /// </summary>
        private MetroShell metroShell;
        private MetroAppButton mainMenuItem;
        private ButtonItem googleEarthexactMenuItem;
        private ButtonItem downLoadTaskMenuItem;
        private SwitchButtonItem switchMapButtonItem;
        private ButtonItem googleMapMenuItemSet;
        private ButtonItem googleChinaMapMenuItem;
        private ButtonItem buttonItem113;
        private ButtonItem googleChinaSatelliteMapMenuItem;
        private ButtonItem googleChinaHybridMapMenuItem;
        private ButtonItem googleChinaTerrainMapMenuItem;
        private ButtonItem googleMapMenuItem;
        private ButtonItem buttonItem10;
        private ButtonItem googleSatelliteMapMenuItem;
        private ButtonItem googleHybridMapMenuItem;
        private ButtonItem buttonItem115;
        private ButtonItem googleTerrainMapMenuItem;
        private ButtonItem buttonItem9;
        private ButtonItem tiandituMenuItemSet;
        private ButtonItem buttonItem14;
        private ButtonItem tiandituStreetMapMenuItem;
        private ButtonItem buttonItem1;
        private ButtonItem buttonItem2;
        private ButtonItem tiandituSatelliteMapMenuItem;
        private ButtonItem tiandituHybridMapMenuItem;
        private ButtonItem tiandituTerrainMapMenuItem;
        private ButtonItem buttonItem106;
        private ButtonItem buttonItem107;
        private ButtonItem buttonItem108;
        private ButtonItem buttonItem109;
        private ButtonItem buttonItem110;
        private ButtonItem buttonItem111;
        private ButtonItem buttonItem112;
        private ButtonItem buttonItem120;
        private ButtonItem buttonItem122;
        private ButtonItem buttonItem124;
        private ButtonItem buttonItem125;
        private ButtonItem buttonItem27;
        private ButtonItem buttonItem38;
        private ButtonItem buttonItem39;
        private ButtonItem buttonItem40;
        private ButtonItem buttonItem114;
        private ButtonItem buttonItem20;
        private ButtonItem buttonItem41;
        private ButtonItem buttonItem42;
        private ButtonItem buttonItem43;
        private ButtonItem buttonItem19;
        private ButtonItem TiandituGuangDongMap;
        private ButtonItem buttonItem45;
        private ButtonItem buttonItem46;
        private ButtonItem buttonItem31;
        private ButtonItem buttonItem47;
        private ButtonItem buttonItem48;
        private ButtonItem buttonItem49;
        private ButtonItem buttonItem23;
        private ButtonItem buttonItem50;
        private ButtonItem buttonItem51;
        private ButtonItem buttonItem52;
        private ButtonItem buttonItem29;
        private ButtonItem buttonItem53;
        private ButtonItem buttonItem54;
        private ButtonItem buttonItem55;
        private ButtonItem buttonItem22;
        private ButtonItem buttonItem56;
        private ButtonItem buttonItem57;
        private ButtonItem buttonItem58;
        private ButtonItem buttonItem21;
        private ButtonItem buttonItem59;
        private ButtonItem buttonItem60;
        private ButtonItem buttonItem61;
        private ButtonItem buttonItem33;
        private ButtonItem buttonItem62;
        private ButtonItem buttonItem63;
        private ButtonItem buttonItem64;
        private ButtonItem buttonItem16;
        private ButtonItem buttonItem6;
        private ButtonItem buttonItem7;
        private ButtonItem buttonItem8;
        private ButtonItem buttonItem95;
        private ButtonItem buttonItem105;
        private ButtonItem buttonItem101;
        private ButtonItem buttonItem99;
        private ButtonItem buttonItem91;
        private ButtonItem buttonItem96;
        private ButtonItem buttonItem97;
        private ButtonItem buttonItem98;
        private ButtonItem buttonItem92;
        private ButtonItem buttonItem102;
        private ButtonItem buttonItem100;
        private ButtonItem buttonItem93;
        private ButtonItem buttonItem103;
        private ButtonItem buttonItem94;
        private ButtonItem buttonItem104;
        private ButtonItem buttonItem32;
        private ButtonItem buttonItem65;
        private ButtonItem buttonItem66;
        private ButtonItem buttonItem67;
        private ButtonItem buttonItem26;
        private ButtonItem buttonItem68;
        private ButtonItem buttonItem69;
        private ButtonItem buttonItem70;
        private ButtonItem buttonItem30;
        private ButtonItem buttonItem71;
        private ButtonItem buttonItem72;
        private ButtonItem buttonItem73;
        private ButtonItem buttonItem34;
        private ButtonItem buttonItem74;
        private ButtonItem buttonItem75;
        private ButtonItem buttonItem76;
        private ButtonItem buttonItem15;
        private ButtonItem buttonItem4;
        private ButtonItem buttonItem5;
        private ButtonItem buttonItem3;
        private ButtonItem buttonItem25;
        private ButtonItem buttonItem77;
        private ButtonItem buttonItem78;
        private ButtonItem buttonItem79;
        private ButtonItem buttonItem18;
        private ButtonItem buttonItem80;
        private ButtonItem buttonItem81;
        private ButtonItem buttonItem82;
        private ButtonItem buttonItem117;
        private ButtonItem buttonItem118;
        private ButtonItem buttonItem119;
        private ButtonItem buttonItem89;
        private ButtonItem buttonItem28;
        private ButtonItem buttonItem83;
        private ButtonItem buttonItem84;
        private ButtonItem buttonItem85;
        private ButtonItem buttonItem24;
        private ButtonItem buttonItem86;
        private ButtonItem buttonItem87;
        private ButtonItem buttonItem88;
        private ButtonItem buttonItem17;
        private ButtonItem buttonItem35;
        private ButtonItem buttonItem90;
        private ButtonItem buttonItem36;
        private ButtonItem buttonItem37;
        private ButtonItem buttonItem11;
        private ButtonItem buttonItem12;
        private ButtonItem buttonItem13;
        private ButtonItem baiduMapMenuItemSet;
        private ButtonItem baiduStreetMapMenuItem;
        private ButtonItem baiduSatelliteMapMenuItem;
        private ButtonItem baiduHybridMapMenuItem;
        private ButtonItem buttonItem126;
        private ButtonItem bingMapMenuItemSet;
        private ButtonItem bingStreetMapMenuItem;
        private ButtonItem bingSatelliteMapMenuItem;
        private ButtonItem bingHybridMapMenuItem;
        private ButtonItem buttonItem116;
        private ButtonItem sosoMapMenuItemSet;
        private ButtonItem sosoStreetMapMenuItem;
        private ButtonItem sosoSatelliteMapMenuItem;
        private ButtonItem sosoHybridMapMenuItem;
        private ButtonItem arcGISMapMenuItemSet;
        private ButtonItem arcGISStreetMapMenuItem;
        private ButtonItem arcGISStreetWithtoutPOIMapMenuItem;
        private ButtonItem arcGISWarmStreetMapMenuItem;
        private ButtonItem arcGISStreetColdMapMenuItem;
        private ButtonItem arcGISStreetGrayMapMenuItem;
        private ButtonItem arcGISSatelliteMapMenuItem;
        private ButtonItem aMapMenuItemSet;
        private ButtonItem aStreetMapMenuItem;
        private ButtonItem aSatelliteMapMenuItem;
        private ButtonItem aHybridMapMenuItem;
        private ButtonItem nokiaMapMenuItemSet;
        private ButtonItem nokiaStreetMapMenuItem;
        private ButtonItem nokiaSatelliteMapMenuItem;
        private ButtonItem nokiaHybridMapMenuItem;
        private ButtonItem nokiaTerrainMapMenuItem;
        private ButtonItem openStreetMapMenuItemSet;
        private ButtonItem openStreetMapMenuItem;
        private ButtonItem openCycleMapMenuItem;
        private ButtonItem btnTheme;
        private MetroStatusBar metroStatusBar;
        private LabelItem mapInfoLabelItem;
        private LabelItem corrdsInfoLabelItem;
        private LabelItem tempInfoLabelItem;
        private ButtonItem buttonItem127;
        private ButtonItem buttonItem44;
        private ButtonItem buttonItem128;
        private ButtonItem buttonItem129;
        private ButtonItem buttonItem130;
        private ButtonItem buttonItem131;
        private ButtonItem buttonItem132;
        private ButtonItem buttonItem133;
        private ButtonItem buttonItem134;
        private ButtonItem buttonItem135;
        private ButtonItem buttonItem136;
        private ButtonItem seaMapMenuItemSet;
        private ButtonItem buttonItem138;
        private ButtonItem buttonItem139;
        private ButtonItem servicePublishMenuItem;
        /// <summary>
        /// Started by StartDogListener with a five-second interval and stopped by StopDogListener.
        /// </summary>
        private System.Windows.Forms.Timer refreshDogInCheckTimer;
        private System.Windows.Forms.Timer refreshDogOutCheckTimer;
        private ButtonX buttonX2;
        private ButtonItem buttonItem137;
        private ButtonItem yahooMapMenuItemSet;
        private ButtonItem yahoostreetMapMeneItem;
        private ButtonItem yahooSatelliteMapMenuItem;
        private ButtonItem sougouMapMenuItemSet;
        private ButtonItem buttonItem123;
        private ButtonItem aliyunMapMenuItemSet;
        private ButtonItem buttonItem121;
        private ButtonItem superMapMenuItemSet;
        private ButtonItem supermapStreetMapMenuItem;
        private ButtonItem tiandituYaanSatelliteMapMenuItem;
        private ProgressBarItem tileLoadProgressBar;
        private ButtonItem buttonItem140;
        private ButtonItem buttonItem141;
        private ButtonItem buttonItem142;
        private ButtonItem buttonItem143;
        private ButtonItem buttonItem144;
        private ButtonItem buttonItem145;
        private ButtonItem buttonItem153;
        private ButtonItem buttonItem148;
        private ButtonItem buttonItem147;
        private ButtonItem buttonItem149;
        private ButtonItem buttonItem150;
        /// <summary>
        /// Made visible only for the Promote level in RefreshFormTitle.
        /// </summary>
        private ButtonItem buttonItem151;
        private ButtonItem buttonItem152;
        private ButtonItem buttonItem154;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.Label label4;
        private ButtonItem openHelpButtonItem;
        private ButtonItem buttonItem155;
        private ButtonItem buttonItem156;
        private ButtonItem buttonItem157;
        private ButtonItem buttonItem158;
        private ButtonItem buttonItem159;
        private ButtonItem buttonItem160;
        private ButtonItem buttonItem161;
        private ButtonItem buttonItem162;
        private ButtonItem buttonItem146;
        private ButtonItem buttonItem163;
        private ButtonItem buttonItem164;
        private ButtonItem buttonItem165;
        private ButtonItem buttonItem166;
        private ButtonItem openQAButtonItem;
    }
}
