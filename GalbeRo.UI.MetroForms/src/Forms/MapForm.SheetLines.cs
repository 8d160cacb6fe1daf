/*
 * Draws a map-sheet grid on the block layer and starts POI queries over a rectangle or a polygon.
 * GenerageSheetLinesByScale turns a scale label into a number, gets tiles from SheetLineUtil for
 * the first drawn polygon or else for the current view, and adds each tile as a styled rectangle.
 * The name-toggle handler redraws the grid using the last chosen scale. The two query methods
 * store their parameters in form fields, ask the user to confirm, lock the POI panel through
 * SetPoiUI, and start a new BackgroundWorker with "InitQuery".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.MemoryMappedFiles;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GalbeRo.Business.Util;
using GalbeRo.CommonTypes;
using GalbeRo.CommonUtil;
using GalbeRo.Core;
using GalbeRo.UI.Model;
using GalbeRo.UI.Util;
using GalbeRo.UI.ViewModel;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using DevComponents.DotNetBar;

namespace GalbeRo.UI.MetroForms.Forms;

public partial class MapForm : OfficeForm
{
	/// <summary>
	/// Holds the category of the latest query; both query methods set it before the worker starts.
	/// </summary>
	private POIQueryType poiQueryType;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void GenerageSheetLinesByScale(string scaleStr, bool dispName = true)
	{
		try
		{
			if (string.IsNullOrEmpty(scaleStr))
			{
				return;
			}
			// Clearing first keeps tiles from piling up when the grid is redrawn at another scale
			// or with names toggled.
			_blockLayer.Clear();
			// A label maps to its numeric scale, so "1:5万" gives 50; any label not listed, such as
			// "1:20万", falls back to 100.
			int scale = scaleStr switch
			{
				"1:10万" => 100, 
				"1:5万" => 50, 
				"1:2.5万" => 25, 
				"1:1万" => 10, 
				"1:5千" => 5, 
				"1:3千" => 3, 
				"1:1千" => 1, 
				_ => 100, 
			};
			GalbeRoPolygon firstPolygon = null;
			// Only the first polygon on the graphic layer is used; the loop breaks at once, and an
			// empty layer leaves it null.
			using (IEnumerator<GalbeRoPolygon> enumerator = _graphicLayer.Polygons.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					firstPolygon = enumerator.Current;
					break;
				}
			}
			// Starting from an empty list means an exception in the tile lookup leaves no stale
			// tiles behind.
			_currentSheetLineTiles = new List<SheetLineTile>();
			bool enableDoubleClick = false;
			if (firstPolygon != null)
			{
				_currentSheetLineTiles = SheetLineUtil.GetChinaSheetLineTilesByPolygon(scale, firstPolygon);
			}
			else
			{
				RectLatLng viewArea = MapControl.ViewArea;
				_currentSheetLineTiles = SheetLineUtil.GetChinaSheetLineTilesByBounds(scale, viewArea);
				// Double-click is enabled only on tiles taken from the view area, not on tiles cut
				// by a polygon.
				enableDoubleClick = true;
			}
			using List<SheetLineTile>.Enumerator tileEnumerator = _currentSheetLineTiles.GetEnumerator();
			while (tileEnumerator.MoveNext())
			{
				SheetLineTile tile = tileEnumerator.Current;
				GalbeRoRectangle rectangle = new GalbeRoRectangle(tile.TopLeft, tile.RightBottom);
				rectangle.Name = tile.Name;
				rectangle.Tag = 1;
				rectangle.EnableDoubleClick = enableDoubleClick;
				rectangle.EnableRightClick = true;
				rectangle.IsHitTestVisible = true;
				rectangle.Fill = DefaultRectangleFill;
				rectangle.Stroke = new Pen(Color.FromArgb(200, Color.Blue))
				{
					Width = 1f,
					DashStyle = DashStyle.Solid
				};
				GalbeRoPolygon polygon = rectangle;
				if (dispName)
				{
					polygon.Title = tile.Name;
					polygon.TitleFont = new Font("宋体", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
					polygon.TitleColor = Brushes.Blue;
				}
				_blockLayer.Polygons.Add(polygon);
			}
		}
		catch (Exception ex)
		{
			// Any failure is shown as a toast; tiles already added stay on the cleared layer.
			PromptUtilX.ErrorX(this, "划分图斗异常！\r\n" + ex.Message, 7, eToastPosition.MiddleCenter);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void map_download_show_sheetlines_name_cmd_Executed(object sender, EventArgs e)
	{
		CheckBoxItem checkBoxItem = sender as CheckBoxItem;
		// A sender that is not a CheckBoxItem counts as unchecked, so names are hidden.
		bool dispName = checkBoxItem != null && checkBoxItem.Checked;
		// Nothing is redrawn until a scale has been chosen once.
		if (string.IsNullOrEmpty(lastSheetLinesScale))
		{
			return;
		}
		GenerageSheetLinesByScale(lastSheetLinesScale, dispName);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ShowPOIPanel()
	{
		// Acts only when the splitter is hidden; a splitter that is visible but collapsed stays
		// collapsed.
		if (!expandableSplitter2.Visible)
		{
			expandableSplitter2.Visible = true;
			if (!expandableSplitter2.Expanded)
			{
				expandableSplitter2.Expanded = true;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetPoiUI(bool isEnable)
	{
		// Passing false shows the progress bar and disables the inputs; Refresh repaints before
		// the caller starts the work.
		poiProgressBarX.Visible = !isEnable;
		poiClearButtonX.Enabled = isEnable;
		panel2.Enabled = isEnable;
		Refresh();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void PoiQueryByRect(POIQueryManufacturer poiQueryManufacturer, string keyword, POIQueryType queryType, bool poiQueryFilter, bool showMarker, object poiDispMarker, GalbeRoRectangle inRect)
	{
		try
		{
			if (!poiExportButtonX.Enabled)
			{
				PromptUtilX.WarnX(this, "会话已过期", 5, eToastPosition.MiddleCenter);
				return;
			}
			this.poiQueryManufacturer = poiQueryManufacturer;
			poiQueryKeyWords = keyword;
			poiQueryType = queryType;
			this.poiQueryFilter = poiQueryFilter;
			poiShowMarker = showMarker;
			this.poiDispMarker = poiDispMarker;
			// Clearing the polygon keeps rectangle and polygon queries exclusive; PoiQueryByPoly
			// does the reverse.
			poiQueryPolygon = null;
			poiQueryRectangle = inRect;
			RectLatLng rect = RectLatLng.FromMapRoute(inRect);
			// The doubled braces give literal "{{" and "}}", and the corners come out south-west
			// first: latitudes 30 to 31 and longitudes 120 to 121 give "{{30,120|31,121}}".
			poiQueryRectangleStr = $"{{{{{rect.LocationRightBottom.Lat},{rect.LocationTopLeft.Lng}|{rect.LocationTopLeft.Lat},{rect.LocationRightBottom.Lng}}}}}";
			// Answering No returns after the query fields have already been overwritten.
			if (GalbeRo.Business.Util.PromptUtil.Prompt(string.Format("\r\n准备发送如下POI查询操作：⬇\r\n - 查询范围: {0}\r\n - 查询关键词: {1}\r\n - 查询服务商: {2}\r\n - 查询类别: {3}\r\n是否要执行当前查询？", poiQueryRectangleStr, poiQueryKeyWords, (poiQueryManufacturer == POIQueryManufacturer.BaiduMap) ? "百度地图" : "高德地图", (poiQueryType == POIQueryType.BusStation) ? "公交站" : "其他"), "提示", MessageBoxButtons.YesNo) == DialogResult.No)
			{
				return;
			}
			// The warning does not return, so the query still starts after it.
			if (SN.Registered(Function.POIQuery, Function.POIQueryCount))
			{
				PromptUtilX.WarnX(this, "请先激活解锁 POI查询功能 查询条目个数再进行查询！", 10, eToastPosition.TopCenter);
			}
			poiInfoLabel.Text = @"准备查询...";
			SetPoiUI(isEnable: false);
			BackgroundWorker backgroundWorker = new BackgroundWorker();
			// The progress delegate is set before the worker runs so progress reports have a
			// target.
			queryProgressEvent = PoiQueryProgressHandler;
			backgroundWorker.RunWorkerCompleted += worker_PoiQueryCompleted;
			backgroundWorker.DoWork += worker_DoPoiQueryStart;
			// A new worker is made per query, and both handlers are attached before
			// RunWorkerAsync; "InitQuery" arrives as the DoWork argument.
			backgroundWorker.RunWorkerAsync("InitQuery");
		}
		catch (Exception ex)
		{
			PromptUtilX.ErrorX(this, "执行范围 - POI查询操作失败！" + ex.Message, 7, eToastPosition.MiddleCenter);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void PoiQueryByPoly(POIQueryManufacturer poiQueryManufacturer, string keyword, POIQueryType queryType, bool poiQueryFilter, bool showMarker, object poiDispMarker, GalbeRoPolygon inPoly)
	{
		try
		{
			// This has the same effect as the early return in PoiQueryByRect: no field is changed.
			if (!poiExportButtonX.Enabled)
			{
				PromptUtilX.WarnX(this, "会话已过期", 5, eToastPosition.MiddleCenter);
			}
			else
			{
				this.poiQueryManufacturer = poiQueryManufacturer;
				poiQueryKeyWords = keyword;
				poiQueryType = queryType;
				this.poiQueryFilter = poiQueryFilter;
				poiShowMarker = showMarker;
				this.poiDispMarker = poiDispMarker;
				poiQueryPolygon = inPoly;
				poiQueryRectangle = null;
				// The polygon's name stands in for coordinates in the confirmation text.
				poiQueryRegionName = inPoly.Name;
				if (GalbeRo.Business.Util.PromptUtil.Prompt(string.Format("\r\n准备发送如下POI查询操作：⬇\r\n - 查询区域: {0}\r\n - 查询关键词: {1}\r\n - 查询服务商: {2}\r\n - 查询类别: {3}\r\n是否要执行当前查询？", poiQueryRegionName, poiQueryKeyWords, (poiQueryManufacturer == POIQueryManufacturer.BaiduMap) ? "百度地图" : "高德地图", (poiQueryType == POIQueryType.BusStation) ? "公交站" : "其他"), "提示", MessageBoxButtons.YesNo) == DialogResult.No)
				{
					return;
				}
				if (SN.Registered(Function.POIQuery, Function.POIQueryCount))
				{
					PromptUtilX.WarnX(this, "请先激活解锁 POI查询功能 查询条目个数再进行查询！", 10, eToastPosition.TopCenter);
				}
				poiInfoLabel.Text = @"准备查询...";
				SetPoiUI(isEnable: false);
				BackgroundWorker backgroundWorker = new BackgroundWorker();
				queryProgressEvent = PoiQueryProgressHandler;
				backgroundWorker.RunWorkerCompleted += worker_PoiQueryCompleted;
				backgroundWorker.DoWork += worker_DoPoiQueryStart;
				backgroundWorker.RunWorkerAsync("InitQuery");
			}
		}
		catch (Exception ex)
		{
			PromptUtilX.ErrorX(this, "执行范围 - POI查询操作失败！" + ex.Message, 7, eToastPosition.MiddleCenter);
		}
	}
}
