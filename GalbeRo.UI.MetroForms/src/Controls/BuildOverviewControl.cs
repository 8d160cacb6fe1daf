/*
 * Builds image pyramid overviews for a user-picked list of .img files, logging each step in a text
 * box. okbutton_Click checks registration, the list and the level input, then asks for
 * confirmation. It starts one BackgroundWorker per file, each carrying an OverviewParam that
 * bundles the path, resampling name, levels and the shared GDALTool. Levels are either parsed from
 * the text box or derived from the image's pixel count. Workers take the control's lock in turn,
 * so builds run one at a time. Progress and Log both marshal back to the UI thread.
 */
using GalbeRo.Business.GridTool;
using GalbeRo.Business.Util;
using GalbeRo.UI.MetroForms.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
	public partial class BuildOverviewControl : UserControl
	{
		private DevComponents.DotNetBar.ButtonX addInPathButton;

		private DevComponents.DotNetBar.ButtonX okbutton;

		private ListBox inFileListBox;

		private DevComponents.DotNetBar.ButtonX delInPathButton;

		private DevComponents.DotNetBar.SuperTooltip superTooltip;

		private Label inFormatLabel;

		private TextBox logTextBox;

		private DevComponents.DotNetBar.LabelX labelX4;

		private DevComponents.DotNetBar.ButtonX openOutPathButton;

		private TextBox levelsTextBox;

		private Label label2;

		private Label progressLabel;

		private CheckBox levelEnableCheckBox;

		private DevComponents.DotNetBar.LabelX labelX1;

		/// <summary>
		/// The same instance goes into every OverviewParam, so all workers call into one tool
		/// object.
		/// </summary>
		private GDALTool overviewTool;

		/// <summary>
		/// Holds designer-created components so Dispose can release them.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private DevComponents.DotNetBar.PanelEx panelEx1;

		private void addInPathButton_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				// With CheckFileExists off, a typed name that does not exist is still accepted and
				// listed. Picking a file twice lists it twice, since nothing checks for
				// duplicates.
				openFileDialog.CheckFileExists = false;
				openFileDialog.CheckPathExists = true;
				openFileDialog.DefaultExt = "img";
				openFileDialog.Filter = "ERDAS IMAGINE Image(*.img)|*.img";
				openFileDialog.FilterIndex = 1;
				openFileDialog.Multiselect = true;
				openFileDialog.RestoreDirectory = true;
				openFileDialog.SupportMultiDottedExtensions = true;
				openFileDialog.Title = "请选择 img 文件";
				openFileDialog.ValidateNames = true;
				openFileDialog.AddExtension = true;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					string[] fileNames = openFileDialog.FileNames;
					for (int i = 0; i < fileNames.Length; i++)
					{
						string item = fileNames[i];
						this.inFileListBox.Items.Add(item);
					}
				}
			}
		}

		private void delInPathButton_Click(object sender, EventArgs e)
		{
			// Walk the selection backwards. Each removal shrinks SelectedItems, so going forwards
			// would skip items or run past the end.
			for (int selectedItemsCnt = this.inFileListBox.SelectedItems.Count - 1; selectedItemsCnt > -1; selectedItemsCnt--)
			{
				this.inFileListBox.Items.Remove(this.inFileListBox.SelectedItems[selectedItemsCnt]);
			}
		}

		/// <summary>
		/// Overviews are written next to the source image. This opens one Explorer window for each
		/// listed file's folder, so the same folder may open more than once.
		/// </summary>
		private void openOutPathButton_Click(object sender, EventArgs e)
		{
			foreach (object item2 in inFileListBox.Items)
			{
				if (item2 != null)
				{
					string srcFile = item2 as string;
					string text = Path.GetFullPath(srcFile);
					// GetFullPath returns a rooted path, so there is always a backslash to cut at.
					// Cutting there leaves the folder.
					text = text.Substring(0, text.LastIndexOf('\\'));
					// Returning here ends the whole loop, so no later files get a window either.
					if (string.IsNullOrEmpty(text))
					{
						return;
					}
					if (!Directory.Exists(text))
					{
						Directory.CreateDirectory(text);
					}
                    System.Diagnostics.Process.Start("explorer.exe", text);
				}
			}
		}

		private void levelEnableCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Hiding the box keeps its text, so the typed levels come back when the box is checked
			// again.
			this.label2.Visible = this.levelEnableCheckBox.Checked;
			this.levelsTextBox.Visible = this.levelEnableCheckBox.Checked;
		}

		private void okbutton_Click(object sender, EventArgs e)
		{
			try
			{
				// The checks run in a fixed order: registration, a non-empty list, a non-empty
				// level text, parsing, and finally confirmation. The first one that fails stops
				// the build.
				if (!InitLicense())
				{
					PromptUtilX.WarnX(this, "发布影像金字塔需要注册授权，请您注册授权后使用,详情请查看帮助中注册授权章节。", 5, DevComponents.DotNetBar.eToastPosition.MiddleCenter);
				}
				else if (inFileListBox.Items == null || inFileListBox.Items.Count <= 0)
				{
					PromptUtilX.WarnX(this, "请先添加需要构建概略的影像，再执行此操作", 5, DevComponents.DotNetBar.eToastPosition.MiddleCenter);
				}
				else
				{
					// Stays null while levels are computed; in that case the loop below fills it
					// for each file.
					int[] array = null;
					if (levelEnableCheckBox.Checked)
					{
						if (string.IsNullOrEmpty(levelsTextBox.Text))
						{
							PromptUtilX.WarnX(this, "请您输入构建概略的级数", 5, DevComponents.DotNetBar.eToastPosition.MiddleCenter);
							return;
						}
						// A non-numeric entry makes Convert.ToInt32 throw. The outer catch then
						// logs the error, and this happens before the user is asked to confirm.
						string[] array2 = levelsTextBox.Text.Split(new char[1]
						{
							','
						});
						array = new int[array2.Length];
						for (int i = 0; i < array2.Length; i++)
						{
							// "2,4,8" gives {2,4,8}, and spaces around a number are accepted. A
							// trailing comma leaves an empty piece, which throws.
							array[i] = Convert.ToInt32(array2[i]);
						}
					}
					if (PromptUtil.Warn("确认执行此操作吗？", "操作提示", MessageBoxButtons.YesNo) == DialogResult.No)
					{
						return;
					}
					// This resampling name is used for every file in the batch.
					string text = "AVERAGE";
					{
						// Each file gets its own BackgroundWorker, and the builds are started
						// together. When levels are computed, they are worked out per file. When
						// they are typed in, the same array is shared by every file.
						foreach (object item in inFileListBox.Items)
						{
							if (item != null)
							{
								string text2 = item as string;
								if (!levelEnableCheckBox.Checked)
								{
									array = GetLevelsFromImageSize(text2);
								}
								OverviewParam @object = new OverviewParam(text2, text, array, overviewTool);
								BackgroundWorker backgroundWorker = new BackgroundWorker();
								backgroundWorker.DoWork += worker_DoWork;
								backgroundWorker.RunWorkerCompleted += worker_RunWorkerCompleted;
								// Returns at once; each outcome arrives later in
								// worker_RunWorkerCompleted.
								backgroundWorker.RunWorkerAsync(@object);
							}
						}
						return;
					}
				}
			}
			catch (Exception ex)
			{
				// Only failures on the UI thread land here. Exceptions inside worker_DoWork reach
				// worker_RunWorkerCompleted through e.Error instead.
				Log("发布影像失败，详细异常为" + ex.Message);
			}
		}

		/// <summary>
		/// Returns null when the tool cannot read the pixel size of the file.
		/// </summary>
		private int[] GetLevelsFromImageSize(string srcFile)
		{
			List<int> list = new List<int>();
			string msg = string.Empty;
			int[] imagePixelSize = overviewTool.GetImagePixelSize(srcFile, ref msg);
			if (imagePixelSize == null)
			{
				return null;
			}
			// Multiplying width by height gives the pixel count. The loop halves half of that
			// count until it falls to 4096 or below, adding 4, 8, 16 and so on each time. Example:
			// 1000 x 1000 gives 1,000,000 pixels, so the count starts at 500,000. After seven
			// halvings it reaches 3,906, giving the levels 4, 8, 16, 32, 64, 128 and 256.
			long num = (long)imagePixelSize[0] * imagePixelSize[1];
			// The threshold that stops the halving: once the count is at or below this, no further
			// level is added.
			int num2 = 4096;
			long num3 = num / 2;
			int num4 = 0;
			// Because this is a do-while loop, the result always holds at least level 4, even for
			// small images.
			do
			{
				// The entry added on pass n is 2^(n+2), so the passes give 4, 8, 16 and so on.
				list.Add(Convert.ToInt32(Math.Pow(2.0, (double)(num4 + 2))));
				num4++;
				num3 /= 2;
			}
			while (num3 > num2);
			int[] array = new int[list.Count];
			for (int j = 0; j < list.Count; j++)
			{
				array[j] = list[j];
			}
			return array;
		}

		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Locking on the control lets only one worker build at a time. The other workers wait
			// here, so files are processed one after another rather than in parallel.
			lock (this)
			{
				OverviewParam overviewParam = e.Argument as OverviewParam;
				// Reads Levels.Length, so Levels must be set by the time the worker runs.
				Log("开始为(" + Path.GetFileName(overviewParam.SrcFile) + ")构建" + overviewParam.Levels.Length + "个概略");
				string msg = string.Empty;
				GDALTool.ProcessDelegate pfnProgress2 = Progress;
				// Progress is passed as GDAL's callback and msg receives the tool's message. IsSuc
				// records the tool's return value.
				overviewParam.IsSuc = overviewParam.OverviewTool.BuildOverviews(overviewParam.SrcFile, overviewParam.Resampling, overviewParam.Levels, pfnProgress2, ref msg);
				overviewParam.Msg = msg;
				// The same OverviewParam object goes back as the result, now carrying IsSuc and
				// Msg.
				e.Result = overviewParam;
			}
		}

		/// <summary>
		/// This runs on the UI thread, so the log can be written directly here.
		/// </summary>
		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// When DoWork threw, reading e.Result would throw as well. That is why this branch
			// returns before reading it.
			if (e.Error != null)
			{
				Log("构建概略失败!" + e.Error.Message);
				return;
			}
			OverviewParam overviewParam = e.Result as OverviewParam;
			// Only the success flag is logged; the stored Msg is not shown.
			if (overviewParam.IsSuc)
			{
				Log("为影像文件(" + Path.GetFileName(overviewParam.SrcFile) + ")构建概略成功!");
			}
			else
			{
				Log("为影像文件(" + Path.GetFileName(overviewParam.SrcFile) + ")构建概略失败!");
			}
		}

		/// <summary>
		/// Complete is treated as a fraction and scaled to a percentage for display. Returning 1
		/// tells GDAL to continue the build.
		/// </summary>
		private int Progress(double Complete, IntPtr Message, IntPtr Data)
		{
			if (this.InvokeRequired)
			{
				// GDAL reports from the worker thread; the label is set on the control's thread.
				this.BeginInvoke(new GDALTool.ProcessDelegate(Progress), Complete, Message, Data);
				// BeginInvoke queues the update without waiting, so the build carries on while the
				// label catches up.
				return 1;
			}
			if (Complete != 100.0)
			{
				// For example, Complete = 0.375 shows 37.50%.
				this.progressLabel.Text = "当前执行进度为：" + (Complete * 100.0).ToString("f2") + "%";
			}
			else
			{
				this.progressLabel.Text = "识别构建成功";
			}
			return 1;
		}

		private void Log(string msg)
		{
			if (this.InvokeRequired)
			{
				// worker_DoWork logs from its worker thread.
				this.BeginInvoke(new Action<string>(Log), msg);
				return;
			}
			// Each entry is prefixed with the current time and then scrolled into view.
			this.logTextBox.AppendText(string.Format("{0}-{1}", DateTime.Now, msg) + Environment.NewLine);
			this.logTextBox.ScrollToCaret();
		}

		private void clearLogButton_Click(object sender, EventArgs e)
		{
			// Clearing only resets the text. Workers that are still running keep logging and
			// updating progress.
			this.logTextBox.Text = string.Empty;
			this.progressLabel.Text = string.Empty;
		}

		private bool InitLicense()
		{
			// okbutton_Click refuses to build unless this returns true.
			return SN.Registered(Function.二次开发, Function.DOM及影像金字塔模块);
		}

		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose, not when finalizing.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the panel and wires the Click handlers of the three buttons and okbutton, plus
		/// the checkbox's CheckedChanged. The levels box starts with a sample list already filled
		/// in.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.levelEnableCheckBox = new System.Windows.Forms.CheckBox();
			this.progressLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.levelsTextBox = new System.Windows.Forms.TextBox();
			this.logTextBox = new System.Windows.Forms.TextBox();
			this.inFormatLabel = new System.Windows.Forms.Label();
			this.inFileListBox = new System.Windows.Forms.ListBox();
			this.openOutPathButton = new DevComponents.DotNetBar.ButtonX();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.delInPathButton = new DevComponents.DotNetBar.ButtonX();
			this.addInPathButton = new DevComponents.DotNetBar.ButtonX();
			this.okbutton = new DevComponents.DotNetBar.ButtonX();
			this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
			this.panelEx1.SuspendLayout();
			base.SuspendLayout();
			this.panelEx1.CanvasColor = System.Drawing.Color.FromArgb(239, 239, 242);
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.labelX1);
			this.panelEx1.Controls.Add(this.levelEnableCheckBox);
			this.panelEx1.Controls.Add(this.progressLabel);
			this.panelEx1.Controls.Add(this.label2);
			this.panelEx1.Controls.Add(this.levelsTextBox);
			this.panelEx1.Controls.Add(this.logTextBox);
			this.panelEx1.Controls.Add(this.inFormatLabel);
			this.panelEx1.Controls.Add(this.inFileListBox);
			this.panelEx1.Controls.Add(this.openOutPathButton);
			this.panelEx1.Controls.Add(this.delInPathButton);
			this.panelEx1.Controls.Add(this.addInPathButton);
			this.panelEx1.Controls.Add(this.okbutton);
			this.panelEx1.Controls.Add(this.labelX4);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx1.Location = new System.Drawing.Point(-3, 3);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(440, 358);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(239, 239, 242);
			this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(239, 239, 242);
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 11;
			this.panelEx1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Top);
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Font = new System.Drawing.Font("微软雅黑", 11f, System.Drawing.FontStyle.Bold);
			this.labelX1.Location = new System.Drawing.Point(32, 40);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(166, 23);
			this.labelX1.Text = "添加需要构建概略的影像";
			this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
			this.labelX1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.labelX1.TabIndex = 33;
			this.levelEnableCheckBox.AutoSize = true;
			this.levelEnableCheckBox.Location = new System.Drawing.Point(33, 173);
			this.levelEnableCheckBox.Name = "levelEnableCheckBox";
			this.levelEnableCheckBox.Size = new System.Drawing.Size(360, 16);
			this.levelEnableCheckBox.TabIndex = 32;
			this.levelEnableCheckBox.Text = "按需设置构建概略的级数，例如：设置级数为2,4,6,8则最终构建的概略数量为4级";
			this.levelEnableCheckBox.UseVisualStyleBackColor = true;
			this.levelEnableCheckBox.Font = new System.Drawing.Font("宋体", 9f);
			this.levelEnableCheckBox.CheckedChanged += new System.EventHandler(levelEnableCheckBox_CheckedChanged);
			this.progressLabel.AutoSize = true;
			this.progressLabel.Font = new System.Drawing.Font("宋体", 9f);
			this.progressLabel.Location = new System.Drawing.Point(108, 257);
			this.progressLabel.Name = "progressLabel";
			this.progressLabel.Size = new System.Drawing.Size(0, 15);
			this.progressLabel.TabIndex = 31;
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("宋体", 9f);
			this.label2.Location = new System.Drawing.Point(270, 198);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(101, 12);
			this.label2.TabIndex = 30;
			this.label2.Text = "例如：2,4,8,16,32";
			this.levelsTextBox.Font = new System.Drawing.Font("微软雅黑", 9f);
			this.levelsTextBox.Location = new System.Drawing.Point(33, 194);
			this.levelsTextBox.Name = "levelsTextBox";
			this.levelsTextBox.Size = new System.Drawing.Size(231, 23);
			this.levelsTextBox.TabIndex = 29;
			this.levelsTextBox.Text = "2,4,8,16,32";
			this.logTextBox.Location = new System.Drawing.Point(29, 278);
			this.logTextBox.Multiline = true;
			this.logTextBox.Name = "logTextBox";
			this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.logTextBox.Size = new System.Drawing.Size(379, 67);
			this.logTextBox.TabIndex = 27;
			this.logTextBox.WordWrap = false;
			this.inFormatLabel.Font = new System.Drawing.Font("宋体", 9f);
			this.inFormatLabel.Location = new System.Drawing.Point(33, 15);
			this.inFormatLabel.Name = "inFormatLabel";
			this.inFormatLabel.Size = new System.Drawing.Size(378, 17);
			this.inFormatLabel.TabIndex = 26;
			this.inFormatLabel.Text = "仅支持为 ERDAS IMAGINE Image(*.img)格式的影像构建概略";
			this.inFileListBox.BackColor = System.Drawing.SystemColors.Window;
			this.inFileListBox.Font = new System.Drawing.Font("微软雅黑", 9f);
			this.inFileListBox.HorizontalScrollbar = true;
			this.inFileListBox.ItemHeight = 15;
			this.inFileListBox.Location = new System.Drawing.Point(68, 71);
			this.inFileListBox.Name = "inFileListBox";
			this.inFileListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.inFileListBox.Size = new System.Drawing.Size(340, 94);
			this.inFileListBox.TabIndex = 25;
			this.openOutPathButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.openOutPathButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.openOutPathButton.Font = new System.Drawing.Font("微软雅黑", 9f);
			this.openOutPathButton.ImageFixedSize = new System.Drawing.Size(24, 24);
			this.openOutPathButton.Location = new System.Drawing.Point(379, 252);
			this.openOutPathButton.Name = "openOutPathButton";
			this.openOutPathButton.Size = new System.Drawing.Size(29, 25);
			this.openOutPathButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.openOutPathButton.Symbol = "";
			this.openOutPathButton.SymbolSize = 13f;
			this.openOutPathButton.TabIndex = 22;
			this.openOutPathButton.Tooltip = "打开影像概略存放目录";
			this.openOutPathButton.Click += new System.EventHandler(openOutPathButton_Click);
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX4.Font = new System.Drawing.Font("微软雅黑", 11f, System.Drawing.FontStyle.Bold);
			this.labelX4.Location = new System.Drawing.Point(29, 256);
			this.labelX4.Name = "labelX4";
			this.labelX4.Size = new System.Drawing.Size(154, 22);
			this.labelX4.Text = "影像概略存放目录：源目录";
			this.labelX4.TextAlignment = System.Drawing.StringAlignment.Far;
			this.labelX4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.labelX4.TabIndex = 14;
			this.delInPathButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.delInPathButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.delInPathButton.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold);
			this.delInPathButton.Location = new System.Drawing.Point(33, 97);
			this.delInPathButton.Name = "delInPathButton";
			this.delInPathButton.Size = new System.Drawing.Size(20, 20);
			this.delInPathButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.delInPathButton.TabIndex = 22;
			this.delInPathButton.Text = "－";
			this.delInPathButton.Tooltip = "删除选中的影像";
			this.delInPathButton.Click += new System.EventHandler(delInPathButton_Click);
			this.addInPathButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.addInPathButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.addInPathButton.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Bold);
			this.addInPathButton.Location = new System.Drawing.Point(33, 71);
			this.addInPathButton.Name = "addInPathButton";
			this.addInPathButton.Size = new System.Drawing.Size(20, 20);
			this.addInPathButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.addInPathButton.TabIndex = 22;
			this.addInPathButton.Text = "+";
			this.addInPathButton.Tooltip = "添加影像";
			this.addInPathButton.Click += new System.EventHandler(addInPathButton_Click);
			this.okbutton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.okbutton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.okbutton.Font = new System.Drawing.Font("微软雅黑", 10f);
			this.okbutton.Location = new System.Drawing.Point(185, 227);
			this.okbutton.Name = "okbutton";
			this.okbutton.Size = new System.Drawing.Size(79, 25);
			this.okbutton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.okbutton.SymbolSize = 13f;
			this.okbutton.TabIndex = 21;
			this.okbutton.Text = "创建概略";
			this.okbutton.Click += new System.EventHandler(okbutton_Click);
			this.superTooltip.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Gray);
			this.superTooltip.DefaultFont = new System.Drawing.Font("微软雅黑", 9f);
			this.superTooltip.PositionBelowControl = false;
			this.superTooltip.ShowTooltipImmediately = true;
			this.superTooltip.AntiAlias = false;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panelEx1);
			this.Font = new System.Drawing.Font("微软雅黑", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Name = "FBuildOverviewTool";
			this.Size = new System.Drawing.Size(455, 364);
			this.panelEx1.ResumeLayout(false);
			this.panelEx1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
