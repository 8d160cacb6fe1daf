/*
 * Runs a tile server from a WinForms user control, either as a Windows service created with Sc.exe
 * or as a console process, and then watches it over HTTP. Start and stop run on background
 * workers: each worker returns a bool in e.Result, and the completion handlers turn that into UI
 * state through SetStartStatus or SetStopStatus. Those two methods also start and stop the monitor
 * timer. Each timer tick polls the server and switches the UI to stopped once it no longer
 * answers. The mode checkboxes, the static _consoleService handle and the switch values are the
 * state these paths share. The last methods read map name, bounds and levels from an azdb file's
 * metadata.
 */
using System;
using System.Threading;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using DevComponents.Editors;
using GalbeRo.Business.DB;
using GalbeRo.Business.Util;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Validator;
using GalbeRo.MapProviders;
using GalbeRo.UI.MetroForms.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class ServicePublishControl : UserControl
    {
        /// <summary>
        /// 查找是否有启动的控制台方式的瓦片服务
        /// </summary>
        private bool IsConsoleServiceStarted()
        {
            // The process this program started is checked first, before any scan. Otherwise any
            // running process whose upper-cased name contains GALBERO.TILES counts, so a server
            // started elsewhere is found too.
            if (_consoleService != null && !_consoleService.HasExited) return true;
            var processes = Process.GetProcesses();
            foreach (var p in processes)
            {
                // Id 0 is skipped before its name is read.
                if (p.Id == 0) continue;
                try
                {
                    if (p.ProcessName.ToUpper().Contains(@"GalbeRo.Tiles".ToUpper()))
                        return true;
                }
                catch (InvalidOperationException)
                {
                    // The process ended after the list was taken: it has no name to read.
                }
            }
            return false;
        }

        #region 启动和结束服务的异步处理
        private void worker_RunStartCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null result is treated as failure, the same as false, so a worker that never set
            // e.Result counts as a failed start.
            if (null == e.Result || !(bool)e.Result)//启动失败
            {
                SetStopStatus();
                PromptUtilX.WarnX(this, "启动瓦片服务时出错", 5, eToastPosition.TopCenter);
            }
            else
            {
                // A true start result is not enough on its own. The UI is marked running only if
                // RefreshServicesDataGrid also succeeds; otherwise it is rolled back to stopped
                // with the same warning.
                if (RefreshServicesDataGrid())
                {
                    SetStartStatus();
                    PromptUtilX.PromptX(this, "启动瓦片服务成功。", 5, eToastPosition.MiddleCenter);
                }
                else
                {
                    SetStopStatus();
                    PromptUtilX.WarnX(this, "启动瓦片服务时出错", 5, eToastPosition.TopCenter);
                }
            }
            progressPic.IsRunning = false;
            progressPic.Visible = false;
            Refresh();
        }

        private void worker_StopService(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The monitor is stopped before the server, so a tick cannot report a stop that
                // was asked for as an unexpected one.
                StopServiceMonitor();
                // The checkboxes choose how to stop the server. serviceSwitchButton_ValueChanged
                // disables them while running, so they still hold the mode used to start it. If
                // neither is checked, only the memcached step below runs.
                if (winSvcCheckBoxX.Checked)
                {
                    if (!ServiceUtil.StopWindowsService(AZMPConstants.SERVICE_NAME))
                    {
                        e.Result = false;
                        return;
                    }
                }
                else if (consoleSvcCheckBoxX.Checked)
                {
                    // The console process is killed only if one is found, so an already-gone
                    // console server still counts as stopped.
                    if (IsConsoleServiceStarted())
                    {
                        if (!StopConsoleService())
                        {
                            e.Result = false;
                            return;
                        }
                    }
                }

                // Memcached is stopped only when it exists and is running. Its result is ignored,
                // so it never makes the overall stop fail.
                if (ServiceUtil.IsWindowsServiceExisted(AZMPConstants.MEMCACHED_SERVICE_NAME))
                {
                    if (ServiceUtil.IsWindowsServiceStarted(AZMPConstants.MEMCACHED_SERVICE_NAME))
                        ServiceUtil.StopWindowsService(AZMPConstants.MEMCACHED_SERVICE_NAME);
                }
                e.Result = true;
            }
            catch (Exception exp)
            {
                LogUtil.Error(exp);
                e.Result = false;
            }
        }

        private void worker_RunStopCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressPic.IsRunning = false;
            progressPic.Visible = false;
            if (null == e.Result || !(bool)e.Result)//停止失败
            {
                // On failure the UI goes back to running, and SetStartStatus restarts the monitor
                // that the worker stopped.
                SetStartStatus();
                PromptUtilX.WarnX(this, "停止瓦片服务时出错", 5, eToastPosition.TopCenter);
            }
            else
            {
                SetStopStatus();
                PromptUtilX.PromptX(this, "瓦片服务已停止。", 5, eToastPosition.MiddleCenter);
            }
        }
        #endregion

        #region 测试服务是否已启动
        /// <summary>
        /// 连接服务
        /// </summary>
        private bool TryToConnectServer(int tryTimes)
        {
            // The loop runs tryTimes + 1 attempts. For example, 2 gives three requests, with about
            // 3 s of sleeping if every reply is empty.
            for (int i = 0; i <= tryTimes; i++)
            {
                try
                {
                    var str = HttpUtil.RequestByJSON(ServerInstanceUrl, "GetLayerType", "");
                    if (!string.IsNullOrEmpty(str))
                        return true;
                    // The 1 s pause follows only an empty reply. A thrown request is swallowed and
                    // retried at once, so failures from exceptions return quickly.
                    Thread.Sleep(1000);
                }
                catch
                {
                }
            }
            return false;
        }
        #endregion

        private void InstallWindowsService()
        {
            string str1;
            // Sc.exe needs the space after "binPath=" and "start=". The binary is
            // GalbeRo.Tiles.exe in the application base directory, with delayed automatic start.
            var cmdStr = string.Format("{0} create {1} binPath= \"{2}\" start= delayed-auto", "Sc.exe", AZMPConstants.SERVICE_NAME, AppDomain.CurrentDomain.BaseDirectory + "GalbeRo.Tiles.exe");
            ServiceUtil.Cmd(cmdStr, false, out str1, 250);
            // The command output is discarded. Success is not checked here.
            ServiceUtil.Cmd(string.Format("{0} start {1}", "Sc.exe", AZMPConstants.SERVICE_NAME), false, out str1, 250);
        }

        private void delWinSvcButtonX_Click(object sender, EventArgs e)
        {
            try
            {
                // A running service must be stopped first, and a missing one is reported. Both
                // cases return before the confirmation prompt.
                if (ServiceUtil.IsWindowsServiceStarted(AZMPConstants.SERVICE_NAME))
                {
                    PromptUtilX.WarnX(this, "请首先停止 " + AZMPConstants.SERVICE_NAME + "，再进行删除服务操作。", 5,
                        eToastPosition.TopCenter);
                    return;
                }
                if (!ServiceUtil.IsWindowsServiceExisted(AZMPConstants.SERVICE_NAME))
                {
                    PromptUtilX.WarnX(this, "服务 " + AZMPConstants.SERVICE_NAME + " 目前已不存在。", 5,
                        eToastPosition.TopCenter);
                    return;
                }

                if (PromptUtil.Prompt("确定要删除服务 " + AZMPConstants.SERVICE_NAME + " 吗？", "删除服务", MessageBoxButtons.YesNo) !=
                    DialogResult.Yes)
                    return;
                string str;
                // str is overwritten by the delete command, so the warning below shows the delete
                // output. Success is judged only by whether the service still exists afterwards.
                ServiceUtil.Cmd(string.Format("{0} stop {1}", "Sc.exe", AZMPConstants.SERVICE_NAME), false, out str, 500);
                ServiceUtil.Cmd(string.Format("{0} delete {1}", "Sc.exe", AZMPConstants.SERVICE_NAME), false, out str, 250);
                if (ServiceUtil.IsWindowsServiceExisted(AZMPConstants.SERVICE_NAME))
                {
                    PromptUtilX.WarnX(this, "删除服务时出错。" + str, 5, eToastPosition.BottomCenter);
                    return;
                }
                PromptUtilX.PromptX(this, "删除服务成功。", 5, eToastPosition.MiddleCenter);
            }
            catch (Exception exp)
            {
                // Exception messages also go to the status label, as in the other handlers.
                labelX11.Text = exp.Message;
                PromptUtilX.WarnX(this, "删除服务时出错。" + exp.Message, 5, eToastPosition.BottomCenter);
            }
        }

        private bool StartConsoleService()
        {
            var sPath = AppDomain.CurrentDomain.BaseDirectory + "GalbeRo.Tiles.exe";
            // The new process is kept in the static field, so IsConsoleServiceStarted and
            // StopConsoleService can find it directly.
            _consoleService = Process.Start(sPath);
            // This blocks the calling thread for 6 s to give the server time to start. The method
            // returns true whenever Process.Start does not throw.
            System.Threading.Thread.Sleep(6000);
            return true;
        }

        /// <summary>
        /// The server this program started, kept as it is found by its name only on Windows (on
        /// Mono the process is mono's).
        /// </summary>
        private static Process _consoleService;

        private bool StopConsoleService()
        {
            if (_consoleService != null && !_consoleService.HasExited)
            {
                // Waits up to 5 s for the killed process to exit. It returns true even if the wait
                // times out.
                _consoleService.Kill();
                _consoleService.WaitForExit(5000);
                return true;
            }
            var processes = Process.GetProcesses();
            foreach (var p in processes)
            {
                if (p.Id == 0) continue;
                // Matches by a case-insensitive substring of the process name, so any process
                // whose name contains GalbeRo.Tiles counts, and only the first match is killed.
                if (p.ProcessName.ToUpper().Contains(@"GalbeRo.Tiles".ToUpper()))
                {
                    p.Kill();
                    return true;
                }
            }
            return false;
        }

        private void SetStartStatus()
        {
            serviceSwitchButton.Value = true;
            highlighter.SetHighlightColor(serviceSwitchButton, eHighlightColor.Blue);
            labelX11.Text = "服务正在运行";
            runningPic.Enabled = true;
            // The monitor runs only while the UI shows the server as running.
            StartServiceMonitor();
        }

        private void SetStopStatus()
        {
            // The timer is stopped first, so no tick runs against a half-reset UI. labelX19, the
            // cache-count label, is cleared as well.
            StopServiceMonitor();
            serviceSwitchButton.Value = false;
            runningPic.Enabled = false;
            labelX11.Text = "服务目前未运行";
            labelX19.Text = "";
            highlighter.SetHighlightColor(serviceSwitchButton, eHighlightColor.None);
            Refresh();
        }

        private void serviceSwitchButton_ValueChanged(object sender, EventArgs e)
        {
            if (serviceSwitchButton.Value)
            {
                // While the server is on, the start mode is locked and the memcached switch
                // becomes usable.
                winSvcCheckBoxX.Enabled = false;
                consoleSvcCheckBoxX.Enabled = false;
                memcacheSwitchButton.Enabled = true;
            }
            else
            {
                winSvcCheckBoxX.Enabled = true;
                consoleSvcCheckBoxX.Enabled = true;
                // Switching off also forces the memcached switch off, which ends the cache-count
                // display in timer_Tick.
                memcacheSwitchButton.Value = false;
                memcacheSwitchButton.Enabled = false;
            }
        }

        private void StartServiceMonitor()
        {
            // The guard keeps a running timer from being restarted.
            if (timer.Enabled) return;
            timer.Interval = MonitorInterval;
            timer.Start();
        }
        private void StopServiceMonitor()
        {
            timer.Stop();
        }

        #region 定时检测服务是否已启动
        private void timer_Tick(object sender, EventArgs e)
        {
            // Gives the server three attempts before declaring it stopped.
            if (!TryToConnectServer(2))
            {
                PromptUtilX.WarnX(this, "服务已停止运行。", 5, eToastPosition.TopCenter);
                // If the switch is already off, the warning still shows and the tick goes on to
                // the cache count.
                if (serviceSwitchButton.Value)
                {
                    SetStopStatus();
                    return;
                }
            }

            if (memcacheSwitchButton.Value)
            {
                // The count is shown only when the memcached switch is on. A 0 may mean either an
                // empty cache or a failed request.
                labelX19.Text = string.Format("内存中已缓存的瓦片个数：{0}", GetCacheCount());
            }
        }
        #endregion

        private long GetCacheCount()
        {
            long cache;
            try
            {
                var json = HttpUtil.RequestByJSON(ServerMemcacheUrl + "GetMemcacheCacheCount", "GalbeRo./BQ/GetMemcacheCacheCount",
                    "");
                var result = JSONUtil.JSONToObject(json, typeof(GalbeRo.CommonTypes.Services.CommonTypes.RequestLongResult)) as GalbeRo.CommonTypes.Services.CommonTypes.RequestLongResult;
                // A failed request or an unparsable reply both give 0, so a monitor tick never
                // throws from here.
                if (null == result)
                    cache = 0;
                else
                    cache = result.Count;
            }
            catch
            {
                cache = 0;
            }
            return cache;
        }

        #region 获取azdb文件元数据信息
        private string GetMapNameFromAZDBFile()
        {
            try
            {
                var filePath = tbx_AZDBFile.Text;
                var mapname = AZDBSQLiteHelper.GetMetadataItemFromDB(filePath, "mapname");
                var mapProvider = GalbeRoProviders.GetMapProviderByName(mapname);
                // Besides returning the provider's Chinese name, this stores the provider's DPI in
                // _originDpi and refreshes the DPI combo to display it.
                _originDpi = mapProvider.Projection.DPI;
                comboItem_OriginDPI.Text = string.Format("原始DPI：{0}", _originDpi);
                cmbx_WMTSDPIType.Refresh();
                var cnName = mapProvider.CnName;
                return cnName;
            }
            catch (Exception exp)
            {
                labelX11.Text = exp.Message;
                // On any failure the caller gets an empty name, with the message shown in the
                // status label.
                return "";
            }
        }


        /// <summary>
        /// 获取azdb文件元数据信息
        /// </summary>
        private string GetBoundsFromAZDBFile()
        {
            string boundStr = "";
            try
            {
                var filePath = tbx_AZDBFile.Text;
                var rect = RectLatLng.FromString(AZDBSQLiteHelper.GetMetadataItemFromDB(filePath, "bounds"));
                // Bounds are written as left,bottom,right,top, which is minimum then maximum. For
                // example, Left 100, Bottom 20, Right 120, Top 40 gives "100,20,120,40".
                boundStr = string.Format("{0},{1},{2},{3}", rect.Left, rect.Bottom, rect.Right, rect.Top);
            }
            catch (Exception exp)
            {
                labelX11.Text = exp.Message;
                LogUtil.Error(exp);
                PromptUtilX.ErrorX(this, exp.Message, 7, eToastPosition.BottomCenter);
            }
            // Returns an empty string on failure, after logging the error and showing a toast.
            return boundStr;
        }


        /// <summary>
        /// 获取azdb文件元数据信息
        /// </summary>
        private string GetLevelsFromAZDBFile()
        {
            string levelsStr = "";
            try
            {
                // The levels metadata is returned as stored, with no parsing. It is empty on
                // failure.
                levelsStr = AZDBSQLiteHelper.GetMetadataItemFromDB(tbx_AZDBFile.Text, "levels");
            }
            catch (Exception exp)
            {
                labelX11.Text = exp.Message;
                LogUtil.Error(exp);
                PromptUtilX.ErrorX(this, exp.Message, 7, eToastPosition.BottomCenter);
            }
            return levelsStr;
        }
        #endregion
    }
}
