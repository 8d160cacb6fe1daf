/*
 * Implements the main form's status bar, its single-instance tool tabs, shutdown and a set of link
 * and notice handlers. Map-control events feed the status bar: mouse moves show coordinates, zoom
 * changes show level, scale and resolution, and position changes start a background address lookup
 * whose result is marshalled back with BeginInvoke. The download-task, elevation and Google Earth
 * tabs share one pattern: scan metroShell.Items for a tab whose panel's first control has the
 * wanted type and pass it to MoveTabToFirst if found, or else build a tab, panel and control and
 * insert the tab at index 1. Closing asks for confirmation, then DisposeArcTiler tears down Google
 * Earth tabs, tile caching and download tasks before disposing the form. Marker files in the
 * application base directory record that a notice was dismissed or a menu was first opened.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar;

using GalbeRo.MapProviders;
using GalbeRo.Business;
using GalbeRo.Business.Util;
using GalbeRo.Business.Download;
using GalbeRo.UI.MetroForms.Controls;
using GalbeRo.UI.MetroForms.Controls.GoogleEarth;
using System.Diagnostics;
namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MainForm : MetroAppForm
    {
        /// <summary>
        /// Clears the notification badge of whichever menu item was clicked; the sender must be a
        /// ButtonItem, since the cast result is used without a null check.
        /// </summary>
        private void MenuItemSet_Click(object sender, EventArgs e)
        {
            ButtonItem menuItem = sender as ButtonItem;
            if (!string.IsNullOrEmpty(menuItem.NotificationMarkText))
            {
                menuItem.NotificationMarkText = "";
            }
        }

        #region 状态栏逻辑
        private void MapControl_OnPositionChanged(PointLatLng point)
        {
            // Rounds both coordinates to two decimals via string formatting so that only moves of
            // about 0.01 degree trigger a lookup; e.g. 39.9042 and 39.9049 both become 39.90 and
            // are skipped, while 39.906 becomes 39.91.
            PointLatLng currentPoint = new PointLatLng(Convert.ToDouble(point.Lat.ToString("0.00")), Convert.ToDouble(point.Lng.ToString("0.00")));
            if (lastPoint.Lat != currentPoint.Lat || lastPoint.Lng != currentPoint.Lng)
            {
                // lastPoint is updated before the lookup starts, so a failed or empty lookup is
                // not retried until the rounded position changes again.
                lastPoint = currentPoint;
                // Each changed position gets its own BackgroundWorker, so several lookups can be
                // in flight and whichever finishes last sets the label.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(worker_StartQueryAddress);
                worker.RunWorkerAsync(currentPoint);
            }
        }

        private void worker_StartQueryAddress(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (e.Argument == null) { return; }
                List<Placemark> placemarks = null;
                PointLatLng point = (PointLatLng)e.Argument;
                // Runs the reverse geocode on the worker thread; only the first placemark's
                // Address is shown, and a null or empty list leaves the label unchanged.
                GalbeRo.MapProviders.GalbeRoProviders.SoSoMap.GetPlacemarks(point, out placemarks);
                if (placemarks != null && placemarks.Count > 0)
                {
                    string address = placemarks[0].Address;
                    // The label and status bar belong to the UI thread, so the update is posted
                    // back with BeginInvoke rather than set from the worker.
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        tempInfoLabelItem.Text = address;
                        metroStatusBar.Refresh();
                    });
                }
            }
            catch { }
        }

        private void MapControl_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Converts the mouse pixel position on the selected map tab to latitude/longitude;
                // longitude is shown as X and latitude as Y with four decimals, e.g. 116.39741
                // displays as "116.3974".
                PointLatLng point = this.SelectedMapTabControl.MapControl.FromLocalToLatLng(e.X, e.Y);
                corrdsInfoLabelItem.Text = string.Format("X={0} Y={1}", point.Lng.ToString("#0.0000"), point.Lat.ToString("#0.0000"));
                metroStatusBar.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// 更新状态栏级别和比例信息
        /// </summary>
        /// <param name="mapProvider"></param>
        private void UpdateStatusInfo(GalbeRoProvider mapProvider)
        {
            try
            {
                // A null provider leaves the status text as it was.
                if (mapProvider == null) { return; }
                string unit = "米/像素";
                // EPSG 4326 is the geographic latitude/longitude system, so its resolution is in
                // degrees per pixel; every other projection is labelled in meters per pixel.
                if (mapProvider.Projection.EpsgCode == 4326)
                    unit = "度/像素";
                // statusInfo is used as a format string with three arguments: the current level,
                // the scale as "1/" plus the level scale to two decimals (12345.678 gives
                // "1/12345.68"), and the level resolution to four decimals followed by the unit.
                mapInfoLabelItem.Text = string.Format(statusInfo, MapTabControl.CurrentLevel, "1/" + mapProvider.Projection.GetLevelScale(int.Parse(MapTabControl.CurrentLevel.ToString())).ToString("#0.00"),
                    mapProvider.Projection.GetLevelResolution(int.Parse(MapTabControl.CurrentLevel.ToString())).ToString("#0.0000") + unit);
                metroStatusBar.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Refreshes level and scale text from the selected tab's provider; nothing happens when no
        /// map tab is selected.
        /// </summary>
        private void MapControl_OnMapZoomChanged()
        {
            if (this.SelectedMapTabControl != null)
            {
                UpdateStatusInfo(SelectedMapTabControl.MapControl.MapProvider);
            }
        }

        /// <summary>
        /// The progress bar is shown while tiles load and hidden when loading completes, whatever
        /// the elapsed time.
        /// </summary>
        private void MapControl_OnTileLoadStart()
        {
            tileLoadProgressBar.Visible = true;
        }

        private void MapControl_OnTileLoadComplete(long ElapsedMilliseconds)
        {
            tileLoadProgressBar.Visible = false;
        }

        #endregion

        #region 创建任务
        private void downLoadTaskMenuItem_Click(object sender, EventArgs e)
        {
            OpenDownloadTab();
        }

        /// <summary>
        /// Returns the download-task control, reusing an existing tab or creating one. The loop
        /// does not stop on a match, so if several tabs hold this control type, the last one
        /// scanned is returned and each of them is passed to MoveTabToFirst.
        /// </summary>
        private DownLoadTaskControl OpenDownloadTab()
        {
            MetroTabItem mapMetroTab = null;
            DownLoadTaskControl taskControl = null;

            lock (this.metroShell.Items)
            {
                for (int i = 0; i < this.metroShell.Items.Count; i++)
                {
                    BaseItem bItem = this.metroShell.Items[i];
                    if (bItem is MetroTabItem)
                    {
                        MetroTabItem tabItem = bItem as MetroTabItem;
                        if (tabItem.Panel != null && tabItem.Panel.Controls.Count > 0 && tabItem.Panel.Controls[0] is DownLoadTaskControl)
                        {
                            taskControl = tabItem.Panel.Controls[0] as DownLoadTaskControl;
                            mapMetroTab = tabItem;
                            MoveTabToFirst(tabItem);
                        }
                    }
                }

                if (mapMetroTab == null)
                {
                    mapMetroTab = new MetroTabItem();
                    SetMetroTabEvent(mapMetroTab);
                    // Inserting at index 1 places the new tab after the first shell item rather
                    // than at the end.
                    metroShell.Items.Add(mapMetroTab, 1);

                    MetroTabPanel mapTabPanel = new MetroTabPanel();
                    // The panel must be added to metroShell.Controls and assigned to the tab
                    // before the control is placed in it, so that the tab has a page to show.
                    metroShell.Controls.Add(mapTabPanel);
                    mapMetroTab.Panel = mapTabPanel;

                    taskControl = new DownLoadTaskControl();
                    // OpenTabMapEvent is wired only on a newly created control; a reused control
                    // keeps the handler it got when it was created.
                    taskControl.OpenTabMapEvent += new OpenTabMapDelegate(taskControl_OpenTabMapEvent);
                    mapTabPanel.Controls.Add(taskControl);


                    mapMetroTab.Text = "我的下载任务";

                    mapTabPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;

                    mapTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;

                    mapMetroTab.Panel = mapTabPanel;
                    taskControl.Dock = System.Windows.Forms.DockStyle.Fill;
                    // Only a new tab is selected here; an existing tab is just moved.
                    metroShell.SelectedTab = mapMetroTab;
                }
            }
            return taskControl;
        }

      
        private void taskControl_OpenTabMapEvent(GalbeRoProvider mapProvider, string taskName)
        {
            // An open map tab for the same provider type is closed first, so OpenMap always builds
            // a new tab for the provider passed in.
            MetroTabItem item = GetMapTabItem(mapProvider.GetType());
            if (item != null)
            {
                CloseTab(item);
            }

            OpenMap(mapProvider);
        }
        #endregion

        #region 获取高程数据
        /// <summary>
        /// Same find-or-create pattern for the elevation tool, but nothing is returned and the
        /// local control stays null when an existing tab is reused.
        /// </summary>
        private void exactElevationMenuItem_Click(object sender, EventArgs e)
        {
            MetroTabItem metroTab = null;
            ExtractGoogleElevationControl extractGoogleElevationControl = null;
            lock (this.metroShell.Items)
            {
                for (int i = 0; i < this.metroShell.Items.Count; i++)
                {
                    BaseItem bItem = this.metroShell.Items[i];
                    if (bItem is MetroTabItem)
                    {
                        MetroTabItem tabItem = bItem as MetroTabItem;
                        if (tabItem.Panel != null && tabItem.Panel.Controls.Count > 0 && tabItem.Panel.Controls[0] is ExtractGoogleElevationControl)
                        {
                            metroTab = tabItem;
                            MoveTabToFirst(tabItem);
                        }
                    }
                }

                if (metroTab == null)
                {
                    metroTab = new MetroTabItem();
                    SetMetroTabEvent(metroTab);
                    metroShell.Items.Add(metroTab, 1);

                    MetroTabPanel mapTabPanel = new MetroTabPanel();
                    metroShell.Controls.Add(mapTabPanel);
                    metroTab.Panel = mapTabPanel;

                    extractGoogleElevationControl = new ExtractGoogleElevationControl();
                    mapTabPanel.Controls.Add(extractGoogleElevationControl);

                    // Refreshes the shell and panel after the control is added and before the
                    // title, style and docking are set.
                    metroShell.Refresh();
                    mapTabPanel.Refresh();

                    metroTab.Text = "提取高程数据";

                    mapTabPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;

                    mapTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;

                    metroTab.Panel = mapTabPanel;
                    extractGoogleElevationControl.Dock = System.Windows.Forms.DockStyle.Fill;
                    metroShell.SelectedTab = metroTab;
                }
            }
        }

        private void OpenGoogleEarthTab()
        {
            try
            {
                // The notice is shown only while the pmpt_google_earth marker file is absent from
                // the application base directory.
                if (!System.IO.File.Exists(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\pmpt_google_earth"))
                {
                    CheckBoxMsgBox msgBox = new CheckBoxMsgBox();
                    msgBox.Text = "鉴于谷歌部分IP被封杀，因此国内部分城市不能正常打开高程下载工具，请请联系蓝鲸地图客服获取解决方案。";
                    msgBox.CheckBoxText = "不再提示";
                    msgBox.ShowDialog();
                    string filePath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\pmpt_google_earth";

                    // Ticking the checkbox creates the marker so later calls skip the notice;
                    // otherwise File.Delete is called on the same path, so the notice appears on
                    // every open until the box is ticked.
                    if (msgBox.Checked)
                    {
                        File.Create(filePath);
                    }
                    else
                    {
                        File.Delete(filePath);
                    }
                }

                // Same find-or-create pattern as the other tool tabs, here for the Google Earth
                // control.
                MetroTabItem metroTab = null;
                GoogleEarthTabControl googleEarthTabControl = null;
                lock (this.metroShell.Items)
                {
                    for (int i = 0; i < this.metroShell.Items.Count; i++)
                    {
                        BaseItem bItem = this.metroShell.Items[i];
                        if (bItem is MetroTabItem)
                        {
                            MetroTabItem tabItem = bItem as MetroTabItem;
                            if (tabItem.Panel != null && tabItem.Panel.Controls.Count > 0 && tabItem.Panel.Controls[0] is GoogleEarthTabControl)
                            {
                                metroTab = tabItem;
                                MoveTabToFirst(tabItem);
                            }
                        }
                    }

                    if (metroTab == null)
                    {
                        metroTab = new MetroTabItem();
                        SetMetroTabEvent(metroTab);
                        metroShell.Items.Add(metroTab, 1);

                        MetroTabPanel mapTabPanel = new MetroTabPanel();
                        metroShell.Controls.Add(mapTabPanel);
                        metroTab.Panel = mapTabPanel;

                        googleEarthTabControl = new GoogleEarthTabControl();
                        mapTabPanel.Controls.Add(googleEarthTabControl);

                        metroShell.Refresh();
                        mapTabPanel.Refresh();

                        metroTab.Text = "GoogleEarth高程下载";

                        mapTabPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;

                        mapTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;

                        metroTab.Panel = mapTabPanel;
                        googleEarthTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
                        metroShell.SelectedTab = metroTab;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while showing the notice or building the tab is logged with the
                // exception and shown as an error toast centred on the form, instead of
                // propagating to the menu click.
                string err = string.Format("打开GoogleEarth高程下载出现异常：" + ex.Message);
                LogUtil.Error(err, ex);
                PromptUtilX.ErrorX(this, err, 7, eToastPosition.MiddleCenter);
            }
        }

        private void googleEarthexactMenuItem_Click(object sender, EventArgs e)
        {
            OpenGoogleEarthTab();
        }

        #endregion

        #region 程序退出
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The prompt depends on the number of running download tasks: with any running, a
                // warning states the count; with none, a plain exit confirmation is shown.
                int runningCount = DownloadTaskFactory.GetRunningTasksCount();
                if (runningCount > 0)
                {
                    if (PromptUtil.Warn(string.Format("您还有{0}个任务正在运行中，是否强制关闭（可能会导致任务异常）？", runningCount), "警告", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        DisposeArcTiler();
                    }
                    else
                    {
                        // Answering No sets e.Cancel so the form stays open; answering Yes runs
                        // teardown and lets the close continue.
                        e.Cancel = true;
                    }
                }
                else
                {
                    if (PromptUtil.Prompt("确认退出程序？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        DisposeArcTiler();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Teardown order: Google Earth tabs are closed first, then tile caching is cancelled on
        /// every map tab, then StopDogListener, DownloadTaskFactory.Dispose and SN.LicenseLogout
        /// run, and the form is disposed last.
        /// </summary>
        private void DisposeArcTiler()
        {
            DisposeGE();

            List<MapTabControl> list = GetAllMapTabControls();
            foreach (MapTabControl ctr in list)
            {
                ctr.MapControl.Manager.CancelTileCaching();
            }

            StopDogListener();
            DownloadTaskFactory.Dispose();

            SN.LicenseLogout();
            base.Dispose();
        }

        /// <summary>
        /// For each tab whose panel holds a Google Earth control, CloseGE is called, then the
        /// control is removed from its panel and disposed; the tab items themselves stay in
        /// metroShell.Items.
        /// </summary>
        private void DisposeGE()
        {
            lock (this.metroShell.Items)
            {
                for (int i = 0; i < this.metroShell.Items.Count; i++)
                {
                    BaseItem bItem = this.metroShell.Items[i];
                    if (bItem is MetroTabItem)
                    {
                        MetroTabItem tabItem = bItem as MetroTabItem;
                        if (tabItem.Panel != null && tabItem.Panel.Controls.Count > 0 && tabItem.Panel.Controls[0] is GoogleEarthTabControl)
                        {
                            GoogleEarthTabControl ctr = tabItem.Panel.Controls[0] as GoogleEarthTabControl;
                            ctr.CloseGE();
                            tabItem.Panel.Controls.Remove(ctr);
                            ctr.Dispose();
                        }
                    }
                }
            }
        }

        #endregion

        #region QQ群
        /// <summary>
        /// Launches IExplore.exe with a messaging URI; any failure, including a missing browser, is
        /// silently ignored.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("IExplore.exe", "tencent://message/?uin=100000001&Site=-&Menu=yes");
            }
            catch { }
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the group page in IExplore.exe; every exception is swallowed.
                Process.Start("IExplore.exe", "http://wp.qq.com/wpa/qunwpa?idkey=YOUR_QQ_GROUP_IDKEY");
            }
            catch { }
        }
        private void mainMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click sets the download-task badge to the current task count from
                // DownloadTaskFactory.
                downLoadTaskMenuItem.NotificationMarkSize = 20;
                downLoadTaskMenuItem.NotificationMarkText = DownloadTaskFactory.GetTaskCount().ToString();
                string filePath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\pmpt_startnew";
                // The pmpt_startnew marker makes badge clearing happen once: the first click
                // creates the file and clears the main menu badge, and later clicks find the file
                // and skip this block.
                if (!System.IO.File.Exists(filePath))
                {
                    File.Create(filePath);
                    mainMenuItem.NotificationMarkText = "";
                    this.Refresh();
                }
            }
            catch { }
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            try
            {
                // Only Win32Exception is caught here and in the other link handlers below, so
                // other exceptions from Process.Start reach the caller.
                Process.Start("IExplore.exe", "http://shop.tileworks.example/");
            }
            catch (System.ComponentModel.Win32Exception) { }
        }

        private void buttonItem112_Click(object sender, EventArgs e)
        {
            // Shows an informational toast centred on the form.
            PromptUtilX.PromptX(this, "除全国天地图外，还支持部分省市天地图，数据更详细，分辨率更高！", 10, eToastPosition.MiddleCenter);
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("IExplore.exe", "http://www.tileworks.example/");
            }
            catch (System.ComponentModel.Win32Exception) { }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The x86 and x64 handlers differ only in the redistributable download URL passed
                // to IExplore.exe.
                Process.Start("IExplore.exe", "http://download.microsoft.com/download/C/6/D/C6D0FD4E-9E53-4897-9B91-836EBA2AACD3/vcredist_x86.exe");
            }
            catch (System.ComponentModel.Win32Exception) { }
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("IExplore.exe", "http://download.microsoft.com/download/A/8/0/A80747C3-41BD-45DF-B505-E9710D2744E0/vcredist_x64.exe");
            }
            catch (System.ComponentModel.Win32Exception) { }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The modal FreeForm is shown once the main form first appears, only for Free or Trial
            // licenses; the license type is read separately for each comparison.
            if (SN.FastGetRegisterType() == LicenseType.Free || SN.FastGetRegisterType() == LicenseType.Trial)
            {
                FreeForm freeForm = new FreeForm();
                freeForm.ShowDialog();
            }
        }

        private void openHelpButtonItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a file name is set, so the help PDF opens through whatever program the
                // shell associates with that file type.
                ProcessStartInfo info = new ProcessStartInfo();
                info.WorkingDirectory = Application.StartupPath;
                info.FileName = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase+"\\help\\蓝鲸地图下载器帮助文档.pdf";
                Process.Start(info);
            }
            catch (System.ComponentModel.Win32Exception) { }
        }

        private void openQAButtonItem_Click(object sender, EventArgs e)
        {
            try
            {

                Process.Start("IExplore.exe", "http://www.tileworks.example/qa.html");

            }
            catch (System.ComponentModel.Win32Exception) { }
        }

        private void openArcTilerButtonItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("IExplore.exe", "http://www.tileworks.example/");
            }
            catch (System.ComponentModel.Win32Exception) { }
        }
        #endregion










        #region Mapcontrol Tabcontrol


        /// <summary>
        /// Returns the first tab in shell order whose panel's first control is a MapTabControl, or
        /// null when there is none.
        /// </summary>
        private MetroTabItem GetOneMapTab()
        {
            foreach (BaseItem bItem in this.metroShell.Items)
            {
                if (bItem is MetroTabItem)
                {
                    MetroTabItem tabItem = bItem as MetroTabItem;
                    if (tabItem.Panel != null && tabItem.Panel.Controls.Count > 0 && tabItem.Panel.Controls[0] is MapTabControl)
                    {
                        return tabItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null for a null tab or when the panel's first control is not a MapTabControl.
        /// </summary>
        MapTabControl GetMapTabControlFromMapTab(MetroTabItem tab)
        {
            if (tab == null) { return null; }
            if (tab.Panel.Controls.Count > 0 && tab.Panel.Controls[0] is MapTabControl)
            {
                return tab.Panel.Controls[0] as MapTabControl;
            }
            return null;
        }

        /// <summary>
        /// Collects map controls in shell tab order; the list is empty when no map tab is open, so
        /// callers such as DisposeArcTiler simply do nothing.
        /// </summary>
        private List<MapTabControl> GetAllMapTabControls()
        {
            List<MapTabControl> list = new List<MapTabControl>();
            foreach (BaseItem bItem in this.metroShell.Items)
            {
                if (bItem is MetroTabItem)
                {
                    MetroTabItem tabItem = bItem as MetroTabItem;
                    if (tabItem.Panel != null && tabItem.Panel.Controls.Count > 0 && tabItem.Panel.Controls[0] is MapTabControl)
                    {
                        list.Add(tabItem.Panel.Controls[0] as MapTabControl);
                    }
                }
            }
            return list;
        }

        #endregion

        /// <summary>
        /// Disposes the designer component container when disposing is true, then defers to the
        /// base form for the rest of the cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
