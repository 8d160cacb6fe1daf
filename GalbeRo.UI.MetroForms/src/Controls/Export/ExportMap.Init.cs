/*
 * Sets up the export panel for one of two display styles: ForExport shows the full export form,
 * while ForDownload hides the export-only controls and rearranges the panels that remain. Init is
 * the entry point. It fills the export-type list, then, in ForExport style only, builds one check
 * box per zoom level, resets progress, picks the save path and applies license-dependent defaults.
 * After that it applies defaults shared by both styles and enables or locks options depending on
 * whether the download task has markers or sheet-line tiles. The three level buttons act on
 * whatever check boxes InitLevels placed in groupPanelLevels.
 */
using GalbeRo.Business;
using GalbeRo.Business.Export;
using GalbeRo.Business.GridTool;
using GalbeRo.CommonTypes;
using GalbeRo.WindowsForms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Controls.Export
{
	public partial class ExportMap : UserControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Init(ExportDisplayStyle dispStyle)
		{
			this._dispStyle = dispStyle;
			this.InitExportType(dispStyle);
			// In ForExport style DownloadTask must already be assigned, because InitLevels and
			// InitSplit read its levels and sheet-line tiles directly.
			if (dispStyle == ExportDisplayStyle.ForExport)
			{
				this.levelCountLabelX.Text = "当前视图总共 " + DownloadTask.SuccessCount;
				this.InitLevels();
				this.InitprogressBarX();
				this.InitPhotoMetric();
				this.InitSplit();
				// The configured ExportPath is used as given, but an empty or null one falls back
				// to a Map folder under the startup directory with backslashes turned into forward
				// slashes, so "C:\App" becomes "C:/App/Map".
				this.textBoxsavepath.Text = (string.IsNullOrEmpty(ApplicationConfig.ExportPath) ? (Application.StartupPath + Path.DirectorySeparatorChar + "Map").Replace('\\', '/') : ApplicationConfig.ExportPath);
				if (this.DownloadTask != null)
				{
					this.MapProvider = this.DownloadTask.MapProvider;
				}
				if (SN.FastGetRegisterType() == LicenseType.NetWorkCountDistribute || SN.FastGetRegisterType() == LicenseType.NetLicense)
				{
					this.linkLabel1.Visible = true;
				}
				// Any license type other than PermanentDistribute starts with splitting turned on,
				// though the sheet-line check further down can still switch it off.
				if (SN.FastGetRegisterType() != LicenseType.PermanentDistribute)
				{
					this.splitCheckBox.Checked = true;
				}
			}
			// Download style hides the export-only controls and moves rectifyPanel into
			// blockPanel's place. It then puts metaDataPanel and isDrawMarkerPanel side by side 10
			// pixels below it and shrinks panelEx1 to fit.
			if (dispStyle == ExportDisplayStyle.ForDownload)
			{
				this.groupBoxlLevels.Visible = false;
				this.settingGroupBox2.Visible = false;
				this.savePathPanel.Visible = false;
				this.buttonexport.Visible = false;
				this.buttonXPauseExport.Visible = false;
				this.buttonXStopExport.Visible = false;
				this.infoPictureBox.Visible = false;
				this.logLabelX.Visible = false;
				this.openDirCheckBox.Visible = false;
				this.prjPanel.Visible = false;
				this.buildOfflineSiteCheckBox.Visible = false;
				this.pictureBox3.Visible = false;
				this.advancedSettingsPanel.Visible = true;
				this.rectifyPanel.Width = 298;
				this.rectifyPanel.Location = this.blockPanel.Location;
				this.metaDataPanel.Top = this.rectifyPanel.Bottom + 10;
				this.isDrawMarkerPanel.Top = this.rectifyPanel.Bottom + 10;
				this.isDrawMarkerPanel.Left = this.metaDataPanel.Right + 20;
				this.progressBarX.Visible = false;
				this.panelEx1.Height = this.settingGroupBox1.Bottom + 50;
				this.panelEx1.Width = this.labelnote.Right + 10;
			}
			this.colorPickerButton_BlackColor.SelectedColor = Color.White;
			this.rectifyTypeCombox.SelectedIndex = 0;
			this.resampleComboBoxEx.SelectedIndex = 0;
			// _hasMarkers is only ever set to true here; this method never clears it, so a later
			// Init with no markers leaves an earlier true value in place.
			if (this.DownloadTask != null && this.DownloadTask.Markers != null && this.DownloadTask.Markers.Count > 0)
			{
				this._hasMarkers = true;
				this.isDrawMarkerPanel.Enabled = true;
				this.LogHandler(string.Format("Markers: {0}", this.DownloadTask.Markers.Count), true, 0, false);
			}
			else
			{
				this.isDrawMarkerPanel.Enabled = false;
			}
			// This comes after the license default above, so sheet-line tiles always leave
			// splitting unchecked and the block panel disabled in both styles.
			if (this.DownloadTask != null && this.DownloadTask.SheetLineTiles != null && this.DownloadTask.SheetLineTiles.Count > 0)
			{
				this.splitCheckBox.Checked = false;
				this.blockPanel.Enabled = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void advancedSettingsPanel_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
		{
			// The new height is worked out only when the panel is expanded in download style, so
			// it fits the rectify and metadata panels plus 50 pixels of margin.
			if (this._dispStyle == ExportDisplayStyle.ForDownload && this.advancedSettingsPanel.Expanded)
			{
				this.advancedSettingsPanel.Height = this.rectifyPanel.Height + this.metaDataPanel.Height + 50;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitExportType(ExportDisplayStyle dispStyle)
		{
			// Clearing first stops a repeated Init from adding the list twice, and DisplayMember
			// makes each entry show its Desc property.
			this.comboexporttype.Items.Clear();
			this.comboexporttype.DisplayMember = "Desc";
			switch (dispStyle)
			{
			case ExportDisplayStyle.ForExport:
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.Tile));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.Map));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.MultitemperalMap));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.MtvMap));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.SplicedMap));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.Photo));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.Kmz));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.Dem));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.Rangeimage));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.Grid));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.Vector));
				break;
			case ExportDisplayStyle.ForDownload:
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.Map));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.MultitemperalMap));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.MtvMap));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.SplicedMap));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.Photo));
				this.comboexporttype.Items.Add(new ExportTypeListItem(ExportType.Kmz));
				break;
			}
			this.comboexporttype.Refresh();
			// The first entry becomes the default, which is Tile in export style and Map in
			// download style.
			this.comboexporttype.SelectedIndex = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitAllSaveType()
		{
			// Offers all four grid formats, with Kml selected by default.
			this.comboBoxsavetype.Items.Clear();
			this.comboBoxsavetype.DisplayMember = "Desc";
			this.comboBoxsavetype.Items.Add(new GridFormatListItem(GridFormat.Kml));
			this.comboBoxsavetype.Items.Add(new GridFormatListItem(GridFormat.IFlySite));
			this.comboBoxsavetype.Items.Add(new GridFormatListItem(GridFormat.Dem));
			this.comboBoxsavetype.Items.Add(new GridFormatListItem(GridFormat.Tiff));
			this.comboBoxsavetype.Refresh();
			this.comboBoxsavetype.SelectedIndex = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitTileSaveType()
		{
			// Offers only the IFlySite and Dem formats, so IFlySite becomes the default.
			this.comboBoxsavetype.Items.Clear();
			this.comboBoxsavetype.DisplayMember = "Desc";
			this.comboBoxsavetype.Items.Add(new GridFormatListItem(GridFormat.IFlySite));
			this.comboBoxsavetype.Items.Add(new GridFormatListItem(GridFormat.Dem));
			this.comboBoxsavetype.Refresh();
			this.comboBoxsavetype.SelectedIndex = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitPhotoMetric()
		{
			List<string> photoMetrics = new List<string>();
			photoMetrics.Add("最小数码相片");
			photoMetrics.Add("最大数码相片");
			// The two options are bound through DataSource rather than Items, and the first one is
			// selected.
			this.photoMetricComboBoxEx.DataSource = photoMetrics;
			this.photoMetricComboBoxEx.SelectedIndex = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitLevels()
		{
			List<int> levels = this.DownloadTask.Levels;
			// The levels are sorted in ascending order so the check boxes appear top to bottom in
			// level order.
			levels.Sort();
			// Old check boxes are removed so that calling this again rebuilds the list instead of
			// adding to it.
			this.groupPanelLevels.Controls.Clear();
			int num = 0;
			foreach (int item in levels)
			{
				DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
				checkBoxX.Name = "checkBoxX" + item;
				checkBoxX.BackColor = Color.Transparent;
				checkBoxX.AutoSize = true;
				// The level is padded to two digits, so level 5 shows as 05, and it is followed by
				// that level's tile count from the task.
				checkBoxX.Text = "等级 " + item.ToString(System.Globalization.CultureInfo.InvariantCulture).PadLeft(2, '0') + " 总共 " + this.DownloadTask.GetLevelTilesCount(item);
				// Tag stores the level as an int, so code that reads the selection can get the
				// level back without parsing the text.
				checkBoxX.Tag = item;
				// Rows are placed 20 pixels apart by their index, so the third level sits at y =
				// 40.
				checkBoxX.Location = new System.Drawing.Point(0, num * 20);
				checkBoxX.TabIndex = num;
				this.groupPanelLevels.Controls.Add(checkBoxX);
				num++;
			}
			this.groupPanelLevels.Refresh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitSplit()
		{
			// Sheet-line tiles lock splitting: it is unchecked and both the check box and the
			// start-count box are disabled, while Init separately disables blockPanel.
			if (this.DownloadTask.SheetLineTiles != null && this.DownloadTask.SheetLineTiles.Count > 0)
			{
				this.splitCheckBox.Checked = false;
				this.splitCheckBox.Enabled = false;
				this.splitStartCountTextBox.Enabled = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitprogressBarX()
		{
			this.progressBarX.Value = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonselectall_Click(object sender, EventArgs e)
		{
			foreach (Control control in this.groupPanelLevels.Controls)
			{
				// The as cast skips any control in the panel that is not a level check box.
				DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX = control as DevComponents.DotNetBar.Controls.CheckBoxX;
				if (checkBoxX != null)
				{
					checkBoxX.Checked = true;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonunselect_Click(object sender, EventArgs e)
		{
			foreach (Control control in this.groupPanelLevels.Controls)
			{
				DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX = control as DevComponents.DotNetBar.Controls.CheckBoxX;
				if (checkBoxX != null)
				{
					// Each box is flipped, not cleared: checked levels become unchecked and
					// unchecked ones become checked.
					checkBoxX.Checked = !checkBoxX.Checked;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonclear_Click(object sender, EventArgs e)
		{
			foreach (Control control in this.groupPanelLevels.Controls)
			{
				DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX = control as DevComponents.DotNetBar.Controls.CheckBoxX;
				if (checkBoxX != null)
				{
					// Unchecks every level check box, whatever its current state.
					checkBoxX.Checked = false;
				}
			}
		}
	}
}
