/*
 * Runs the main ribbon window of a map-download tool, starting with a splash login window that
 * runs on its own thread and shows startup progress. InitAll builds the splash and the controls,
 * and frmMain_Load then wires events, opens the map document and closes the splash. The ribbon
 * buttons drive the map through commands owned by the map form, and the download factory reports
 * task counts and offline maps back through static events. The map, task and rectify child windows
 * are each kept as a single reused instance, rebuilt only when missing or detached.
 */
using GalbeRo.Business.Download;
using GalbeRo.Business.IService;
using GalbeRo.Business.Model;
using GalbeRo.Business.Service;
using GalbeRo.Business.Util;
using GalbeRo.CommonTypes;
using GalbeRo.CommonUtil;
using GalbeRo.CommonUtil.Extensions;
using GalbeRo.Controls;
using GalbeRo.DbUtil;
using GalbeRo.DbUtil.AccessDB;
using GalbeRo.DbUtil.ExcelAccessor;
using GalbeRo.GEOCore;
using GalbeRo.MapProviders;
using GalbeRo.Util;
using GalbeRo.Util.WebBrowser;
using DevComponents.DotNetBar;
using System;
using System.Globalization;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Forms
{
	public partial class frmMain : DevComponents.DotNetBar.RibbonForm
	{
        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitAll()
        {
            // The splash is created before its thread starts, so setLoginWindowsStatus can use
            // _loginWindow straight away.
            _loginWindow = new Login();
            // ShowDialog blocks, so it runs on a separate thread while this thread keeps building
            // the main window.
            Thread thread = new Thread(new ThreadStart(startLoginWindow));
            thread.Start();

            setLoginWindowsStatus("正在初始化窗体...");
            InitializeComponent();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void frmMain_Load(object sender, EventArgs e)
		{
			try
			{
				// The order matters: InitEvent must run before OpenMapFormAndInit, because that
				// method copies the mapDownload_* delegate fields into the map form, and those
				// fields are only assigned in InitEvent.
				InitLicense();
                setLoginWindowsStatus("正在初始化事件...");
                InitEvent();
                GdalInitUtil.InitAll();

				OpenMapFormAndInit();

                setLoginWindowsStatus("正在初始化地图服务...");
                // OnTaskCountChanged is subscribed in InitEvent before this call, so any count
                // change raised from here on updates the task badge.
                GalbeRo.Business.Download.DownloadTaskFactory.InitDownload();
				setLoginWindowsStatus("正在初始化用户界面...");
				InitUI();
                // The splash closes once every step above has run.
                closeLoginWindow();
			}
			catch (Exception ex)
			{
                // The splash is closed on failure too; otherwise its modal dialog would stay open
                // over the main window.
                closeLoginWindow();
                string msg = string.Format("导入初始值失败");
				LogUtil.Error(msg, ex);
                // The exception details go only to the log; the user sees a fixed message passed
                // to ErrorX with 7 and a centred position.
                PromptUtilX.ErrorX(this, "导入用户配置的值失败。错误信息如下:", 7, eToastPosition.MiddleCenter);
			}
		}

        private void InitEvent()
        {
            // These are static events, so the handlers are attached to the types themselves and
            // not to a particular map form instance.
            NewMapDownloadForm.OpenDownloadTaskWindowEvent += new OpenDownloadTaskWindowDelegate(MainForm_OpenDownloadTaskWindowHandler);
            mapDownload_GetDownloadType = new MapDownload_GetDownloadType_Delegate(MapDownload_GetDownloadType);
            mapDownload_FillResult = new MapDownload_FillResult_Delegate(MapDownload_FillResult);
            mapDownload_initSheetLinesScale = new MapDownload_InitSheetLinesScale_Delegate(MapDownload_InitSheetLinesScale);
            mapDownload_isSheetLinesChecked = new MapDownload_IsSheetLinesChecked_Delegate(MapDownload_IsSheetLinesChecked);
            mapDownload_isShowSheetLinesNameChecked = new MapDownload_IsShowSheetLinesNameChecked_Delegate(MapDownload_IsShowSheetLinesNameChecked);

            GalbeRo.Business.Download.DownloadTaskFactory.OnTaskCountChanged += new GalbeRo.Business.Download.OnTaskCountChangedDelegate(DownloadTaskFactory_OnTaskCountChanged);
            GalbeRo.Business.Download.DownloadTaskFactory.OpenOfflineMapEvent += new GalbeRo.Business.Download.OpenOfflineMapDelegate(DownloadTaskFactory_OpenOfflineMapEvent);
            MapForm.OnGEInited += new OnGEInitedDelegate(MapForm_OnGEInited);
        }

        /// <summary>
        /// Handles the result of GE initialisation. On success, the altitude option is enabled, the
        /// help button is disabled and any open help balloon is closed. On failure, InitGE is
        /// retried while geInitCount is at most 1. Starting from 0, this gives two retries (count
        /// 1, then 2), and the third failure falls through to the help path.
        /// </summary>
        void MapForm_OnGEInited(bool inited)
        {
            this.map_download_altitude_checkbox.Enabled = inited;
            this.map_download_pop_button.Enabled = !inited;

            if (inited) 
            {
                if (howToConfigEleDownloadBalloon != null && !howToConfigEleDownloadBalloon.IsDisposed)
                {
                    howToConfigEleDownloadBalloon.Close();
                }
            }
            else 
            {
                if (geInitCount <= 1)
                {
                    geInitCount++;
                    MapForm.InitGE();
                }
                else
                {
                    // The help balloon is shown only when the GEVersion setting is missing or is
                    // anything other than "1".
                    string ev = ApplicationConfig.GetValue("GEVersion");
                    if (string.IsNullOrEmpty(ev) || ev != "1")
                    {
                        // The download tab is selected first, and then the balloon is shown
                        // anchored on the altitude checkbox.
                        if (!downloadTab.Checked)
                        {
                            downloadTab.Checked = true;
                        }
                        ShowHowToConfigEleDownloadBalloon();
                    }
                }
            }
        }

        private void map_download_pop_button_Click(object sender, EventArgs e)
        {
            ShowHowToConfigEleDownloadBalloon();
        }

        private void ShowHowToConfigEleDownloadBalloon() 
        {
            // A new balloon is made only when none exists or the last one was disposed, so
            // repeated clicks never stack balloons.
            if (howToConfigEleDownloadBalloon == null || howToConfigEleDownloadBalloon.IsDisposed) 
            {
                howToConfigEleDownloadBalloon = new HowToConfigEleDownloadBalloon() { Owner = this };
                howToConfigEleDownloadBalloon.Show(this.map_download_altitude_checkbox,true);
            }
        }
		private void InitUI()
		{
			FillProvices();
			// Seeds the task badge with the current count; later changes arrive through
			// DownloadTaskFactory_OnTaskCountChanged.
			task_open_button.NotificationMarkText = DownloadTaskFactory.GetTaskCount().ToString(CultureInfo.InvariantCulture);

            if (ApplicationConfig.WebProxyEnabled)
            {
                setLoginWindowsStatus("正在检查代理参数设置...");
                bool success = false;
                // Only indexes 1, 2 and 3 are tried. Any other index leaves success false, so, for
                // example, index 0 turns the proxy off below.
                if (ApplicationConfig.UsedWebProxyIndex == 1)
                {
                    success = ApplicationConfig.SetProxyUsed(1);
                }
                else if (ApplicationConfig.UsedWebProxyIndex == 2)
                {
                    success = ApplicationConfig.SetProxyUsed(2);
                }
                else if (ApplicationConfig.UsedWebProxyIndex == 3)
                {
                    success = ApplicationConfig.SetProxyUsed(3);
                }

                if (!success)
                {
                    // If the chosen proxy can't be applied, the provider falls back to no proxy
                    // and the setting is switched off.
                    GalbeRoProvider.WebProxy = new EmptyWebProxy();
                    ApplicationConfig.WebProxyEnabled = false;
                    setLoginWindowsStatus("正在配置设置...");
                }
            }
        }

		private void DownloadTaskFactory_OnTaskCountChanged(int taskCount)
		{
			task_open_button.NotificationMarkText = taskCount.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The task name is not used; only the provider is applied to the map.
		/// </summary>
		void DownloadTaskFactory_OpenOfflineMapEvent(GalbeRoProvider mapProvider, string taskName)
		{
			this.ChangeMapProvider(mapProvider);
		}

        private void startLoginWindow() 
        {
            _loginWindow.ShowDialog();
        }
        private void setLoginWindowsStatus(string status) 
        {
            _loginWindow.SetStatus(status);
        }
        /// <summary>
        /// The splash lives on its own thread, so a call from another thread is posted back to it
        /// through BeginInvoke. There it runs again with InvokeRequired false and closes the
        /// window, which ends ShowDialog and lets the splash thread finish.
        /// </summary>
        private void closeLoginWindow() 
        {            
            if (_loginWindow.InvokeRequired)
            {
                _loginWindow.BeginInvoke(new LoginWindowCloseDelegate(closeLoginWindow));
            }
            else
            {
                _loginWindow.Close();
            }
        }

		void OpenMapFormAndInit()
		{
			mapForm = new MapForm();
			// The window caption takes the provider's CnName from the new map control.
			mapForm.Text = mapForm.MapControl.MapProvider.CnName;
			mapForm.MdiParent = this;
			mapForm.WindowState = FormWindowState.Maximized;
			// Hands the map form the delegates built in InitEvent, which it uses to query and fill
			// the download panel on this ribbon.
			mapForm.MapDownload_GetDownloadType = mapDownload_GetDownloadType;
			mapForm.MapDownload_FillResult = mapDownload_FillResult;
			mapForm.MapDownload_IsSheetLinesChecked = mapDownload_isSheetLinesChecked;
			mapForm.MapDownload_InitSheetLinesScale = mapDownload_initSheetLinesScale;
			mapForm.MapDownload_IsShowSheetLinesNameChecked = mapDownload_isShowSheetLinesNameChecked;
			mapForm.Show();
			// Update paints the new child at once, before the slower setup that follows.
			mapForm.Update();
			// The ribbon commands are bound to this new instance, so reopening a map form rebinds
			// every button to it.
			BindDocumentCommands();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void map_button_Click(object sender, EventArgs e)
		{
			CheckMapFormAcitive();
		}

		private void CheckMapFormAcitive()
		{
			try
			{
				// Nothing happens when a map form is already the active MDI child.
				if (!(this.ActiveMdiChild is MapForm))
				{
					if (mapForm == null)
					{
						OpenMapFormAndInit();
					}
					else if (mapForm.MdiParent == null)
					{
						OpenMapFormAndInit();
					}
					else
					{
						mapForm.Activate();
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are only logged, so a click that fails leaves the UI as it was.
				LogUtil.Error(ex);
			}
		}

		private void BindDocumentCommands()
		{
			//地图操作
			this.map_operation_pan_button.Command = mapForm.map_operation_pan_cmd;
			this.map_operation_zoomin_button.Command = mapForm.map_operation_zoomin_cmd;
			this.map_operation_zoomout_button.Command = mapForm.map_operation_zoomout_cmd;
			this.map_operation_clear_button.Command = mapForm.map_operation_clear_cmd;
			this.map_operation_refresh_button.Command = mapForm.map_operation_refresh_cmd;
			this.map_operation_grid_switch.Command = mapForm.map_operation_grid_cmd;
			//离线下载
			this.map_download_select_province_combo.Command = mapForm.map_download_select_pcz_cmd;//省
			this.map_download_select_city_combo.Command = mapForm.map_download_select_pcz_cmd;//市
			this.map_download_select_zone_combo.Command = mapForm.map_download_select_pcz_cmd;//区
			this.map_download_read_kml_button.Command = mapForm.map_download_read_kml_cmd;
			this.map_download_select_kml_combo.Command = mapForm.map_download_select_kml_cmd;
			this.map_download_enable_sheetlines_checkbox.Command = mapForm.map_download_enble_sheetlines_cmd;
			this.map_download_draw_sheetlines_combo.Command = mapForm.map_download_draw_sheetlines_cmd;
			this.map_download_show_sheetlines_name_combo.Command = mapForm.map_download_show_sheetlines_name_cmd;
			this.map_download_draw_poly_button.Command = mapForm.map_download_draw_poly_cmd;
			this.map_download_draw_rect_button.Command = mapForm.map_download_draw_rect_cmd;
			this.measure_draw_line_button.Command = mapForm.measure_draw_line_cmd;
			this.measure_draw_polygon_button.Command = mapForm.measure_draw_polygon_cmd;
			this.marker_draw_marker_button.Command = mapForm.marker_draw_marker_cmd;
			this.marker_layer_manage_button.Command = mapForm.marker_layer_manage_cmd;
			this.marker_read_file_button.Command = mapForm.marker_read_file_cmd;
			this.marker_read_gpx_button.Command = mapForm.marker_read_gpx_cmd;
			// These status items are bound to the map's event commands, so position, coordinates,
			// zoom level and tile-loading progress show in the status bar.
			this.tempInfoLabelItem.Command = mapForm.OnPositionChangedCmd;
			this.corrdsInfoLabelItem.Command = mapForm.OnMouseMoveCmd;
			this.mapInfoLabelItem.Command = mapForm.OnMapZoomChangedCmd;
			this.tileLoadProgressBar.Command = mapForm.OnTileLoadCmd;
		}

        private void task_form_open_Executed(object sender, EventArgs e)
        {
            OpenTaskForm();
        }

        private void OpenTaskForm()
        {
            if (!(this.ActiveMdiChild is TaskForm))
            {
                // Same single-instance rule as the map form: a task window is rebuilt only when
                // none exists or it has lost its MDI parent, and is otherwise just activated.
                if (taskForm == null || taskForm.MdiParent == null)
                {
                    taskForm = new TaskForm() { Text = "离线下载任务管理", MdiParent = this, WindowState = FormWindowState.Maximized };
                    taskForm.Show();
                    taskForm.Update();
                }
                else
                {
                    taskForm.Activate();
                }
            }
        }

        private void rectify_latlngs_form_open_Executed(object sender, EventArgs e)
        {
            if (!(this.ActiveMdiChild is RectifyLatlngsForm))
            {
                // The rectify window uses the same rule, so only one instance ever stays open
                // under this window.
                if (rectifyLatlngsForm == null || rectifyLatlngsForm.MdiParent == null)
                {
                    rectifyLatlngsForm = new RectifyLatlngsForm() { Text = "坐标系纠偏", MdiParent = this, WindowState = FormWindowState.Maximized };
                    rectifyLatlngsForm.Show();
                    rectifyLatlngsForm.Update();
                }
                else
                {
                    rectifyLatlngsForm.Activate();
                }
            }
        }

        #endregion
    }
}
