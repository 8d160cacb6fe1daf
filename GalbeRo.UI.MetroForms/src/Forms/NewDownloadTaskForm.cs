/*
 * Collects a latitude/longitude bounding box, output settings and a set of ticked zoom levels, and
 * turns them into a DownloadTask. The caller assigns MapControl, then Param, and optionally
 * Markers, SheetLineTiles and Bounaries, before the form loads. Assigning Param fills the
 * coordinate boxes and builds one grid row per zoom with its row, column and tile counts. On OK
 * the inputs are validated and written back into param, the task is built and handed to a fresh
 * GridTilesCalculator. Its progress and completion events are marshalled to the UI thread.
 * Completion registers and starts the task through DownloadTaskFactory, raises
 * OpenDownloadTaskWindowEvent and closes the form.
 */
using GalbeRo.Business.Download;
using GalbeRo.Business.Export;
using GalbeRo.Business.Util;
using GalbeRo.MapProviders;
using GalbeRo.UI.MetroForms.Controls;
using GalbeRo.UI.MetroForms.Controls.Export;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Validator;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Forms
{
	public class NewDownloadTaskForm : MetroForm
	{
		/// <summary>
		/// Markers offered for download. When the list is non-empty at load, its count is shown
		/// next to a switch, and only while that switch is on is this list handed to the task.
		/// </summary>
		public List<Marker> Markers { get; set; }

		/// <summary>
		/// Passed through unchanged to DownloadTask.SheetLineTiles. The form never reads it.
		/// </summary>
		public List<SheetLineTile> SheetLineTiles { get; set; }

		/// <summary>
		/// Backing field for Param. ValidateParams writes parsed values straight into this
		/// instance, so the object the caller supplied is changed in place.
		/// </summary>
		private NewDownloadTaskParam param;

		/// <summary>
		/// Setting Param refreshes the coordinate boxes and the level grid at once, so MapControl
		/// and its provider must already be assigned.
		/// </summary>
		public NewDownloadTaskParam Param
		{
			get
			{
				return this.param;
			}
			set
			{
				this.param = value;
				this.ParamToUI();
				this.FillLevels();
			}
		}

		/// <summary>
		/// Host whose MapProvider drives the zoom range, the tile projection, the export panel and
		/// the license gate. Load and FillLevels dereference it without a null check, so it must be
		/// set before the form is shown.
		/// </summary>
		public GalbeRoControl MapControl;

		/// <summary>
		/// The calculator from the most recent accepted OK, written only through the Caculator
		/// property.
		/// </summary>
		private GridTilesCalculator caculator;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.TextBox tbxMinX;

		private System.Windows.Forms.TextBox tbxMinY;

		private System.Windows.Forms.Label label3;

		private System.Windows.Forms.Label label4;

		private System.Windows.Forms.TextBox tbxMaxX;

		private System.Windows.Forms.TextBox tbxMaxY;

		private System.Windows.Forms.Label label5;

		private System.Windows.Forms.TextBox tbxStorageDir;

		private DevComponents.DotNetBar.ButtonX btnSelectStorageDir;

		private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewXLevels;

		private DevComponents.DotNetBar.ButtonX btnSelectAll;

		private DevComponents.DotNetBar.ButtonX btnInvertSelection;

		private DevComponents.DotNetBar.ButtonX btnClearSelection;

		private DevComponents.DotNetBar.ButtonX btnOK;

		private DevComponents.DotNetBar.ButtonX btnCancel;

		private System.Windows.Forms.Label label6;

		/// <summary>
		/// Public, so a caller can pre-fill it. The trimmed text becomes both the task name and the
		/// .azdb file name.
		/// </summary>
		public System.Windows.Forms.TextBox tbxTaskName;

		private System.Windows.Forms.DataGridViewCheckBoxColumn colSelected;

		private System.Windows.Forms.DataGridViewTextBoxColumn colLevel;

		private System.Windows.Forms.DataGridViewTextBoxColumn colRow;

		private System.Windows.Forms.DataGridViewTextBoxColumn colColumn;

		private System.Windows.Forms.DataGridViewTextBoxColumn colTileNum;

		private System.Windows.Forms.DataGridViewTextBoxColumn colSize;

		private System.Windows.Forms.DataGridViewTextBoxColumn colResolution;

		private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX;

		private DevComponents.DotNetBar.Controls.Slider threadCountSlider;

		private System.Windows.Forms.Label label7;

		private GalbeRo.UI.MetroForms.Controls.Export.ExportMap exportMap1;

		private DevComponents.DotNetBar.Controls.CheckBoxX toAZDBCheckBoxX;

		private DevComponents.DotNetBar.Controls.CheckBoxX toTilesCheckBoxX;

		private DevComponents.DotNetBar.Validator.Highlighter highlighter;

		private System.Windows.Forms.Label mapProviderNameLabel;

		private DevComponents.DotNetBar.Controls.SwitchButton isDownloadMarkersSwitchButton;

		private System.Windows.Forms.Label isDownloadMarkersLabel;

		private System.Windows.Forms.Label label8;

		private DevComponents.DotNetBar.SuperTooltip superTooltip;

		private System.Windows.Forms.Panel outputSettingPanel;

		private System.Windows.Forms.TextBox compressLevelTextBox;

		private System.Windows.Forms.Label compressLevelLabel;

		private System.Windows.Forms.CheckBox compressCheckBox;

		private System.Windows.Forms.PictureBox infoPictureBox;

		private System.Windows.Forms.LinkLabel linkLabel1;

		/// <summary>
		/// Copied into DownloadTask.Boundaries as is. The form itself never reads it.
		/// </summary>
		public List<PointLatLng> Bounaries { get; set; }

		/// <summary>
		/// Static, so subscribers hear every instance of the form. It is raised only after a task
		/// has been added and started, just before the form closes.
		/// </summary>
		public static event OpenDownloadTaskWindowDelegate OpenDownloadTaskWindowEvent;

		public NewDownloadTaskForm()
		{
			this.InitializeComponent();
		}

		private void NewDownloadTaskForm_Load(object sender, EventArgs e)
		{
			// Unregistered and trial licences get the red purchase link. For every other license
			// type it stays hidden, as the designer set it.
			if (SN.FastGetRegisterType() == LicenseType.Unregistered || SN.FastGetRegisterType() == LicenseType.Trial)
			{
				this.linkLabel1.Visible = true;
			}
			this.mapProviderNameLabel.Text = "[" + this.MapControl.MapProvider.CnName + "]";
			// For a provider the edition may not download, the form stays open with OK and the
			// grid disabled and returns before any other setup.
			if (!(this.MapControl.MapProvider is GoogleChinaMapProvider) && !(this.MapControl.MapProvider is GoogleChinaHybridMapProvider) && !SN.Registered(Function.DO_DOWNLOAD_聚合地图, Function.DO_DOWNLOAD_广东省审图号地图_16级以上))
			{
				base.Width = this.dataGridViewXLevels.Width + 30;
				this.btnOK.Enabled = false;
				this.dataGridViewXLevels.Enabled = false;
				// Answering Yes starts an external browser process with a contact link. Either
				// answer leaves the disabled form on screen until the user cancels.
				if (PromptUtil.Prompt("推广版本不支持此地图下载，请在左上角地图切换中选择【推广版支持地图】进行下载。\r\n付费购买不受任何地图限制，是否咨询太乐地图客服？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					Process.Start("IExplore.exe", "tencent://message/?uin=123456789&Site=-&Menu=yes");
				}
				return;
			}
			// The marker count is built into the label text. With no markers, both the label and
			// the switch stay hidden.
			if (this.Markers != null && this.Markers.Count > 0)
			{
				this.isDownloadMarkersLabel.Text = "检测到地标" + this.Markers.Count + "个,是否下载";
				this.isDownloadMarkersLabel.Visible = true;
				this.isDownloadMarkersSwitchButton.Visible = true;
			}
			else
			{
				this.isDownloadMarkersLabel.Visible = false;
				this.isDownloadMarkersSwitchButton.Visible = false;
			}
			// Database output is the default. The export panel is hidden by narrowing the form
			// before the radio states are set.
			this.tbxTaskName.Focus();
			this.SetExportVisible(false);
			this.toAZDBCheckBoxX.Checked = true;
			this.toTilesCheckBoxX.Checked = false;
			// A width of grid + 30 cuts off the export panel at the right. SetExportVisible widens
			// the form to reveal it.
			base.Width = this.dataGridViewXLevels.Width + 30;
			// The export panel works on the same provider and is laid out for downloading. Its log
			// events surface as toasts through exportMap1_LogEvent.
			this.exportMap1.MapProvider = this.MapControl.MapProvider;
			this.exportMap1.Init(ExportDisplayStyle.ForDownload);
			this.exportMap1.LogEvent += new ExportLogDelegate(this.exportMap1_LogEvent);
			this.btnOK.Enabled = true;
			this.dataGridViewXLevels.Enabled = true;
			// The progress bar stays hidden until the first accepted OK, which also shrinks the
			// grid to make room for it.
			this.progressBarX.Visible = false;
			base.CenterToParent();
			// With no configured download path, the default is a Download folder under the startup
			// directory, with forward slashes to match GetDataBaseFileName.
			if (string.IsNullOrEmpty(ApplicationConfig.DownloadPath))
			{
				this.tbxStorageDir.Text = (Application.StartupPath + "/Download").Replace('\\', '/');
			}
			else
			{
				this.tbxStorageDir.Text = ApplicationConfig.DownloadPath;
			}
			// Clearing first means the row-reuse branch in FillLevels has nothing to keep on the
			// first fill.
			this.dataGridViewXLevels.Rows.Clear();
			this.ParamToUI();
			this.FillLevels();
		}

		private void exportMap1_LogEvent(string log, bool isPrompt = false, int promptType = 0, bool isProgressInfo = false)
		{
			// Only prompt messages are shown. Type 0 is info, 1 is a warning, and any other value
			// is an error. Non-prompt log lines are ignored.
			if (isPrompt)
			{
				if (promptType == 0)
				{
					PromptUtilX.PromptX(this, log, 5, eToastPosition.MiddleCenter);
					return;
				}
				if (promptType == 1)
				{
					PromptUtilX.WarnX(this, log, 5, eToastPosition.TopCenter);
					return;
				}
				PromptUtilX.ErrorX(this, log, 7, eToastPosition.BottomCenter);
			}
		}

		/// <summary>
		/// Param must be non-null. Values are written with the current culture's default double
		/// formatting, which ValidateParams parses back with the same culture.
		/// </summary>
		private void ParamToUI()
		{
			this.tbxMinX.Text = this.Param.MinX.ToString();
			this.tbxMinY.Text = this.Param.MinY.ToString();
			this.tbxMaxX.Text = this.Param.MaxX.ToString();
			this.tbxMaxY.Text = this.Param.MaxY.ToString();
		}

		/// <summary>
		/// Fields are parsed in the order MinX, MaxX, MinY, MaxY, and each is written into param as
		/// it succeeds. A failure stops at the first bad box, highlights it, and leaves the earlier
		/// fields already updated. Only parsing is checked here, not the order of min and max.
		/// </summary>
		private bool ValidateParams()
		{
			try
			{
				// double.Parse uses the current culture, so the decimal separator typed must match
				// the system setting.
				this.param.MinX = double.Parse(this.tbxMinX.Text);
			}
			catch (Exception)
			{
				PromptUtilX.WarnX(this, "参数必须是数字！", 5, eToastPosition.MiddleCenter);
				this.highlighter.SetHighlightColor(this.tbxMinX, eHighlightColor.Red);
				return false;
			}
			this.highlighter.SetHighlightColor(this.tbxMinX, eHighlightColor.None);
			try
			{
				this.param.MaxX = double.Parse(this.tbxMaxX.Text);
			}
			catch (Exception)
			{
				PromptUtilX.WarnX(this, "参数必须是数字！", 5, eToastPosition.MiddleCenter);
				this.highlighter.SetHighlightColor(this.tbxMaxX, eHighlightColor.Red);
				return false;
			}
			this.highlighter.SetHighlightColor(this.tbxMaxX, eHighlightColor.None);
			try
			{
				this.param.MinY = double.Parse(this.tbxMinY.Text);
			}
			catch (Exception)
			{
				PromptUtilX.WarnX(this, "参数必须是数字！", 5, eToastPosition.MiddleCenter);
				this.highlighter.SetHighlightColor(this.tbxMinY, eHighlightColor.Red);
				return false;
			}
			this.highlighter.SetHighlightColor(this.tbxMinY, eHighlightColor.None);
			try
			{
				this.param.MaxY = double.Parse(this.tbxMaxY.Text);
			}
			catch (Exception)
			{
				PromptUtilX.WarnX(this, "参数必须是数字！", 5, eToastPosition.MiddleCenter);
				this.highlighter.SetHighlightColor(this.tbxMaxY, eHighlightColor.Red);
				return false;
			}
			this.highlighter.SetHighlightColor(this.tbxMaxY, eHighlightColor.None);
			return true;
		}

		/// <summary>
		/// Only an OK result replaces the path. Cancelling the dialog keeps the previous text.
		/// </summary>
		private void btnSelectStorageDir_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.Description = "选择存储目录";
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				this.tbxStorageDir.Text = folderBrowserDialog.SelectedPath;
			}
		}

		/// <summary>
		/// Builds one row per zoom from the provider's MinZoom to its MaxZoom. Each row holds a
		/// selection flag, a level label, row and column counts, the tile count, an estimated size
		/// and a scale. It reads both Param and MapControl, so both must be set.
		/// </summary>
		private void FillLevels()
		{
			this.dataGridViewXLevels.Rows.Clear();
			// MinZoom is the index origin: grid row i stands for zoom MinZoom + i, and each row's
			// Tag records that zoom.
			int minZoom = this.MapControl.MapProvider.MinZoom;
			// A provider without a MaxZoom is listed up to level 19.
			int maxZoom = this.MapControl.MapProvider.MaxZoom ?? 19;
			// A fixed per-tile estimate. The size column is the tile count × 30 passed to
			// GetSizeString, so it grows linearly with the count whatever the provider.
			int estimatedTileSize = 30;
			for (int zoom = minZoom; zoom <= maxZoom; zoom++)
			{
				// The top-left tile comes from the north-west corner (MaxY, MinX) and the
				// bottom-right from the south-east corner (MinY, MaxX). Both ends are inclusive,
				// hence the +1. For example, tiles (800,400) to (803,402) give 3 rows × 4 columns
				// = 12 tiles, and 12 × 30 = 360 is passed to GetSizeString.
				GPoint topLeftTile = this.MapControl.MapProvider.Projection.FromLatLngToTileXY(this.Param.MaxY, this.Param.MinX, zoom);
				GPoint bottomRightTile = this.MapControl.MapProvider.Projection.FromLatLngToTileXY(this.Param.MinY, this.Param.MaxX, zoom);
				long rowCount = bottomRightTile.Y - topLeftTile.Y + 1L;
				long columnCount = bottomRightTile.X - topLeftTile.X + 1L;
				// The counts are long because high zooms overflow int. For example, 100000 rows ×
				// 100000 columns is 10^10 tiles.
				long tileCount = rowCount * columnCount;
				// This order must match the designer's columns: flag, level, rows, columns, count,
				// size, scale. GetLevels, CanRowSelect and CellClick read Cells[0] and Cells[4] by
				// position.
				object[] values = new object[]
				{
					false,
					string.Format("第{0}级", zoom),
					rowCount.ToString(),
					columnCount.ToString(),
					tileCount.ToString(),
					FileUtil.GetSizeString((double)(tileCount * (long)estimatedTileSize)),
					"1/" + this.MapControl.MapProvider.Projection.GetLevelScale(zoom)
				};
				// Existing rows are reused by index (zoom - MinZoom) and keep their check state,
				// so a changed bounding box refreshes counts without losing the user's selection.
				if (this.dataGridViewXLevels.Rows.Count - 1 > zoom - minZoom)
				{
					values[0] = this.dataGridViewXLevels.Rows[zoom - minZoom].Cells[0].Value;
					this.dataGridViewXLevels.Rows[zoom - minZoom].SetValues(values);
					this.dataGridViewXLevels.Rows[zoom - minZoom].Tag = zoom;
				}
				else
				{
					this.dataGridViewXLevels.Rows.Add(values);
					this.dataGridViewXLevels.Rows[zoom - minZoom].Tag = zoom;
				}
			}
			// Drops leftover rows when the provider's zoom range is narrower than the one the grid
			// was last filled for.
			while (this.dataGridViewXLevels.Rows.Count - 1 > maxZoom - minZoom + 1)
			{
				this.dataGridViewXLevels.Rows.RemoveAt(this.dataGridViewXLevels.Rows.Count - 1);
			}
			this.dataGridViewXLevels.Refresh();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.Close();
			base.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Checks run in this order: coordinates, task name, storage folder, at least one level, no
		/// existing .azdb file, and compress level. The first failure shows a toast, highlights
		/// that control and leaves the form open. An exception is logged through LogUtil and shown
		/// as an error toast.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.ValidateParams())
				{
					if (string.IsNullOrEmpty(this.tbxTaskName.Text.Trim()))
					{
						PromptUtilX.WarnX(this, "请输入任务名！", 5, eToastPosition.MiddleCenter);
						this.highlighter.SetHighlightColor(this.tbxTaskName, eHighlightColor.Red);
					}
					else
					{
						this.highlighter.SetHighlightColor(this.tbxTaskName, eHighlightColor.None);
						if (string.IsNullOrEmpty(this.tbxStorageDir.Text.Trim()))
						{
							PromptUtilX.WarnX(this, "请选择文件存储目录！", 5, eToastPosition.MiddleCenter);
							this.highlighter.SetHighlightColor(this.tbxStorageDir, eHighlightColor.Red);
						}
						else
						{
							this.highlighter.SetHighlightColor(this.tbxStorageDir, eHighlightColor.None);
							List<int> levels = this.GetLevels();
							if (levels != null && levels.Count > 0)
							{
								this.highlighter.SetHighlightColor(this.dataGridViewXLevels, eHighlightColor.None);
								// Builds dir + name + ".azdb". "D:\maps" with task "city" gives
								// "D:/maps/city.azdb". An existing file of that name blocks the
								// task.
								string dataBaseFileName = this.GetDataBaseFileName(this.tbxTaskName.Text.Trim());
								if (new FileInfo(dataBaseFileName).Exists)
								{
									PromptUtilX.WarnX(this, "该目录存在同名文件,请重新指定目录或任务名！", 5, eToastPosition.MiddleCenter);
									this.highlighter.SetHighlightColor(this.tbxTaskName, eHighlightColor.Red);
								}
								else
								{
									this.highlighter.SetHighlightColor(this.tbxTaskName, eHighlightColor.None);
									bool isCompress = false;
									// Any integer that parses is accepted, including zero or
									// negative values. No range is enforced here.
									int compressLevel = 75;
									// Compression applies only to the database output. An empty
									// level box keeps the default 75. A non-numeric entry stops
									// the submission.
									if (this.toAZDBCheckBoxX.Checked && this.compressCheckBox.Enabled && this.compressCheckBox.Checked)
									{
										isCompress = true;
										if (!string.IsNullOrEmpty(this.compressLevelTextBox.Text) && !int.TryParse(this.compressLevelTextBox.Text, out compressLevel))
										{
											PromptUtilX.WarnX(this, "压缩级别配置错误，请输入正整数。", 5, eToastPosition.MiddleCenter);
											this.highlighter.SetHighlightColor(this.compressLevelTextBox, eHighlightColor.Red);
											return;
										}
										this.highlighter.SetHighlightColor(this.compressLevelTextBox, eHighlightColor.None);
									}
									// exportParam stays null for database-only output. For tile
									// output the export panel's settings are used, with DstPath
									// and Levels overwritten by this form's folder and ticked
									// zooms.
									ExportParam exportParam = null;
									if (this.toTilesCheckBoxX.Checked)
									{
										exportParam = this.exportMap1.BuildExportParam();
										exportParam.DstPath = this.tbxStorageDir.Text.Trim();
										exportParam.Levels = levels;
									}
									// RectLatLng is given the north-west corner (MaxY, MinX) plus
									// width and height in degrees. When the marker switch is off
									// an empty list is passed, so the task never receives null
									// markers.
									DownloadTask downloadTask = new DownloadTask(this.MapControl.MapProvider, this.tbxTaskName.Text.Trim(), new RectLatLng(this.param.MaxY, this.param.MinX, this.param.MaxX - this.param.MinX, this.param.MaxY - this.param.MinY), levels, dataBaseFileName, this.isDownloadMarkersSwitchButton.Value ? this.Markers : new List<Marker>(), exportParam)
									{
										ThreadCount = this.threadCountSlider.Value,
										Boundaries = this.Bounaries,
										IsCompress = isCompress,
										CompressLevel = compressLevel,
										SheetLineTiles = this.SheetLineTiles
									};
									// The Caculator setter subscribes the progress handler, and
									// the completion handler is added here. StartCaculate runs
									// only after both are wired, so early events reach the form.
									this.Caculator = new GridTilesCalculator();
									this.Caculator.CaculateTilesCompleteEvent += new CalculateGridTilesrProgressComplete(this.onCaculateTilesCompleteHandler);
									this.Caculator.StartCaculate(downloadTask);
									// The grid shrinks only on the first reveal of the progress
									// bar. Without the Visible check, each accepted click would
									// shrink it again.
									if (!this.progressBarX.Visible)
									{
										this.dataGridViewXLevels.Height -= this.progressBarX.Height + 10;
										this.progressBarX.Visible = true;
									}
									// The button stays disabled from here on. Completion closes
									// the form rather than re-enabling it.
									this.btnOK.Enabled = false;
								}
							}
							else
							{
								PromptUtilX.WarnX(this, "请选择要下载的级别！", 5, eToastPosition.MiddleCenter);
								this.highlighter.SetHighlightColor(this.dataGridViewXLevels, eHighlightColor.Red);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				string message = "新建下载任务出现异常！异常信息：" + ex.Message;
				LogUtil.Error(message, ex);
				PromptUtilX.ErrorX(this, "新建下载任务出现异常！", 7, eToastPosition.MiddleCenter);
			}
		}

		public GridTilesCalculator Caculator
		{
			get
			{
				return this.caculator;
			}
			set
			{
				// Every assignment subscribes the progress handler, so the value must not be null.
				// btnOK creates a fresh calculator on each accepted click.
				value.CaculateTilesProgressEvent += new CalculateGridTilesProgressHandler(this.onDisplayProgress);
				this.caculator = value;
			}
		}

		private void onDisplayProgress(DownloadTask task, int z, double progress)
		{
			// Progress arrives from the calculator's thread. BeginInvoke re-runs this method on
			// the UI thread without blocking the caller.
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new CalculateGridTilesProgressHandler(this.onDisplayProgress), new object[]
				{
					task,
					z,
					progress
				});
				return;
			}
			// progress is a 0..1 fraction of the current level. 0.4567 shows 45 on the bar and
			// "45.67%" in the text. Argument {1} is the zoom, {0} the percentage.
			this.progressBarX.Value = (int)(progress * 100.0);
			this.progressBarX.Text = string.Format("正在计算第{1}级切片，当前级别进度{0:.###}%", progress * 100.0, z);
		}

		private void onCaculateTilesCompleteHandler(DownloadTask task)
		{
			// Completion is also marshalled to the UI thread, because it touches the task list and
			// closes the form.
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new CalculateGridTilesrProgressComplete(this.onCaculateTilesCompleteHandler), new object[]
				{
					task
				});
				return;
			}
			task.DisplayStatus = DownloadDisplayStatus.SELECTED;
			// The task is registered before it is started, and the window event fires before
			// Close, so the task list can show it at once.
			DownloadTaskFactory.Add(task, true);
			DownloadTaskFactory.StartDownload(task);
			if (NewDownloadTaskForm.OpenDownloadTaskWindowEvent != null)
			{
				NewDownloadTaskForm.OpenDownloadTaskWindowEvent();
			}
			base.Close();
		}

		/// <summary>
		/// taskName is appended as given. btnOK passes it already trimmed.
		/// </summary>
		private string GetDataBaseFileName(string taskName)
		{
			string dir = this.tbxStorageDir.Text.Trim();
			// Backslashes are normalised and a trailing slash is ensured, so joining never doubles
			// or omits the separator.
			dir = dir.Replace("\\", "/");
			if (!dir.EndsWith("/"))
			{
				dir += "/";
			}
			return dir + taskName + ".azdb";
		}

		/// <summary>
		/// Rows are read in grid order, which FillLevels builds from the lowest zoom upward. An
		/// empty grid or no ticked rows gives an empty list, and btnOK then asks the user to pick
		/// levels.
		/// </summary>
		private List<int> GetLevels()
		{
			List<int> list = new List<int>();
			foreach (DataGridViewRow dataGridViewRow in this.dataGridViewXLevels.Rows)
			{
				// The cast relies on FillLevels seeding column 0 with a bool on every row. Tag
				// carries the zoom level, so the result holds zooms, not row indexes.
				bool isSelected = (bool)dataGridViewRow.Cells[0].Value;
				if (dataGridViewRow.Tag != null && isSelected)
				{
					// Tag holds the boxed int zoom set in FillLevels. Converting to a string and
					// parsing returns that same number.
					list.Add(int.Parse(dataGridViewRow.Tag.ToString()));
				}
			}
			return list;
		}

		/// <summary>
		/// Select-all and invert both go through this check, so they never tick a row that a click
		/// would refuse. Cells[4] is the tile-count column.
		/// </summary>
		private bool CanRowSelect(DataGridViewRow row)
		{
			// Both halves must hold: the provider gate also used in Load, and either the
			// ALLOW_ACTION registration or a row at index 15 or below with at most 20000 tiles.
			// For example, without that registration, a row at index 10 showing "18000" passes,
			// while one showing "25000" fails.
			return (this.MapControl.MapProvider is GoogleChinaMapProvider || this.MapControl.MapProvider is GoogleChinaHybridMapProvider || SN.Registered(Function.DO_DOWNLOAD_聚合地图, Function.DO_DOWNLOAD_广东省审图号地图_16级以上)) && (SN.Registered(Function.ALLOW_ACTION, Function.DO_DOWNLOAD_广东省审图号地图_16级以上) || (row.Index <= 15 && Convert.ToInt32(row.Cells[4].Value) <= 20000));
		}

		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow dataGridViewRow in this.dataGridViewXLevels.Rows)
			{
				// Rows that fail the check are set to false, so select-all can also clear a row
				// that was ticked before.
				dataGridViewRow.Cells[0].Value = CanRowSelect(dataGridViewRow);
			}
		}

		private void btnInvertSelection_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow dataGridViewRow in this.dataGridViewXLevels.Rows)
			{
				// A row that fails CanRowSelect always ends unticked. A row that passes has its
				// flag flipped.
				dataGridViewRow.Cells[0].Value = (CanRowSelect(dataGridViewRow) && !(bool)dataGridViewRow.Cells[0].Value);
			}
		}

		private void btnClearSelection_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow dataGridViewRow in this.dataGridViewXLevels.Rows)
			{
				dataGridViewRow.Cells[0].Value = false;
			}
		}

		private void btnReSelectRectangle_Click(object sender, EventArgs e)
		{
			base.Visible = false;
			this.MapControl.DrawRectangle(new DrawRectangleHandler(this.DrawRectangleCallBack));
		}

		private void DrawRectangleCallBack(RectLatLng rect)
		{
			base.Visible = true;
			this.Param = new NewDownloadTaskParam
			{
				MinX = rect.Left,
				MaxX = rect.Right,
				MinY = rect.Bottom,
				MaxY = rect.Top
			};
			this.ParamToUI();
			this.FillLevels();
		}

		/// <summary>
		/// The grid is EditProgrammatically, so the checkbox cell cannot be edited directly. Any
		/// click on a row toggles it here instead.
		/// </summary>
		private void dataGridViewXLevels_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// A negative index means the column header was clicked, and that click is ignored.
			int rowIndex = e.RowIndex;
			if (rowIndex >= 0)
			{
				DataGridViewRow dataGridViewRow = this.dataGridViewXLevels.Rows[rowIndex];
				// Cells[4] holds the tile count as a string written by FillLevels. Without the
				// ALLOW_ACTION registration, rows past index 15 or with more than 20000 tiles are
				// forced off.
				if (!SN.Registered(Function.ALLOW_ACTION, Function.DO_DOWNLOAD_广东省审图号地图_16级以上) && (dataGridViewRow.Index > 15 || Convert.ToInt32(dataGridViewRow.Cells[4].Value) > 20000))
				{
					dataGridViewRow.Cells[0].Value = false;
					PromptUtilX.PromptX(this, "试用版不支持15级以上或20000以上切片下载", 3, eToastPosition.MiddleCenter);
					return;
				}
				dataGridViewRow.Cells[0].Value = !(bool)dataGridViewRow.Cells[0].Value;
			}
		}

		private void threadCountSlider_ValueChanged(object sender, EventArgs e)
		{
			// Mirrors the value as the slider's caption. The designer starts both at 10, within
			// the range 1 to 50.
			this.threadCountSlider.Text = this.threadCountSlider.Value.ToString();
		}

		private void toAZDBCheckBoxX_CheckedChanged(object sender, EventArgs e)
		{
			// Only the checked transition acts. It narrows the form to hide the export panel and
			// re-enables the compression controls that the tile radio locked.
			if (this.toAZDBCheckBoxX.Checked)
			{
				this.SetExportVisible(false);
				this.compressCheckBox.Enabled = true;
				this.compressLevelTextBox.Enabled = true;
			}
		}

		private void toTilesCheckBoxX_CheckedChanged(object sender, EventArgs e)
		{
			// Promotion and Personal editions are switched back to database output. Setting
			// Checked here raises the CheckedChanged handlers again.
			if (SN.FastGetRegisterType() != LicenseType.Promotion && SN.FastGetRegisterType() != LicenseType.Personal)
			{
				if (this.toTilesCheckBoxX.Checked)
				{
					PromptUtilX.PromptX(this, "如果要拼接大图，请选择【保存至库文件】", 5, eToastPosition.MiddleCenter);
					this.SetExportVisible(true);
					// Direct tile export does not use compression, so the controls are cleared and
					// locked. The database radio re-enables them.
					this.compressCheckBox.Checked = false;
					this.compressCheckBox.Enabled = false;
					this.compressLevelTextBox.Enabled = false;
				}
				return;
			}
			this.toAZDBCheckBoxX.Checked = true;
			this.toTilesCheckBoxX.Checked = false;
			PromptUtilX.WarnX(this, "只有专业版、企业版提供此功能，购买注册请联系太乐地图客服。", 5, eToastPosition.MiddleCenter);
		}

		/// <summary>
		/// With the designer sizes (grid 427 wide, export panel 550), the form is 427 + 30 = 457
		/// wide with the panel hidden and 427 + 550 − 180 = 797 with it shown.
		/// </summary>
		private void SetExportVisible(bool visible)
		{
			if (visible)
			{
				base.Width = this.dataGridViewXLevels.Width + this.exportMap1.Width - 180;
				return;
			}
			base.Width = this.dataGridViewXLevels.Width + 30;
		}

		/// <summary>
		/// Opens the purchase page in an external browser process. Any exception from starting the
		/// process is ignored, so the click never raises an error.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start("IExplore.exe", "http://www.map-vendor.example/buy.html");
			}
			catch
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates, positions and wires every control, including the Load, CellClick, button,
		/// radio, slider and link handlers used above. The grid is EditProgrammatically with no
		/// add-row, so rows come only from FillLevels. Its columns are added in the order that the
		/// Cells[0] and Cells[4] lookups rely on. The two CheckBoxX controls are styled as radio
		/// buttons inside the output panel, and the compress level box starts at 75.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle columnHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle rowHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewDownloadTaskForm));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbxMinX = new System.Windows.Forms.TextBox();
			this.tbxMinY = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tbxMaxX = new System.Windows.Forms.TextBox();
			this.tbxMaxY = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.tbxStorageDir = new System.Windows.Forms.TextBox();
			this.btnSelectStorageDir = new DevComponents.DotNetBar.ButtonX();
			this.dataGridViewXLevels = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTileNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colResolution = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnSelectAll = new DevComponents.DotNetBar.ButtonX();
			this.btnInvertSelection = new DevComponents.DotNetBar.ButtonX();
			this.btnClearSelection = new DevComponents.DotNetBar.ButtonX();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.label6 = new System.Windows.Forms.Label();
			this.tbxTaskName = new System.Windows.Forms.TextBox();
			this.progressBarX = new DevComponents.DotNetBar.Controls.ProgressBarX();
			this.threadCountSlider = new DevComponents.DotNetBar.Controls.Slider();
			this.label7 = new System.Windows.Forms.Label();
			this.toAZDBCheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.toTilesCheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
			this.compressLevelTextBox = new System.Windows.Forms.TextBox();
			this.mapProviderNameLabel = new System.Windows.Forms.Label();
			this.isDownloadMarkersLabel = new System.Windows.Forms.Label();
			this.isDownloadMarkersSwitchButton = new DevComponents.DotNetBar.Controls.SwitchButton();
			this.label8 = new System.Windows.Forms.Label();
			this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
			this.compressCheckBox = new System.Windows.Forms.CheckBox();
			this.outputSettingPanel = new System.Windows.Forms.Panel();
			this.compressLevelLabel = new System.Windows.Forms.Label();
			this.infoPictureBox = new System.Windows.Forms.PictureBox();
			this.exportMap1 = new GalbeRo.UI.MetroForms.Controls.Export.ExportMap();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)this.dataGridViewXLevels).BeginInit();
			this.outputSettingPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.infoPictureBox).BeginInit();
			base.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(11, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "左下角经度：";
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.White;
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(11, 58);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "左下角纬度：";
			this.tbxMinX.BackColor = System.Drawing.Color.White;
			this.tbxMinX.ForeColor = System.Drawing.Color.Black;
			this.tbxMinX.Location = new System.Drawing.Point(86, 27);
			this.tbxMinX.Name = "tbxMinX";
			this.tbxMinX.Size = new System.Drawing.Size(133, 21);
			this.tbxMinX.TabIndex = 1;
			this.tbxMinY.BackColor = System.Drawing.Color.White;
			this.tbxMinY.ForeColor = System.Drawing.Color.Black;
			this.tbxMinY.Location = new System.Drawing.Point(86, 54);
			this.tbxMinY.Name = "tbxMinY";
			this.tbxMinY.Size = new System.Drawing.Size(133, 21);
			this.tbxMinY.TabIndex = 3;
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(223, 31);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(77, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "右上角经度：";
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.White;
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(223, 58);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(77, 12);
			this.label4.TabIndex = 0;
			this.label4.Text = "右上角纬度：";
			this.tbxMaxX.BackColor = System.Drawing.Color.White;
			this.tbxMaxX.ForeColor = System.Drawing.Color.Black;
			this.tbxMaxX.Location = new System.Drawing.Point(304, 27);
			this.tbxMaxX.Name = "tbxMaxX";
			this.tbxMaxX.Size = new System.Drawing.Size(133, 21);
			this.tbxMaxX.TabIndex = 2;
			this.tbxMaxY.BackColor = System.Drawing.Color.White;
			this.tbxMaxY.ForeColor = System.Drawing.Color.Black;
			this.tbxMaxY.Location = new System.Drawing.Point(304, 54);
			this.tbxMaxY.Name = "tbxMaxY";
			this.tbxMaxY.Size = new System.Drawing.Size(133, 21);
			this.tbxMaxY.TabIndex = 4;
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.White;
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(3, 42);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 12);
			this.label5.TabIndex = 0;
			this.label5.Text = "存储目录：";
			this.tbxStorageDir.BackColor = System.Drawing.Color.White;
			this.tbxStorageDir.ForeColor = System.Drawing.Color.Black;
			this.tbxStorageDir.Location = new System.Drawing.Point(71, 37);
			this.tbxStorageDir.Name = "tbxStorageDir";
			this.tbxStorageDir.Size = new System.Drawing.Size(273, 21);
			this.tbxStorageDir.TabIndex = 5;
			this.btnSelectStorageDir.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnSelectStorageDir.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnSelectStorageDir.Location = new System.Drawing.Point(350, 37);
			this.btnSelectStorageDir.Name = "btnSelectStorageDir";
			this.btnSelectStorageDir.Size = new System.Drawing.Size(67, 21);
			this.btnSelectStorageDir.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnSelectStorageDir.Symbol = "\uF07B";
			this.btnSelectStorageDir.SymbolSize = 13f;
			this.btnSelectStorageDir.TabIndex = 6;
			this.btnSelectStorageDir.Text = "浏览";
			this.btnSelectStorageDir.Click += new System.EventHandler(this.btnSelectStorageDir_Click);
			this.dataGridViewXLevels.AllowUserToAddRows = false;
			this.dataGridViewXLevels.BackgroundColor = System.Drawing.Color.White;
			this.dataGridViewXLevels.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
			columnHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			columnHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
			columnHeadersCellStyle.Font = new System.Drawing.Font("宋体", 9f);
			columnHeadersCellStyle.ForeColor = System.Drawing.Color.Black;
			columnHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			columnHeadersCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			columnHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewXLevels.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
			this.dataGridViewXLevels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewXLevels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
			{
				this.colSelected,
				this.colLevel,
				this.colRow,
				this.colColumn,
				this.colTileNum,
				this.colSize,
				this.colResolution
			});
			defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			defaultCellStyle.BackColor = System.Drawing.Color.White;
			defaultCellStyle.Font = new System.Drawing.Font("宋体", 9f);
			defaultCellStyle.ForeColor = System.Drawing.Color.Black;
			defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			defaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewXLevels.DefaultCellStyle = defaultCellStyle;
			this.dataGridViewXLevels.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dataGridViewXLevels.EnableHeadersVisualStyles = false;
			this.dataGridViewXLevels.GridColor = System.Drawing.Color.FromArgb(170, 170, 170);
			this.dataGridViewXLevels.Location = new System.Drawing.Point(14, 240);
			this.dataGridViewXLevels.Name = "dataGridViewXLevels";
			rowHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			rowHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
			rowHeadersCellStyle.Font = new System.Drawing.Font("宋体", 9f);
			rowHeadersCellStyle.ForeColor = System.Drawing.Color.Black;
			rowHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			rowHeadersCellStyle.SelectionForeColor = System.Drawing.Color.Black;
			rowHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewXLevels.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
			this.dataGridViewXLevels.RowHeadersWidth = 4;
			this.dataGridViewXLevels.RowTemplate.Height = 23;
			this.dataGridViewXLevels.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewXLevels.Size = new System.Drawing.Size(427, 257);
			this.dataGridViewXLevels.TabIndex = 14;
			this.dataGridViewXLevels.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewXLevels_CellClick);
			this.colSelected.FillWeight = 20f;
			this.colSelected.HeaderText = "";
			this.colSelected.Name = "colSelected";
			this.colSelected.Width = 20;
			this.colLevel.HeaderText = "级别";
			this.colLevel.Name = "colLevel";
			this.colLevel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colLevel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colLevel.Width = 50;
			this.colRow.HeaderText = "行";
			this.colRow.Name = "colRow";
			this.colRow.Width = 30;
			this.colColumn.HeaderText = "列";
			this.colColumn.Name = "colColumn";
			this.colColumn.Width = 30;
			this.colTileNum.HeaderText = "切片总数";
			this.colTileNum.Name = "colTileNum";
			this.colTileNum.Width = 80;
			this.colSize.HeaderText = "估计大小";
			this.colSize.Name = "colSize";
			this.colSize.Width = 80;
			this.colResolution.HeaderText = "比例尺";
			this.colResolution.Name = "colResolution";
			this.colResolution.Width = 130;
			this.btnSelectAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnSelectAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnSelectAll.Location = new System.Drawing.Point(22, 211);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(45, 23);
			this.btnSelectAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnSelectAll.TabIndex = 11;
			this.btnSelectAll.Text = "全选";
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			this.btnInvertSelection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnInvertSelection.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnInvertSelection.Location = new System.Drawing.Point(73, 211);
			this.btnInvertSelection.Name = "btnInvertSelection";
			this.btnInvertSelection.Size = new System.Drawing.Size(45, 23);
			this.btnInvertSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnInvertSelection.TabIndex = 12;
			this.btnInvertSelection.Text = "反选";
			this.btnInvertSelection.Click += new System.EventHandler(this.btnInvertSelection_Click);
			this.btnClearSelection.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnClearSelection.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnClearSelection.Location = new System.Drawing.Point(124, 211);
			this.btnClearSelection.Name = "btnClearSelection";
			this.btnClearSelection.Size = new System.Drawing.Size(45, 23);
			this.btnClearSelection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnClearSelection.TabIndex = 13;
			this.btnClearSelection.Text = "清除";
			this.btnClearSelection.Click += new System.EventHandler(this.btnClearSelection_Click);
			this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnOK.Location = new System.Drawing.Point(86, 507);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(97, 23);
			this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnOK.Symbol = "\uF00C";
			this.btnOK.SymbolSize = 13f;
			this.btnOK.TabIndex = 15;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnCancel.Location = new System.Drawing.Point(267, 507);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(97, 23);
			this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnCancel.Symbol = "\uF00D";
			this.btnCancel.SymbolSize = 13f;
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.label6.AutoSize = true;
			this.label6.BackColor = System.Drawing.Color.White;
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(3, 11);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 12);
			this.label6.TabIndex = 0;
			this.label6.Text = "任务名称：";
			this.tbxTaskName.BackColor = System.Drawing.Color.White;
			this.tbxTaskName.ForeColor = System.Drawing.Color.Black;
			this.tbxTaskName.Location = new System.Drawing.Point(71, 8);
			this.tbxTaskName.Name = "tbxTaskName";
			this.tbxTaskName.Size = new System.Drawing.Size(128, 21);
			this.tbxTaskName.TabIndex = 7;
			this.progressBarX.BackColor = System.Drawing.Color.Transparent;
			this.progressBarX.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.progressBarX.BackgroundStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.progressBarX.BackgroundStyle.BackColor2 = System.Drawing.Color.GhostWhite;
			this.progressBarX.BackgroundStyle.BackColorGradientAngle = 90;
			this.progressBarX.BackgroundStyle.BackColorGradientType = DevComponents.DotNetBar.eGradientType.Radial;
			this.progressBarX.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.progressBarX.BackgroundStyle.BorderBottomColor = System.Drawing.Color.GhostWhite;
			this.progressBarX.BackgroundStyle.BorderBottomWidth = 1;
			this.progressBarX.BackgroundStyle.BorderColor = System.Drawing.Color.GhostWhite;
			this.progressBarX.BackgroundStyle.BorderColor2 = System.Drawing.Color.GhostWhite;
			this.progressBarX.BackgroundStyle.BorderColorLight = System.Drawing.Color.GhostWhite;
			this.progressBarX.BackgroundStyle.BorderColorLight2 = System.Drawing.Color.GhostWhite;
			this.progressBarX.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.progressBarX.BackgroundStyle.BorderLeftColor = System.Drawing.Color.GhostWhite;
			this.progressBarX.BackgroundStyle.BorderLeftWidth = 1;
			this.progressBarX.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.progressBarX.BackgroundStyle.BorderRightColor = System.Drawing.Color.GhostWhite;
			this.progressBarX.BackgroundStyle.BorderRightWidth = 1;
			this.progressBarX.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.progressBarX.BackgroundStyle.BorderTopColor = System.Drawing.Color.GhostWhite;
			this.progressBarX.BackgroundStyle.BorderTopWidth = 1;
			this.progressBarX.BackgroundStyle.Class = "CrumbBarBackgroundKey";
			this.progressBarX.BackgroundStyle.CornerDiameter = 10;
			this.progressBarX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.progressBarX.BackgroundStyle.CornerTypeBottomLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.progressBarX.BackgroundStyle.CornerTypeBottomRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.progressBarX.BackgroundStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.progressBarX.BackgroundStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.progressBarX.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.progressBarX.BackgroundStyle.TextColor = System.Drawing.Color.Black;
			this.progressBarX.ChunkColor = System.Drawing.Color.Orange;
			this.progressBarX.ChunkColor2 = System.Drawing.Color.OrangeRed;
			this.progressBarX.ChunkGradientAngle = 9;
			this.progressBarX.Cursor = System.Windows.Forms.Cursors.Default;
			this.progressBarX.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			this.progressBarX.ForeColor = System.Drawing.Color.Black;
			this.progressBarX.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.progressBarX.Location = new System.Drawing.Point(14, 471);
			this.progressBarX.Name = "progressBarX";
			this.progressBarX.Size = new System.Drawing.Size(427, 26);
			this.progressBarX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.progressBarX.TabIndex = 34;
			this.progressBarX.Text = "计算中，请稍后...";
			this.progressBarX.TextVisible = true;
			this.progressBarX.Value = 80;
			this.progressBarX.Visible = false;
			this.threadCountSlider.BackColor = System.Drawing.Color.White;
			this.threadCountSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.threadCountSlider.ForeColor = System.Drawing.Color.Black;
			this.threadCountSlider.Location = new System.Drawing.Point(284, 7);
			this.threadCountSlider.Maximum = 50;
			this.threadCountSlider.Minimum = 1;
			this.threadCountSlider.Name = "threadCountSlider";
			this.threadCountSlider.Size = new System.Drawing.Size(133, 23);
			this.threadCountSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.threadCountSlider.TabIndex = 8;
			this.threadCountSlider.Text = "10";
			this.threadCountSlider.Value = 10;
			this.threadCountSlider.ValueChanged += new System.EventHandler(this.threadCountSlider_ValueChanged);
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.White;
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(209, 11);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(77, 12);
			this.label7.TabIndex = 0;
			this.label7.Text = "下载线程数：";
			this.toAZDBCheckBoxX.BackColor = System.Drawing.Color.White;
			this.toAZDBCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.toAZDBCheckBoxX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.toAZDBCheckBoxX.Checked = true;
			this.toAZDBCheckBoxX.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toAZDBCheckBoxX.CheckValue = "Y";
			this.toAZDBCheckBoxX.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.toAZDBCheckBoxX.ForeColor = System.Drawing.Color.Black;
			this.toAZDBCheckBoxX.Location = new System.Drawing.Point(185, 60);
			this.toAZDBCheckBoxX.Name = "toAZDBCheckBoxX";
			this.toAZDBCheckBoxX.Size = new System.Drawing.Size(231, 29);
			this.toAZDBCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
			this.toAZDBCheckBoxX.TabIndex = 9;
			this.toAZDBCheckBoxX.Text = "保存至库文件(推荐,可生成所有格式)";
			this.toAZDBCheckBoxX.CheckedChanged += new System.EventHandler(this.toAZDBCheckBoxX_CheckedChanged);
			this.toTilesCheckBoxX.BackColor = System.Drawing.Color.White;
			this.toTilesCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.toTilesCheckBoxX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.toTilesCheckBoxX.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.toTilesCheckBoxX.ForeColor = System.Drawing.Color.Black;
			this.toTilesCheckBoxX.Location = new System.Drawing.Point(185, 87);
			this.toTilesCheckBoxX.Name = "toTilesCheckBoxX";
			this.toTilesCheckBoxX.Size = new System.Drawing.Size(231, 29);
			this.toTilesCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
			this.toTilesCheckBoxX.TabIndex = 10;
			this.toTilesCheckBoxX.Text = "直接保存成瓦片格式，请配置  --->";
			this.toTilesCheckBoxX.CheckedChanged += new System.EventHandler(this.toTilesCheckBoxX_CheckedChanged);
			this.highlighter.ContainerControl = this;
			this.compressLevelTextBox.Location = new System.Drawing.Point(118, 78);
			this.compressLevelTextBox.Name = "compressLevelTextBox";
			this.compressLevelTextBox.Size = new System.Drawing.Size(38, 21);
			this.compressLevelTextBox.TabIndex = 52;
			this.compressLevelTextBox.Text = "75";
			this.mapProviderNameLabel.AutoSize = true;
			this.mapProviderNameLabel.BackColor = System.Drawing.Color.White;
			this.mapProviderNameLabel.ForeColor = System.Drawing.Color.Black;
			this.mapProviderNameLabel.Location = new System.Drawing.Point(12, 7);
			this.mapProviderNameLabel.Name = "mapProviderNameLabel";
			this.mapProviderNameLabel.Size = new System.Drawing.Size(65, 12);
			this.mapProviderNameLabel.TabIndex = 41;
			this.mapProviderNameLabel.Text = "地图类型：";
			this.isDownloadMarkersLabel.AutoSize = true;
			this.isDownloadMarkersLabel.BackColor = System.Drawing.Color.White;
			this.isDownloadMarkersLabel.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.isDownloadMarkersLabel.ForeColor = System.Drawing.Color.Black;
			this.isDownloadMarkersLabel.Location = new System.Drawing.Point(202, 7);
			this.isDownloadMarkersLabel.Name = "isDownloadMarkersLabel";
			this.isDownloadMarkersLabel.Size = new System.Drawing.Size(142, 12);
			this.isDownloadMarkersLabel.TabIndex = 42;
			this.isDownloadMarkersLabel.Text = "检测到地标个,是否下载";
			this.isDownloadMarkersLabel.Visible = false;
			this.isDownloadMarkersSwitchButton.BackColor = System.Drawing.Color.White;
			this.isDownloadMarkersSwitchButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.isDownloadMarkersSwitchButton.ForeColor = System.Drawing.Color.Black;
			this.isDownloadMarkersSwitchButton.Location = new System.Drawing.Point(375, 2);
			this.isDownloadMarkersSwitchButton.Name = "isDownloadMarkersSwitchButton";
			this.isDownloadMarkersSwitchButton.OffText = "否";
			this.isDownloadMarkersSwitchButton.OnText = "是";
			this.isDownloadMarkersSwitchButton.Size = new System.Drawing.Size(66, 22);
			this.isDownloadMarkersSwitchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
			this.isDownloadMarkersSwitchButton.SwitchBackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.isDownloadMarkersSwitchButton.SwitchBorderColor = System.Drawing.Color.Gray;
			this.isDownloadMarkersSwitchButton.TabIndex = 18;
			this.isDownloadMarkersSwitchButton.Value = true;
			this.isDownloadMarkersSwitchButton.ValueObject = "Y";
			this.isDownloadMarkersSwitchButton.Visible = false;
			this.label8.BackColor = System.Drawing.Color.White;
			this.label8.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.label8.ForeColor = System.Drawing.Color.Navy;
			this.label8.Location = new System.Drawing.Point(483, 9);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(293, 33);
			this.label8.TabIndex = 44;
			this.label8.Text = "注：如需将地图拼接为一张大图，或转换为其它格式如MBTiles等，请在左侧选择【保存至库文件】。";
			this.superTooltip.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Gray);
			this.superTooltip.ShowTooltipImmediately = true;
			this.compressCheckBox.AutoSize = true;
			this.compressCheckBox.Location = new System.Drawing.Point(9, 80);
			this.compressCheckBox.Name = "compressCheckBox";
			this.compressCheckBox.Size = new System.Drawing.Size(48, 16);
			this.superTooltip.SetSuperTooltip(this.compressCheckBox, new DevComponents.DotNetBar.SuperTooltipInfo("关于压缩", "", "【压缩】功能是在下载地图至库文件的过程中对地图进行压缩，压缩后可大幅减少任务的磁盘空间占用。您也可以下载完成后在导出的过程中对图片进行压缩。\r\n\r\n【使用】\r\n    如需压缩，请勾选【压缩】选项，并对【压缩级别】进行设置，数值范围：10-100，值越低，压缩率越高。\r\n    例如：按照默认压缩级别75进行压缩下载后，任务可减少一半左右磁盘空间占用。", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003, true, false, new System.Drawing.Size(280, 180)));
			this.compressCheckBox.TabIndex = 51;
			this.compressCheckBox.Text = "压缩";
			this.compressCheckBox.UseVisualStyleBackColor = true;
			this.outputSettingPanel.BackColor = System.Drawing.Color.Transparent;
			this.outputSettingPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.outputSettingPanel.Controls.Add(this.toTilesCheckBoxX);
			this.outputSettingPanel.Controls.Add(this.toAZDBCheckBoxX);
			this.outputSettingPanel.Controls.Add(this.compressLevelTextBox);
			this.outputSettingPanel.Controls.Add(this.tbxTaskName);
			this.outputSettingPanel.Controls.Add(this.tbxStorageDir);
			this.outputSettingPanel.Controls.Add(this.compressLevelLabel);
			this.outputSettingPanel.Controls.Add(this.compressCheckBox);
			this.outputSettingPanel.Controls.Add(this.threadCountSlider);
			this.outputSettingPanel.Controls.Add(this.label5);
			this.outputSettingPanel.Controls.Add(this.label6);
			this.outputSettingPanel.Controls.Add(this.label7);
			this.outputSettingPanel.Controls.Add(this.btnSelectStorageDir);
			this.outputSettingPanel.Location = new System.Drawing.Point(14, 84);
			this.outputSettingPanel.Name = "outputSettingPanel";
			this.outputSettingPanel.Size = new System.Drawing.Size(427, 121);
			this.outputSettingPanel.TabIndex = 49;
			this.compressLevelLabel.AutoSize = true;
			this.compressLevelLabel.Location = new System.Drawing.Point(58, 81);
			this.compressLevelLabel.Name = "compressLevelLabel";
			this.compressLevelLabel.Size = new System.Drawing.Size(53, 12);
			this.compressLevelLabel.TabIndex = 53;
			this.compressLevelLabel.Text = "压缩级别";
			this.infoPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.infoPictureBox.Image = global::GalbeRo.UI.MetroForms.Properties.Resources.pop;
			this.infoPictureBox.Location = new System.Drawing.Point(455, 11);
			this.infoPictureBox.Name = "infoPictureBox";
			this.infoPictureBox.Size = new System.Drawing.Size(24, 24);
			this.infoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.infoPictureBox.TabIndex = 50;
			this.infoPictureBox.TabStop = false;
			this.exportMap1.BackColor = System.Drawing.Color.Transparent;
			this.exportMap1.ForeColor = System.Drawing.Color.Black;
			this.exportMap1.Location = new System.Drawing.Point(445, 41);
			this.exportMap1.Name = "exportMap1";
			this.exportMap1.Size = new System.Drawing.Size(550, 529);
			this.exportMap1.TabIndex = 17;
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			this.linkLabel1.LinkColor = System.Drawing.Color.Red;
			this.linkLabel1.Location = new System.Drawing.Point(213, 217);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(213, 12);
			this.linkLabel1.TabIndex = 51;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "试用版下载有水印，购买注册请点我";
			this.linkLabel1.Visible = false;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.CaptionFont = new System.Drawing.Font("宋体", 10f);
			base.ClientSize = new System.Drawing.Size(755, 539);
			base.Controls.Add(this.linkLabel1);
			base.Controls.Add(this.infoPictureBox);
			base.Controls.Add(this.tbxMaxY);
			base.Controls.Add(this.tbxMaxX);
			base.Controls.Add(this.tbxMinY);
			base.Controls.Add(this.tbxMinX);
			base.Controls.Add(this.outputSettingPanel);
			base.Controls.Add(this.label8);
			base.Controls.Add(this.isDownloadMarkersSwitchButton);
			base.Controls.Add(this.isDownloadMarkersLabel);
			base.Controls.Add(this.mapProviderNameLabel);
			base.Controls.Add(this.exportMap1);
			base.Controls.Add(this.progressBarX);
			base.Controls.Add(this.dataGridViewXLevels);
			base.Controls.Add(this.btnClearSelection);
			base.Controls.Add(this.btnInvertSelection);
			base.Controls.Add(this.btnOK);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnSelectAll);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.label1);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("宋体", 9f);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.Name = "NewDownloadTaskForm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新建下载任务";
			base.Load += new System.EventHandler(this.NewDownloadTaskForm_Load);
			((System.ComponentModel.ISupportInitialize)this.dataGridViewXLevels).EndInit();
			this.outputSettingPanel.ResumeLayout(false);
			this.outputSettingPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.infoPictureBox).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
