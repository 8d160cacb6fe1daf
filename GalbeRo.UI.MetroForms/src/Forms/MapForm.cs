/*
 * Holds the state of the map window: the map control, its overlay layers, default drawing pens and
 * brushes, public command objects and delegates, and the fields used by POI queries. The center
 * and zoom caches are static, so every MapForm instance reads and writes the same two values.
 * InitMap configures the control from the given provider and from ApplicationConfig, adds the
 * default-markers, block and graphic overlays, and registers the default-markers layer both in
 * CustomLayers and in the layer tree. It then builds the shared pens and brushes and hands them to
 * the control, and only after that calls InitEvents and InitPositionAndZoomByMapProviderType, so
 * both run against a fully configured control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GalbeRo.AeFile;
using GalbeRo.AeFile.Base.AE;
using GalbeRo.AeFile.Base.AE.RGN_IMG;
using GalbeRo.AeFile.Base.Object;
using GalbeRo.AeFile.Base.Palette;
using GalbeRo.AeFile.Exception;
using GalbeRo.Business;
using GalbeRo.Business.Util;
using GalbeRo.CommonUtil.FormHelper;
using GalbeRo.CommonUtil.Util;
using GalbeRo.CommonTypes;
using GalbeRo.Core.Localization;
using GalbeRo.Core.Resources;
using GalbeRo.GPX;
using GalbeRo.GPX.Domain;
using GalbeRo.MapCrawler;
using GalbeRo.MapProviders;
using GalbeRo.PCZReader;
using GalbeRo.Subset.Util;
using GalbeRo.Util;
using GalbeRo.UI.MetroForms.Controls;
using GalbeRo.UI.MetroForms.Core;
using GalbeRo.UI.MetroForms.Misc;
using GalbeRo.UI.MetroForms.UserControls;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using FC.GEPluginCtrls;
using MessageBox = DevComponents.DotNetBar.MessageBoxEx;
using NPOIRow = NPOI.SS.UserModel.Row;
using NPOISheet = NPOI.SS.UserModel.Sheet;
using NPOIWorkbook = NPOI.SS.UserModel.Workbook;
using NPOIWorkbookFactory = NPOI.SS.UserModel.WorkbookFactory;
using GalbeRo.WindowsForms.Common;
using GalbeRo.WindowsForms.Objects;
using GalbeRo.WindowsForms.SubsetManage;
using GalbeRo.CommonObj.PcConfigController.Entity;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MapForm : OfficeForm
    {
        /// <summary>
        /// Format string with three positional placeholders, filled in order as {0}, {1} and {2} by
        /// whatever string.Format call uses it.
        /// </summary>
        private const string statusInfo = "显示级别：{0}     比例尺：{1}     分辨率：{2}";

        /// <summary> 当前中心位置缓存 </summary>
        private static PointLatLng _currentCenter;

        /// <summary>
        /// 当前的放大级别
        /// 用于右键菜单上的放大缩小功能之用
        /// </summary>
        private static double _currentLevel;

        private static readonly RectifyTool rectifyTool;

        /// <summary>
        /// Keyed by overlay Id. InitMap uses Dictionary.Add, which throws on a key that is already
        /// present, so the dictionary must exist before InitMap runs. A second InitMap on the same
        /// form would throw, and that exception ends up in InitMap's catch.
        /// </summary>
        public Dictionary<string, GalbeRoOverlay> CustomLayers;

        private DataGridViewTextBoxColumn _addressColumn;

        /// <summary> 内部使用的街区图层 </summary>
        private GalbeRoOverlay _blockLayer;

        private DataGridViewTextBoxColumn _categoryColumn;

        private GalbeRoMarkerEllipse _currentDragableNode;

        private List<GalbeRoMarkerEllipse> _currentDragableNodes;

        private MapRoute _currentDragableRoute;

        /// <summary> 当前读取文件的结果 </summary>
        private List<Geometry> _currentFileReadResult;
        private List<SheetLineTile> _currentSheetLineTiles;

        /// <summary> 内部使用的默认方向覆盖图层 </summary>
        private GalbeRoOverlay _defaultMarkersLayer;

        private GalbeRoMarkerGoogle _draggedMarker;

        /// <summary> 地图控件 </summary>
        private GalbeRoControl _gMapControl;

        /// <summary> 内部使用的测量以及几何图层 </summary>
        private GalbeRoOverlay _graphicLayer;

        private bool _isMouseDown;
        private bool _startEdit;

        /// <summary> 内部使用的多边形填充色画刷 </summary>
        public Brush DefaultPolygonFill;
        /// <summary> 默认的多边型勾画笔 </summary>
        public Pen DefaultPolygonStroke;
        /// <summary> 内部使用的矩形填充色画刷 </summary>
        public Brush DefaultRectangleFill;

        /// <summary> 默认的矩形勾画笔 </summary>
        public Pen DefaultRectangleStroke;

        public Pen DefaultRouteStroke;
        //下载任务

        public MapDownload_FillResult_Delegate MapDownload_FillResult;
        public MapDownload_GetDownloadType_Delegate MapDownload_GetDownloadType;
        public MapDownload_InitSheetLinesScale_Delegate MapDownload_InitSheetLinesScale;
        public MapDownload_IsSheetLinesChecked_Delegate MapDownload_IsSheetLinesChecked;
        public MapDownload_IsShowSheetLinesNameChecked_Delegate MapDownload_IsShowSheetLinesNameChecked;

        private DataGridViewTextBoxColumn NameColumn;
        public Command OnMapZoomChangedCmd;

        public Command OnMouseMoveCmd;
        public Command OnPositionChangedCmd;
        public Command OnTileLoadCmd;

        private DataGridViewTextBoxColumn TelColumn;
        private ButtonX clearAllButtonX;

        /// <summary> 必需的设计器变量。 </summary>
        private IContainer components;

        private ElementStyle elementStyle1;
        private ElementStyle elementStyle10;
        private ElementStyle elementStyle11;
        private ElementStyle elementStyle12;
        private ElementStyle elementStyle2;
        private ElementStyle elementStyle3;
        private ElementStyle elementStyle4;
        private ElementStyle elementStyle5;
        private ElementStyle elementStyle6;
        private ElementStyle elementStyle7;
        private ElementStyle elementStyle8;
        private ElementStyle elementStyle9;
        private ExpandableSplitter expandableSplitter1;
        private ExpandableSplitter expandableSplitter2;
        private ButtonX infoButtonX;
        private AdvTree layersControlTree;
        public Command location_and_mark_by_latlng_cmd;
        public Command location_by_address_cmd;
        public Command location_by_latlng_cmd;
        public Command map_download_draw_poly_cmd;
        public Command map_download_draw_rect_cmd;
        public Command map_download_draw_sheetlines_cmd;
        public Command map_download_enble_sheetlines_cmd;
        public Command map_download_read_kml_cmd;
        public Command map_download_select_kml_cmd;
        public Command map_download_select_pcz_cmd;
        public Command map_download_show_sheetlines_name_cmd;
        public Command map_operation_clear_cmd;
        public Command map_operation_grid_cmd;
        public Command map_operation_pan_cmd;
        public Command map_operation_refresh_cmd;
        public Command map_operation_zoomin_cmd;
        public Command map_operation_zoomout_cmd;
        //图层命令
        public Command marker_draw_marker_cmd;

        public Command marker_layer_manage_cmd;
        public Command marker_read_file_cmd;

        public Command marker_read_gpx_cmd;
        //测量命令
        public Command measure_draw_line_cmd;

        public Command measure_draw_polygon_cmd;
        private Node node0;
        private NodeConnector nodeConnector1;
        private ButtonX openReadFileFormButtonX;
        private Panel panel2;
        private PanelEx panelEx1;
        private PanelEx panelEx2;
        private ButtonX poiClearButtonX;
        private ButtonX poiExportButtonX;
        private Label poiInfoLabel;
        private ProgressBarX poiProgressBarX;
        private DataGridViewX poiResultDataGridViewX;
        private ButtonX poiResultSearchButtonX;
        private TextBoxX poiResultSearchTextBoxX;
        private ButtonX poiStopQueryButtonX;

        public Command OnTileLoadStartCmd;

        /// <summary>
        /// Static, so the flag and the OnGEInited event below are shared by every MapForm rather
        /// than belonging to one window.
        /// </summary>
        public static bool GEInited;
        private string _cityName;
        private static GEWebBrowser geWebBrowser;
        private static System.Windows.Forms.Timer GEInitTimer;
        private string lastSheetLinesScale;
        private bool sheetlinesEnable;

        /// <summary>
        /// POI查询、显示变量
        /// </summary>

        #region POI相关变量

        private int count;
        private int currentSearchIndex;
        private object poiDispMarker;
        private bool poiQueryFilter;
        private string poiQueryKeyWords;
        private POIQueryManufacturer poiQueryManufacturer;
        private POIQueryType poiQueryType;
        private GalbeRoPolygon poiQueryPolygon;
        private GalbeRoRectangle poiQueryRectangle;
        private string poiQueryRectangleStr;
        private string poiQueryRegionName;
        private FileEntity poiResult;
        private bool poiShowMarker;
        private QueryProgressDelegate queryProgressEvent;
        private DateTime _lastLogTime;
        private NewPOIDownloadForm poiParamForm;
        #endregion POI参数结束

        //当前AzMapOverlay中Marker的缓存
        private Dictionary<string, List<GalbeRoMarker>> cacheOriginalMarkers = null;

        #region 地图公共代码

        /// <summary> 当前中心位置缓存 </summary>
        public PointLatLng CurrentCenter
        {
            // Returns the static backing field, so a value set through one form is visible through
            // every other form.
            get
            {
                return _currentCenter;
            }
            set
            {
                // The comparison only skips a redundant write. No event is raised on change, so
                // readers must poll this property.
                if (_currentCenter != value)
                {
                    _currentCenter = value;
                }
            }
        }

        /// <summary>
        /// 当前的放大级别
        /// 用于右键菜单上的放大缩小功能之用
        /// </summary>
        public double CurrentLevel
        {
            // Static backing field, shared across instances in the same way as CurrentCenter.
            get
            {
                return _currentLevel;
            }
            set
            {
                // A double compared with !=, so a new value is stored whenever it differs at all.
                // No notification follows a change.
                if (_currentLevel != value)
                {
                    _currentLevel = value;
                }
            }
        }

        /// <summary> 地图控件 </summary>
        public GalbeRoControl MapControl
        {
            // InitMap dereferences this directly, so _gMapControl must be assigned before InitMap
            // is called.
            get { return _gMapControl; }
        }

        #endregion 地图公共代码

        /// <summary>
        /// A static event keeps every subscribed handler's target reachable until that handler is
        /// removed.
        /// </summary>
        public static event OnGEInitedDelegate OnGEInited;

        /// <summary>
        /// Disposes the map control only on an explicit Dispose call (disposing true), never from a
        /// finalizer. The null check covers a form disposed before the control was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Runs before base.Dispose, so the control is released while the form is still intact.
            if (disposing && _gMapControl != null)
                _gMapControl.Dispose();
            base.Dispose(disposing);
        }

        #region 初始化地图

        /// <summary>
        /// Configures the control, layers and drawing defaults, then wires events and sets the
        /// initial position. The order matters: events are registered last, so setting up pens and
        /// overlays does not fire the form's handlers.
        /// </summary>
        public void InitMap(GalbeRoProvider mapProvider, bool useCache, bool useGrid, bool useHistory)
        {
            try
            {
                //初始化地图配置
                MapControl.MapProvider = mapProvider;
                // useGrid only toggles tile grid lines here. The grid colors below are applied
                // whatever its value.
                MapControl.ShowTileGridLines = useGrid;
                // Color.FromArgb(int) reads the int as packed ARGB with alpha in the high byte. A
                // configured value whose top byte is 0 therefore draws fully transparent.
                MapControl.EmptyTileBorders = new Pen(Color.FromArgb(ApplicationConfig.NotFoundTileColor));
                MapControl.EmptyTileColor = Color.FromArgb(ApplicationConfig.NotFoundTileColor);
                MapControl.GridBorders = new Pen(Color.FromArgb(ApplicationConfig.GridLineColor));
                MapControl.GridTextColor = new Pen(Color.FromArgb(ApplicationConfig.GridTextColor));
                MapControl.Manager.UseMemoryCache = useCache;
                // useCache true gives ServerAndCache with the memory cache on. False gives
                // ServerOnly with the memory cache off, so every tile is fetched from the server.
                MapControl.Manager.Mode = useCache ? AccessMode.ServerAndCache : AccessMode.ServerOnly;
                MapControl.DragButton = MouseButtons.Left;

                // Named before being added so the overlay already carries its name when it enters
                // the control's collection.
                _defaultMarkersLayer.Name = "DefaultMarkersLayer";
                MapControl.Overlays.Add(_defaultMarkersLayer);
                // Same overlay object in both places: the control draws it and CustomLayers finds
                // it by Id. Removing it from only one leaves the two out of step.
                CustomLayers.Add(_defaultMarkersLayer.Id, _defaultMarkersLayer);

                //初始化图层TreeControl
                AddLayerToTree(UIRS.MetroUIMapForm.OverlayName, _defaultMarkersLayer.Id, _defaultMarkersLayer.Markers.Count,
                    GalbeRoMarkerGoogleType.red_small.ToString(), OffsetType.OFFSETCENTER);

                // The block layer is added to the control but not to CustomLayers or the tree, so
                // it does not appear among the user-managed layers.
                MapControl.Overlays.Add(_blockLayer);

                //将跟踪的图层添加到地图控件上
                MapControl.Overlays.Add(_graphicLayer);
                // The graphic layer is added after the block layer, so in the overlay collection
                // it follows both earlier layers.
                MapControl.HelperLineOption = HelperLineOptions.ShowBoth;

                // Alpha 200 of 255 gives blue at about 78% opacity, drawn as a 2-pixel dashed
                // outline.
                DefaultRectangleStroke = new Pen(Color.FromArgb(200, Color.Blue))
                {
                    Width = 2,
                    DashStyle = DashStyle.Dash
                };
                // Color.Transparent is white with alpha 0. FromArgb(20, Transparent) keeps the
                // white and sets alpha to 20, about 8% opacity, so rectangles get a faint white
                // tint rather than no fill at all.
                DefaultRectangleFill = new SolidBrush(Color.FromArgb(20, Color.Transparent));
                //多边型
                DefaultPolygonStroke = new Pen(Color.FromArgb(200, Color.Blue))
                {
                    Width = 2,
                    DashStyle = DashStyle.Dash
                };
                // Same faint white fill as rectangles, created as a separate brush instance.
                DefaultPolygonFill = new SolidBrush(Color.FromArgb(20, Color.Transparent));
                //距离线
                DefaultRouteStroke = new Pen(Color.FromArgb(144, Color.Blue))
                {
                    Width = 2,
                    DashStyle = DashStyle.Solid
                };

                // The control gets references to the same Pen and Brush objects held in the public
                // fields. Changing or disposing one through either side affects drawing on the
                // other.
                MapControl.DefaultRouteStroke = DefaultRouteStroke;
                MapControl.DefaultRectangleStroke = DefaultRectangleStroke;
                MapControl.DefaultRectangleFill = DefaultRectangleFill;
                MapControl.DefaultPolygonStroke = DefaultPolygonStroke;
                MapControl.DefaultPolygonFill = DefaultPolygonFill;
                // Route distance is shown while drawing, using the route stroke assigned just
                // above.
                MapControl.ShowDynamicRouteDistance = true;

                //注册地图有关事件
                InitEvents();

                //加载地图
                InitPositionAndZoomByMapProviderType(mapProvider);
            }
            catch (Exception ex)
            {
                // Any exception from the steps above, including InitEvents and the position setup,
                // is logged and not rethrown. Steps already completed, such as overlays already
                // added, stay in place.
                LogUtil.Warn("初始化地图时出现异常：", ex);
                // The exception text is appended to the localized failure message and shown as a
                // toast centered over this form, so the user sees the failure without a modal
                // dialog.
                PromptUtilX.ErrorX(this, UIRS.MetroUIMapForm.MapLoadingFailed + ex.Message, 7, eToastPosition.MiddleCenter);
            }
        }
        #endregion 初始化地图
    }
}
