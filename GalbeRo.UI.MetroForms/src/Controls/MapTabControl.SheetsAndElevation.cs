/*
 * Draws map sheet grid rectangles for a chosen scale, starts the embedded Google Earth view, and
 * runs the elevation, map and POI download flows that follow a region selection. A selected region
 * reaches ShowDownloadTypeChooseForm, which dispatches to one of the Start methods. For elevation,
 * a rectangle goes straight to the parameter form, while any other polygon is first cut into tile
 * bounds on a BackgroundWorker whose completion handler then opens the same form. The elevation
 * tool draws its data through geWebBrowser, which is assigned in InitGoogleEarthElevationTool.
 * Sheet drawing shares blockLayer and currentSheetLineTiles with the rest of the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Windows.Forms;
using GalbeRo.Business;
using GalbeRo.Business.Download;
using GalbeRo.Business.GoogleEarth;
using GalbeRo.Business.Util;
using GalbeRo.UI.MetroForms.Controls.GoogleEarth;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using FC.GEPluginCtrls;
using GEPlugin;
using GoogleEarthElevationTool = GalbeRo.UI.MetroForms.Controls.GoogleEarth.GoogleEarthElevationTool;
using Timer = System.Windows.Forms.Timer;

namespace GalbeRo.UI.MetroForms.Controls
{
	public partial class MapTabControl : UserControl
	{
		#region 分幅相关

		/// <summary>
		/// 根据比例尺进行图幅划分
		/// 确定地图的左下角点和右上角坐标点
		/// 找到左下角坐标点起点作为分幅的起始位置，算出左下角点
		/// 从起点发散绘制到右上角坐标点
		/// </summary>
		/// <param name="scaleStr"> </param>
		/// <param name="dispName"> </param>
		private void GenerageSheetLinesByScale(string scaleStr, bool dispName = true)
		{
			// Any exception during sheet calculation or drawing is reported to the user as an
			// error prompt instead of propagating.
			try
			{
				if (string.IsNullOrEmpty(scaleStr))
				{
					return;
				}
				// Old sheet rectangles are removed first, so each call redraws the whole grid from
				// scratch.
				blockLayer.Clear();

				//比例尺转换
				int mapScale;
				// Maps the scale label to the number passed to SheetLineUtil. For example, "1:5万"
				// gives 5. Any unrecognized label falls back to 100, the same as "1:100万".
				switch (scaleStr)
				{
					case "1:100万":
						mapScale = 100;
						break;
					case "1:50万":
						mapScale = 50;
						break;
					case "1:25万":
						mapScale = 25;
						break;
					case "1:10万":
						mapScale = 10;
						break;
					case "1:5万":
						mapScale = 5;
						break;
					case "1:2.5万":
						mapScale = 3;
						break;
					case "1:1万":
						mapScale = 1;
						break;
					default:
						mapScale = 100;
						break;
				}
				double zoom = MapControl.Zoom;

				/**
				 * 查找当前区域图
				 */
				MapRoute route = null;

				// Only the first polygon in graphicLayer is used; the loop breaks after one item,
				// and route stays null when the layer is empty.
				foreach (var item in graphicLayer.Polygons)
				{
					route = item;
					break;
				}
				currentSheetLineTiles = new List<SheetLineTile>();
				bool isOnlyShowInView = false;

				// With a drawn polygon, tiles cover that polygon; without one, they cover the
				// current view. The flag set here later enables double-click only on the
				// view-based tiles.
				if (route != null)
				{
					//计算多边形区域在当前分割比例尺下的范围
					currentSheetLineTiles = SheetLineUtil.GetChinaSheetLineTilesByPolygon(mapScale,route);
					isOnlyShowInView = false;
				}
				else
				{
					//获取地图可视范围
					RectLatLng rect = MapControl.ViewArea;
					currentSheetLineTiles = SheetLineUtil.GetChinaSheetLineTilesByBounds(mapScale,rect);
					isOnlyShowInView = true;
				}

				//生成图幅矢量数据，绘制图幅
				foreach (var item in currentSheetLineTiles)
				{
					// Each tile becomes a hit-testable, right-clickable rectangle spanning its
					// TopLeft and RightBottom corners, named after the tile.
					var rectangle = new GalbeRoRectangle(item.TopLeft, item.RightBottom);
					rectangle.Name = item.Name;
					rectangle.Stroke = new Pen(Color.FromArgb(200, Color.Blue));
					rectangle.Stroke.Width = 1f;
					rectangle.Stroke.DashStyle = DashStyle.Solid;
					rectangle.Fill = DefaultRectangleFill;
					rectangle.IsHitTestVisible = true;
					rectangle.EnableRightClick = true;
					rectangle.EnableDoubleClick = isOnlyShowInView;

					//添加名称
					if (dispName)
					{
						// Titles are only set when dispName is true, so the checkbox handler can
						// redraw the same tiles with or without names.
						rectangle.Title = item.Name;
						rectangle.TitleColor = Brushes.Blue;
						rectangle.TitleFont = new Font("Segoe UI", 14, FontStyle.Bold, GraphicsUnit.Pixel);
					}

					blockLayer.Polygons.Add(rectangle);
				}
			}
			catch (Exception ex)
			{
				PromptUtilX.ErrorX(this,"分幅计算出现异常："+ex.Message);
			}
		}
		#endregion

		private void dispSheetLineNameCheckBoxX_CheckedChanged(object sender, EventArgs e)
		{
			// Nothing is redrawn until a sheet scale has been chosen at least once; after that,
			// toggling the checkbox rebuilds the grid at that scale.
			if (string.IsNullOrEmpty(lastSheetLinesScale))
			{
				return;
			}
			GenerageSheetLinesByScale(lastSheetLinesScale, dispSheetLineNameCheckBoxX.Checked);
		}

		/// <summary>
		/// 初始化谷歌地球OCX
		/// </summary>
		internal void InitGoogleEarthElevationTool()
		{
			try
			{
				// Creates the browser host and loads the embedded plugin. The view setup happens
				// later, in geWebBrowser_PluginReady, once the plugin raises PluginReady.
				geWebBrowser = new GEWebBrowser();
				geWebBrowser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				geWebBrowser.ImageryBase = ImageryBase.Earth;
				geWebBrowser.IsWebBrowserContextMenuEnabled = false;
				geWebBrowser.Location = new Point(0, 0);
				geWebBrowser.MinimumSize = new Size(20, 20);
				geWebBrowser.Name = "geWebBrowser";
				geWebBrowser.PluginIsReady = false;
				geWebBrowser.RedirectLinksToSystemBrowser = false;
				geWebBrowser.ScriptErrorsSuppressed = true;
				geWebBrowser.ScrollBarsEnabled = false;
				geWebBrowser.Size = new Size(651, 307);
				geWebBrowser.TabIndex = 0;
				geWebBrowser.WebBrowserShortcutsEnabled = false;
				geWebBrowser.LoadEmbeddedPlugin();
				geWebBrowser.PluginReady += geWebBrowser_PluginReady;
			}
			catch (Exception ex)
			{
				LogUtil.Warn("谷歌地球初始化异常", ex);
				PromptUtilX.ErrorX(this, "谷歌地球初始化异常: "+ex.Message);
			}
		}

		private void geWebBrowser_PluginReady(object sender, GEEventArgs e)
		{
			try
			{
				// Registers for MouseOut on the view, then points the camera at a fixed latitude
				// and longitude with a range of 5000000, looking straight down (tilt 0, heading
				// 0).
				geWebBrowser.AddEventListener(geWebBrowser.Plugin.getView(), EventId.MouseOut);
				KmlLookAtCoClass kmlLookAtCoClass = geWebBrowser.Plugin.getView().copyAsLookAt(geWebBrowser.Plugin.ALTITUDE_RELATIVE_TO_GROUND);
				kmlLookAtCoClass.setLatitude(33.231954);
				kmlLookAtCoClass.setLongitude(106.8368);
				kmlLookAtCoClass.setRange(5000000);
				kmlLookAtCoClass.setTilt(0);
				kmlLookAtCoClass.setHeading(0);
				geWebBrowser.Plugin.getView().setAbstractView(kmlLookAtCoClass);

				//确保正常加载了谷歌地球控件
				GEInited = true;
				if (OnGEInitedEvent != null)
				{
					OnGEInitedEvent(GEInited);
				}
			}
			catch (Exception ex)
			{
				LogUtil.Warn("谷歌地球初始化异常", ex);
				PromptUtilX.ErrorX(this, "谷歌地球初始化异常: " + ex.Message);
			}
		}

		/// <summary>
		/// 打开高程配置窗口
		/// </summary>
		private void OpenElevationConfigForm(MapRoute item)
		{
			// Rectangles need no tiling, so they open the parameter form at once. Other shapes are
			// tiled on a background worker first.
			if (item is GalbeRoRectangle)
			{
				ShowElevationParamForm(item);
			}
			else
			{
				PromptUtilX.PromptX(this, "初始化高程下载，请稍后...");
				BackgroundWorker worker = new BackgroundWorker();
				worker.DoWork += worker_DoElevationCalcWork;
				worker.RunWorkerCompleted += worker_ElevationCalcCompleted;
				worker.RunWorkerAsync(item);
			}
		}

		/// <summary>
		/// 显示高程下载配置窗口
		/// </summary>
		/// <param name="item"> </param>
		/// <param name="bounds"> </param>
		private void ShowElevationParamForm(MapRoute item, List<RectLatLng> bounds = null)
		{
			var form = new InputDownloadParameterForm();
			form.DefaultInterval = 30;
			// The form shows the item's bounding box and starts with an interval of 30.
			form.LatLngBounds = RectLatLng.FromMapRoute(item);
			if (form.ShowDialog() == DialogResult.OK)
			{
				var parameters = new GoogleElevationDownloadParameter();
				parameters.Inteval = form.Interval;

				//不要见缝插针式下载
				if (bounds == null)
				{
					// Without precomputed bounds, the whole bounding box of the item is downloaded
					// as a single area. Otherwise the tile list from worker_DoElevationCalcWork is
					// used.
					parameters.Bounds = new List<RectLatLng> {RectLatLng.FromMapRoute(item)};
				}
				else
				{
					parameters.Bounds = bounds;
				}

				parameters.DstPrj = form.DstPrj;
				var set = ElevationSetFactory.GetInstance(new ElevationSetParameter
				{
					Prj = form.DstPrj,
					DataSource = form.StoragePath
				});

				string errorMessage;
				// If the elevation store cannot be initialized, its error message is shown and no
				// tool is created.
				if (!set.Init(out errorMessage))
				{
					PromptUtilX.ErrorX(this, errorMessage);
					return;
				}
				// An unregistered copy only gets a warning toast; the download still goes ahead.
				if (!SN.Registered(Function.ElevationDownload, Function.GoogleEarth))
				{
					PromptUtilX.WarnX(this, "此版本限制下载不超过500条高程，购买注册请联系蓝鲸软件客服。", 10, eToastPosition.TopCenter);
				}

				// The progress form is attached to the tool before Init and Run are called on it.
				var tool = new GoogleEarthElevationTool(geWebBrowser, set, parameters);
				UIUtil.ShowDownloadProgressForm(tool);

				tool.Init(out _);
				tool.Run();
			}
		}

		/// <summary>
		/// 用户选择存储的地址
		/// </summary>
		internal void SelectElevationStoragePathHandler(string type, ReturnElevationStoragePathDeleage callBack)
		{
			// Calls from other threads are re-posted to the UI thread with BeginInvoke, because
			// the dialog must be shown there.
			if (InvokeRequired)
			{
				BeginInvoke(new SelectElevationStoragePathDeleage(SelectElevationStoragePathHandler), type, callBack);
			}
			else
			{
				//格式
				var dialog = new OpenFileDialog();
				try
				{
					dialog.CheckPathExists = true;
					// CheckFileExists is off so that a file that does not exist yet can be picked
					// as the storage target.
					dialog.CheckFileExists = false;
					dialog.AddExtension = true;
					dialog.ValidateNames = true;
					dialog.Title = "选择存储位置";
					dialog.FilterIndex = 1;
					dialog.RestoreDirectory = true;
					// The comparison is case-sensitive: only the exact string "CSV" selects the
					// CSV filter, and every other value selects shapefiles.
					if (type.Equals("CSV"))
					{
						dialog.Filter = "CSV文件|*.csv";
					}
					else
					{
						dialog.Filter = "ESRI Shapefile|*.shp";
					}

					if (dialog.ShowDialog() == DialogResult.OK)
					{
						// The callback runs only when the user confirms; on cancel it is never
						// called.
						callBack(dialog.FileName);
					}
				}
				finally
				{
					if (dialog != null)
						dialog.Dispose();
				}
			}
		}

		/// <summary>
		/// 接收用户填写完成请求
		/// </summary>
		/// <param name="parameter"> 参数 </param>
		/// <param name="elevationSet"> 高程库对接 </param>
		internal void OnInputDownloadParmeterCompletedHandler(GoogleElevationDownloadParameter parameter, IElevationSet elevationSet)
		{
			if (InvokeRequired)
			{
				// As in SelectElevationStoragePathHandler, the call is marshalled to the UI thread
				// before the store is initialized and the tool is started.
				BeginInvoke(new DownloadParametersDelegate(OnInputDownloadParmeterCompletedHandler), parameter, elevationSet);
			}
			else
			{
				string errorMessage;
				if (!elevationSet.Init(out errorMessage))
				{
					PromptUtilX.ErrorX(this, errorMessage);
					return;
				}

				var tool = new GoogleEarthElevationTool(geWebBrowser, elevationSet, parameter);
				UIUtil.ShowDownloadProgressForm(tool);

				tool.Init(out _);
				tool.Run();
			}
		}

		private void worker_DoElevationCalcWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// Returning here leaves e.Result null, which the completion handler reports as an
				// initialization error.
				if (e.Argument == null)
				{
					return;
				}
				var tiles = new List<RectLatLng>();

				var polygon = e.Argument as MapRoute;
				//切块计算
				var calculateUtil = new GridTilesCalculateUtil();
				// If the item is not a GalbeRoPolygon, polygonOnMap is null and reading Area
				// throws. The catch below logs it and e.Result stays null.
				var polygonOnMap = polygon as GalbeRoPolygon;
				var level = calcElevationTilesLevelByArea(polygonOnMap.Area);
				var task = calculateUtil.Calculate(MapControl.MapProvider, polygon, level);

				//整理出图
				while (true)
				{
					// Tiles are pulled one by one until the task returns null. Each tile's bounds
					// run from the corner of (X, Y) to the corner of (X+1, Y+1) at zoom Z. For
					// example, tile (5, 3) spans from its own corner to the corner of tile (6, 4).
					var tile = task.GetOneRightTileToRectify();
					if (tile == null)
					{
						break;
					}

					//转换经纬度范围
					var topLeft = task.MapProvider.Projection.FromTileXYToPointLatLng(new GPoint(tile.X, tile.Y), tile.Z);
					var rightBottom = task.MapProvider.Projection.FromTileXYToPointLatLng(new GPoint(tile.X + 1, tile.Y + 1), tile.Z);
					tiles.Add(RectLatLng.FromLTRB(topLeft.Lng, topLeft.Lat, rightBottom.Lng, rightBottom.Lat));
				}

				var result = new ElevationCalcParam();
				result.Polygon = polygon;
				result.Bounds = tiles;
				e.Result = result;
			}
			catch (Exception ex)
			{
				LogUtil.Error("高程下载初始化计算异常", ex);
			}
		}

		/// <summary>
		/// 根据面积确定层级
		/// 面积越大，层级越低，最高16级，最低7级
		/// </summary>
		private int calcElevationTilesLevelByArea(double area)
		{
			// Picks the first threshold the area falls under. For example, 3000 gives 13, 600000
			// gives 8, and any area of 1000000 or more keeps the default of 7.
			int level = 7;
			if (area < 500)
			{
				level = 16;
			}
			else if (area < 1000)
			{
				level = 15;
			}
			else if (area < 2500)
			{
				level = 14;
			}
			else if (area < 5000)
			{
				level = 13;
			}
			else if (area < 10000)
			{
				level = 13;
			}
			else if (area < 25000)
			{
				level = 12;
			}
			else if (area < 50000)
			{
				level = 11;
			}
			else if (area < 100000)
			{
				level = 10;
			}
			else if (area < 500000)
			{
				level = 9;
			}
			else if (area < 1000000)
			{
				level = 8;
			}

			return level;
		}

		private void worker_ElevationCalcCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A null result covers both a null argument and any exception logged in
			// worker_DoElevationCalcWork.
			if (e.Result == null)
			{
				PromptUtilX.ErrorX(this, "初始化错误，请重新选择范围下载。", 5, eToastPosition.TopCenter);
			}
			else
			{
				var result = e.Result as ElevationCalcParam;
				// The tile count is shown to the user before the parameter form opens with the
				// polygon and its tile bounds.
				if (result.Bounds != null && result.Polygon != null)
				{
					PromptUtilX.PromptX(this, string.Format("初始化完成({0})，请配置高程下载参数", result.Bounds.Count));
					ShowElevationParamForm(result.Polygon, result.Bounds);
				}
				else
				{
					PromptUtilX.ErrorX(this, "初始化错误，请重新选择范围下载。", 5, eToastPosition.TopCenter);
					return;
				}
			}
		}

		#region 处理地图数据

		/// <summary>
		/// 对拉框范围选中的区域显示选择对话框
		/// </summary>
		private void ShowDownloadTypeChooseForm(GalbeRoPolygon item)
		{
			var form = new ChooseDownloadTypeForm();
			form.Init(this);
			form.ShowDialog();

			// If the form closes without one of these three types chosen, nothing is started.
			switch (form.DownloadType)
			{
				case DownloadType.Map:
					StartDownloadMap(item);
					break;
				case DownloadType.Elevation:
					StartDownloadElevation(item);
					break;
				case DownloadType.POI:
					StartDownloadPoi(item, form.PoiKeyword);
					break;
			}
		}

		/// <summary>
		/// 启动地图下载
		/// </summary>
		/// <param name="item">
		/// </param>
		private void StartDownloadMap(GalbeRoPolygon item)
		{
			//执行下载
			if (item is GalbeRoRectangle)
			{
				// Rectangles go through the rectangle download path; every other polygon is
				// downloaded by its boundary.
				DownloadByRectangle(item as GalbeRoRectangle, item.Name);
			}
			else
			{
				DownloadByBoundaries(item, item.Name);
			}

			//切换至拖动模式
			MapControl.ToolBar = MapToolBar.Dragging;
			MapControl.RectifyDrag();
		}

		/// <summary>
		/// 启动POI下载
		/// </summary>
		/// <param name="item">
		/// </param>
		private void StartDownloadPoi(GalbeRoPolygon item, string poiKeyword)
		{
			//执行下载
			InitPoiDownload(true);
			poiKeywordTextBoxX.Text = poiKeyword;
			// The POI panel is prepared, its keyword is filled in from the chooser form, and the
			// query button is disabled while the polygon query runs.
			poiQueryRegionName = "多边形";
			poiQueryButtonX.Enabled = false;
			PoiQueryByPoly(item);

			//切换至拖动模式
			MapControl.ToolBar = MapToolBar.Dragging;
			MapControl.RectifyDrag();
		}

		/// <summary>
		/// 启动高程下载
		/// </summary>
		/// <param name="item">
		/// </param>
		private void StartDownloadElevation(GalbeRoPolygon item)
		{
			//执行下载
			OpenElevationConfigForm(item);

			//切换至拖动模式
			MapControl.ToolBar = MapToolBar.Dragging;
			// For non-rectangle polygons the parameter form opens only after the background tiling
			// finishes, so dragging mode is restored before that form appears.
			MapControl.RectifyDrag();
		}
		
		#endregion

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer components container and then lets the base class release the
			// control.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
