/*
 * A Windows Forms user control that puts a GalbeRo map control together with side panels and
 * toolbar items, and gets the map ready for use. The host must call InitMap with a provider.
 * InitMap sets tile access and grid options, adds the default marker overlay and the block and
 * graphic overlays, and registers the default layer in customLayers and the layer tree. It then
 * builds the default pens and brushes for drawn shapes, calls InitEvents and sets the start view.
 * MapTabControl_Load handles the panel setup on its own. Map center and zoom level live in static
 * properties, so every instance of the control shares one pair of values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Windows.Forms;
using GalbeRo.Business;
using GalbeRo.Business.GridTool;
using GalbeRo.CommonTypes;
using GalbeRo.Business.Util;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.MapProviders;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;


using System.Windows.Forms.VisualStyles;
using FC.GEPluginCtrls;
using DevComponents.Editors;
using KmlDotNet = SharpKml.Dom;
using KmlPoint = SharpKml.Dom.Point;
using KmlEngine = SharpKml.Engine;
using System.Xml.Serialization;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class MapTabControl : UserControl
    {
        /// <summary>
        /// Named threshold for telling a double click apart from two single clicks.
        /// </summary>
        private const long DOUBLE_CLICK_INTERVAL = 300L;

        /// <summary>
        /// 共用数据中心
        /// </summary>
        public static PointLatLng CurrentCenter
        {
            // Static, so the value is shared by every MapTabControl instance rather than held per
            // map.
            get { return _currentCenter; }
            // The setter stores the value only when it differs from the current one. No
            // notification or other work follows, so writing an equal value leaves everything as
            // it was.
            set
            {
                if (_currentCenter != value)
                {
                    _currentCenter = value;
                }
            }
        }
        /// <summary>
        /// Holds the default PointLatLng until some code assigns CurrentCenter.
        /// </summary>
        private static PointLatLng _currentCenter;
        /// <summary>
        /// 当前地图级别
        /// </summary>
        public static double CurrentLevel
        {
            // Shared zoom level across all instances, with the same store-only-if-different setter
            // as CurrentCenter; it stays 0 until assigned.
            get { return _currentLevel; }
            set
            {
                if (_currentLevel != value)
                {
                    _currentLevel = value;
                }
            }
        }
        private static double _currentLevel;
        /// <summary>
        /// 纠偏工具
        /// </summary>
        private static GDALTool _rectifyTool;

        /// <summary>
        /// Static instance, so all controls in the process share one rectify tool alongside the
        /// static _rectifyTool field.
        /// </summary>
        private static RectifyTool rectifyTool;

        /// <summary>
        /// Placemark list kept per instance, separate from poisQueryResult.
        /// </summary>
        private List<Placemark> results;
        //图形数据图层
        private GalbeRoOverlay graphicLayer = new GalbeRoOverlay("GRAPHIC_LAYER_" + Guid.NewGuid().ToString());
        //地图分块图层
        private GalbeRoOverlay blockLayer = new GalbeRoOverlay("BLOCK_LAYER_" + Guid.NewGuid().ToString());
        //默认地标图层
        private GalbeRoOverlay defaultMarkersLayer = new GalbeRoOverlay("DEFAULT_MARKERS_LAYER_" + Guid.NewGuid().ToString());
        //自定义图层
        public Dictionary<string, GalbeRoOverlay> customLayers = new Dictionary<string, GalbeRoOverlay>();
        //是否启用历史图层
        public bool UseHistory
        {
            // Write-only property: setting it only shows or hides the history map panel. InitMap
            // sets it only when the provider reports HasHistory, so for other providers the panel
            // keeps whatever visibility it already had.
            set
            {
                historyMapGroupPanel.Visible = value;
            }
        }

        /// <summary>
        /// Read-only access to the inner map control; InitMap does all its map configuration
        /// through this property.
        /// </summary>
        public GalbeRoControl MapControl
        {
            get
            {
                return this.gMapControl;
            }
        }

        /// <summary>
        /// 当前可拖动的路线
        /// </summary>
        private MapRoute currentDragableRoute;

        /// <summary>
        /// 当前可拖动线段上的节点
        /// </summary>
        private GalbeRoMarkerEllipse currentDragableNode;

        /// <summary>
        /// 当前可拖动面上的节点集合
        /// </summary>
        private List<GalbeRoMarkerEllipse> currentDragableNodes;

        /// <summary>
        /// 当前拖动的对象
        /// </summary>
        private GalbeRoMarkerGoogle draggedMarker;

        /// <summary>
        /// Sheet-line tiles currently in use, kept alongside lastSheetLinesScale, which records the
        /// scale they belong to.
        /// </summary>
        private List<SheetLineTile> currentSheetLineTiles;

        /// <summary>
        /// 判断 点击地图获取坐标纠偏
        /// </summary>
        private long polygonLastClickTime = DateTime.Now.Ticks;

        //判断鼠标按下
        private bool isMouseDown;

        //开始编辑
        private bool startEdit = false;

        /// <summary>
        /// 当前要显示的Kml图形
        /// </summary>
        private List<KmlPlaceMark> currentKmlPlaceMark;

        /// <summary>
        /// 最新版本
        /// </summary>
        private string latestVer = ((GoogleMapProviderBase)GalbeRoProviders.GoogleMap).GoogleFinalSatelliteVersion;


        #region 事件
        //内置事件
        /// <summary>
        /// 打开功能窗体
        /// </summary>
        public static event OpenFunctionInMainformDelegate OpenFunctionInMainformEvent;
        /// <summary>
        /// Static event, so subscribers attach to the class rather than to one control, and the
        /// event keeps their handlers referenced until they are removed.
        /// </summary>
        public static event OnGEInitedDeleage OnGEInitedEvent;
        #endregion

        /// <summary>
        /// Null until InitMap creates it. InitMap hands the same Pen object to
        /// MapControl.DefaultRouteStroke, so reassigning this field later does not change what
        /// MapControl already holds.
        /// </summary>
        public System.Drawing.Pen DefaultRouteStroke;

        /// <summary>
        /// Created in InitMap as a 2-pixel dashed blue pen and passed to MapControl; null before
        /// InitMap runs.
        /// </summary>
        public System.Drawing.Pen DefaultRectangleStroke;

        /// <summary>
        /// Created in InitMap as a nearly invisible white fill and passed to MapControl; null
        /// before InitMap runs.
        /// </summary>
        public System.Drawing.Brush DefaultRectangleFill;

        /// <summary>
        /// Polygon outline with the same settings as DefaultRectangleStroke, but a separate Pen
        /// object, so changing one does not change the other.
        /// </summary>
        public System.Drawing.Pen DefaultPolygonStroke;

        /// <summary>
        /// Polygon fill with the same color as DefaultRectangleFill, but a separate Brush object.
        /// </summary>
        public System.Drawing.Brush DefaultPolygonFill;

        /// <summary>
        /// Starts false; nothing in the code shown here sets it.
        /// </summary>
        public bool GEInited = false;

        /// <summary>
        /// POI搜索缓存当前图层上原有的样式
        /// </summary>
        private Dictionary<string, List<GalbeRoMarker>> cacheOriginalMarkers = new Dictionary<string, List<GalbeRoMarker>>();

        #region POI搜索相关变量

        /// <summary>
        /// POI搜索关键词
        /// </summary>
        private string poiQueryKeyWords;

        /// <summary>
        /// POI搜索区域
        /// </summary>
        private string poiQueryRegionName;

        /// <summary>
        /// POI搜索范围
        /// </summary>
        private GalbeRoPolygon poiQueryPolygon;

        /// <summary>
        /// POI搜索矩形
        /// </summary>
        private GalbeRoRectangle poiQueryRectangle;

        /// <summary>
        /// POI搜索范围
        /// </summary>
        private string poiQueryRectangleStr;

        /// <summary>
        /// KML搜索POI的结果
        /// </summary>
        private List<Placemark> poisQueryResult;

        /// <summary>
        /// POI搜索结果数量
        /// </summary>
        private int poiQueryCount = 0;

        /// <summary>
        /// 搜索搜索过程
        /// </summary>
        private global::QueryProgressDelegate queryProgressEvent = null;

        /// <summary>
        /// 用于记录POI查询开始时间
        /// </summary>
        private TimeSpan ts1;

        /// <summary>
        /// 用于记录POI查询结束时间
        /// </summary>
        private TimeSpan ts2;

        /// <summary>
        /// 当前的查询索引
        /// </summary>
        private int currentSearchIndex = 0;

        /// <summary>
        /// General counter kept with the POI search state; it starts at 0.
        /// </summary>
        private int count = 0;

        #endregion

        /// <summary>
        /// 接边图幅比例尺
        /// </summary>
        private string lastSheetLinesScale = "";

        #region 控件

        /// <summary>
        /// Child controls for the map, tabs, toolbar, layer tree and POI panels. The event handlers
        /// and setup methods reach them through these fields, so they must exist before any of
        /// those run.
        /// </summary>
        private FC.GEPluginCtrls.GEWebBrowser geWebBrowser;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ExpandablePanel expandablePanel2;
        private GalbeRo.WindowsForms.GalbeRoControl gMapControl;
        private DevComponents.DotNetBar.SuperTooltip superTooltip;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem superTabItem1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox queryResultList;
        private DevComponents.DotNetBar.ButtonX queryBySouSouButton;
        private DevComponents.DotNetBar.Controls.TextBoxX queryText;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.ButtonX gotoButton;
        private DevComponents.DotNetBar.Controls.TextBoxX latCurrentText;
        private DevComponents.DotNetBar.Controls.TextBoxX lngCurrentText;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        private System.Windows.Forms.ComboBox CBX_AdministrativeDivision2;
        private System.Windows.Forms.ComboBox CBX_AdministrativeDivision1;
        private System.Windows.Forms.ComboBox CBX_AdministrativeDivision0;
        private DevComponents.DotNetBar.SuperTabItem superTabItem3;
        private System.Windows.Forms.Label label4;
        private DevComponents.DotNetBar.Controls.GroupPanel gpbx_SelectKMLPolygon;
        private DevComponents.DotNetBar.ButtonX zoomInButtonX;
        private DevComponents.DotNetBar.ButtonX zoomOutButtonX;
        private DevComponents.DotNetBar.ButtonX latlngFormatChange;
        private DevComponents.DotNetBar.ButtonX updateGoogleSatVersionButton;
        private DevComponents.DotNetBar.Controls.ComboBoxEx googleStreetVersionComboBoxEx;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.DotNetBar.Controls.ComboBoxEx googleSatVersionComboBoxEx;
        private DevComponents.DotNetBar.Controls.SwitchButton googleVersionSwitchButton;
        private System.Windows.Forms.PictureBox progressPic;
        private DevComponents.DotNetBar.Controls.GroupPanel historyMapGroupPanel;
        private DevComponents.DotNetBar.ButtonX refreshButtonX;
        private DevComponents.DotNetBar.Validator.Highlighter highlighter;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel4;
        private DevComponents.DotNetBar.SuperTabItem superTabItem4;
        private DevComponents.DotNetBar.Controls.CheckBoxX GCJ02ToWGS84CheckBoxX;
        private DevComponents.DotNetBar.Controls.CheckBoxX WGS84ToGCJ02CheckBoxX;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevComponents.DotNetBar.Controls.TextBoxX latText;
        private DevComponents.DotNetBar.Controls.TextBoxX lngText;
        private System.Windows.Forms.Label label7;
        private DevComponents.DotNetBar.Controls.TextBoxX rectifyResultTextBoxX;
        private DevComponents.DotNetBar.ButtonX rectifyGotoButtonX;
        private DevComponents.DotNetBar.ButtonX rectifyRestultGotoButtonX;
        private DevComponents.DotNetBar.ButtonX rectifyButtonX;
        private DevComponents.DotNetBar.ButtonX rectifyAboutButtonX;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem barProject;
        private DevComponents.DotNetBar.ButtonItem barCordsRectify;
        private DevComponents.DotNetBar.ButtonItem barAddPin;
        private DevComponents.DotNetBar.ButtonItem buttonItem9;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevComponents.DotNetBar.ButtonItem barDrawLine;
        private DevComponents.DotNetBar.ButtonItem barBuildOverview;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.AdvTree.AdvTree layersControlTree;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.AdvTree.Node node4;
        private DevComponents.DotNetBar.ElementStyle elementStyle4;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle3;
        private DevComponents.DotNetBar.ButtonX openReadFileFormButtonX;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ButtonX clearAllButtonX;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.ElementStyle elementStyle5;
        private DevComponents.DotNetBar.ElementStyle elementStyle6;
        private DevComponents.DotNetBar.ButtonX infoButtonX;
        private DevComponents.DotNetBar.ButtonItem barReadFile;
        private DevComponents.DotNetBar.Controls.GroupPanel cityChangeGroupPanel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cityChangeComboBoxEx;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem8;
        private DevComponents.DotNetBar.ButtonX currentLatLonButton;
        private DevComponents.DotNetBar.ButtonX currentLatlngButtonX;
        private DevComponents.DotNetBar.ButtonItem barLayerControl;
        private DevComponents.DotNetBar.ButtonItem barPOIDownload;
        private DevComponents.DotNetBar.SwitchButtonItem barDrawGrid;
        private DevComponents.DotNetBar.ButtonItem barGE;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter2;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private System.Windows.Forms.Label label8;
        private DevComponents.DotNetBar.Controls.TextBoxX poiKeywordTextBoxX;
        private System.Windows.Forms.Label poiInfoLabel;
        private System.Windows.Forms.ComboBox administrativeDivisionComboBox2;
        private System.Windows.Forms.ComboBox administrativeDivisionComboBox1;
        private System.Windows.Forms.ComboBox administrativeDivisionComboBox0;
        private System.Windows.Forms.ComboBox poiQueryTypeComboBox;
        private System.Windows.Forms.Panel administrativeDivisionPanel;
        private System.Windows.Forms.PictureBox poiQueryWaitPic;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevComponents.DotNetBar.Controls.DataGridViewX poiResultDataGridViewX;
        private DevComponents.DotNetBar.ButtonX poiExportButtonX;
        private DevComponents.DotNetBar.ButtonX poiClearButtonX;
        private DevComponents.DotNetBar.ButtonX poiStopQueryButtonX;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AddressColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TelColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CategoryColumn;
        private DevComponents.DotNetBar.ButtonX rectDownloadButtonX;
        private DevComponents.DotNetBar.ButtonX polyDownloadButtonX;
        private DevComponents.DotNetBar.ButtonX kmlDownloadButtonX;
        private System.Windows.Forms.Panel regionDownloadPanel;
        private DevComponents.DotNetBar.ButtonItem barGpx;
        private DevComponents.DotNetBar.ButtonItem barServicePublish;
        private DevComponents.DotNetBar.ButtonX btn_DonwoadByKML;
        private DevComponents.DotNetBar.ButtonX btn_cancelDownlodByKML;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbx_SelectKML;
        private DevComponents.DotNetBar.Controls.TextBoxX poiResultSearchTextBoxX;
        private DevComponents.DotNetBar.ButtonX poiResultSearchButtonX;
        private DevComponents.DotNetBar.ButtonX queryAddressButtonX;
        private DevComponents.DotNetBar.Controls.TextBoxX addressTextBoxX;
        private DevComponents.DotNetBar.ButtonX fullExtentButtonX;
        private DevComponents.DotNetBar.ButtonX panButtonX;
        private DevComponents.DotNetBar.ButtonX clearButtonX;
        private DevComponents.DotNetBar.ButtonItem barHotText;
        private DevComponents.DotNetBar.ButtonX copyCurrentLaLngButtonX;
        private DevComponents.DotNetBar.ButtonX cordsRectifyButtonX;
        private DevComponents.DotNetBar.Controls.CheckBoxX useBaiduPoiCheckBoxX;
        private DevComponents.DotNetBar.Controls.CheckBoxX useTencentPoiCheckBoxX;
        private System.Windows.Forms.Label poiRectifyTypeLabel;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx markerStyleComboBoxEx;
        private System.Windows.Forms.GroupBox layerStyleGroupBox;
        private System.Windows.Forms.Label label9;
        private DevComponents.DotNetBar.ButtonX poiQueryButtonX;
        private DevComponents.DotNetBar.Controls.CheckBoxX poiFilterCheckBoxX;
        private System.Windows.Forms.ComboBox sheetLineDownloadComboBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX useSheetLineDownloadCheckBoxX;
        private DevComponents.DotNetBar.Controls.CheckBoxX dispSheetLineNameCheckBoxX;
        private DevComponents.DotNetBar.ButtonX closePoiPanelButtonX;
        private DevComponents.DotNetBar.ButtonX closeLayerPanelButtonX;

        #endregion

        /// <summary>
        /// The constructor only builds the child controls. The map has no provider, overlays or
        /// default styles until InitMap is called.
        /// </summary>
        public MapTabControl()
        {
            InitializeComponent();
        }

        #region 基本方法

        /// <summary>
        /// Sets up the map for one provider. useCache switches between cached and server-only tile
        /// access, useGrid toggles tile grid lines, and useHistory toggles the history panel when
        /// the provider supports it. The whole body is guarded, so a failure at any step logs,
        /// shows a toast and skips the remaining steps.
        /// </summary>
        public void InitMap(GalbeRoProvider mapProvider, bool useCache, bool useGrid, bool useHistory)
        {
            try
            {
                // The provider must be assigned first, because the next check reads HasHistory
                // from MapControl.MapProvider.
                MapControl.MapProvider = mapProvider;
                MapControl.ShowTileGridLines = useGrid;

                if (MapControl.MapProvider.HasHistory)
                {
                    UseHistory = useHistory;
                }


                // The tile and grid colors come from ApplicationConfig as packed ARGB integers,
                // via Color.FromArgb(int). Each call creates new Pen objects.
                MapControl.EmptyTileBorders = new Pen(Color.FromArgb(ApplicationConfig.NotFoundTileColor));
                MapControl.EmptyTileColor = Color.FromArgb(ApplicationConfig.NotFoundTileColor);
                MapControl.GridBorders = new Pen(Color.FromArgb(ApplicationConfig.GridLineColor));
                MapControl.GridTextColor = new Pen(Color.FromArgb(ApplicationConfig.GridTextColor));
                // Example: useCache true turns the memory cache on and uses ServerAndCache. With
                // false, the memory cache is off and tiles come from the server only.
                MapControl.Manager.UseMemoryCache = useCache;
                MapControl.Manager.Mode = useCache ? AccessMode.ServerAndCache : AccessMode.ServerOnly;

                MapControl.DragButton = MouseButtons.Left;

                // The name must be set before AddLayerToTree below, which reads it for the tree
                // node text.
                defaultMarkersLayer.Name = "默认地标图层";

                // The default layer goes both into the map's Overlays and into customLayers, keyed
                // by its Id. Calling InitMap again on the same instance would hit the same key,
                // Dictionary.Add would throw, and the catch below would report it.
                MapControl.Overlays.Add(defaultMarkersLayer);
                customLayers.Add(defaultMarkersLayer.Id, defaultMarkersLayer);

                // Adds a tree node for the default layer with its current marker count and the
                // blue marker style name, so the layer shows in the layer control.
                AddLayerToTree(defaultMarkersLayer.Name, defaultMarkersLayer.Id, defaultMarkersLayer.Markers.Count, GalbeRoMarkerGoogleType.marker_blue.ToString());

                
                // The block and graphic layers are added to the map but not to customLayers or the
                // layer tree. They are added after the default marker layer, in this order.
                MapControl.Overlays.Add(blockLayer);
                MapControl.Overlays.Add(graphicLayer);

                // Helper lines are shown only while a modifier key is held.
                MapControl.HelperLineOption = HelperLineOptions.ShowOnModifierKey;

                // Rectangle outline is blue at alpha 200 of 255, 2 pixels wide, drawn dashed.
                DefaultRectangleStroke = new Pen(Color.FromArgb(200, Color.Blue));
                DefaultRectangleStroke.Width = 2f;

                //虚线
                DefaultRectangleStroke.DashStyle = DashStyle.Dash;

                // Color.Transparent is white with alpha 0, and FromArgb(20, ...) keeps its RGB.
                // The fill is therefore white at alpha 20 of 255, about 8 percent opacity, which
                // shows the shape without hiding the tiles.
                DefaultRectangleFill = new SolidBrush(Color.FromArgb(20, Color.Transparent));

                DefaultPolygonStroke = new Pen(Color.FromArgb(200, Color.Blue));
                DefaultPolygonStroke.Width = 2f;

                DefaultPolygonStroke.DashStyle = DashStyle.Dash;

                DefaultPolygonFill = new SolidBrush(Color.FromArgb(20, Color.Transparent));

                // Route line is blue at alpha 144 of 255, 2 pixels wide and solid, so routes look
                // different from the dashed rectangle and polygon outlines.
                DefaultRouteStroke = new Pen(Color.FromArgb(144, Color.Blue));
                DefaultRouteStroke.Width = 2f;

                DefaultRouteStroke.DashStyle = DashStyle.Solid;

                // The map control receives these same pen and brush objects. Changing a property
                // on one of them, such as Width, affects both holders.
                MapControl.DefaultRouteStroke = DefaultRouteStroke;
                MapControl.DefaultRectangleStroke = DefaultRectangleStroke;
                MapControl.DefaultRectangleFill = DefaultRectangleFill;
                MapControl.DefaultPolygonStroke = DefaultPolygonStroke;
                MapControl.DefaultPolygonFill = DefaultPolygonFill;

                // Turns on distance display while a route is drawn.
                MapControl.ShowDynamicRouteDistance = true;

                // Events are wired only after provider, overlays and styles are set, so handlers
                // never see a half-configured map.
                InitEvents();

                // Sets the start center and zoom for the given provider as the last step; if an
                // earlier step throws, the view is not positioned.
                InitPositionAndZoomByMapProviderType(mapProvider);
            }
            catch (Exception ex)
            {
                // The exception is logged as a warning and shown to the user as an error toast; it
                // is not rethrown, so the caller cannot tell that setup failed.
                LogUtil.Warn("地图初始化异常",ex);
                PromptUtilX.ErrorX(this, "地图初始化异常: " + ex.Message, 7, eToastPosition.MiddleCenter);
            }
        }

        #endregion

        #region 用到的事件

        /// <summary>
        /// Runs the setup of panels and controls: tab style, province list, the elevation tool, the
        /// default POI query type and toolbar visibility. Any exception is logged and shown as a
        /// toast, and the remaining steps are skipped.
        /// </summary>
        private void MapTabControl_Load(object sender, EventArgs e)
        {
            try
            {
                this.InitSuperTabItem3Style();
                this.FillProvices();
                this.InitGoogleEarthElevationTool();
                // Selects the first POI query type. If the combo box had no items, setting index 0
                // would throw ArgumentOutOfRangeException, which the catch below reports.
                this.poiQueryTypeComboBox.SelectedIndex = 0;
                // When ApplicationConfig.Version equals 1, the service publish toolbar item is
                // hidden; for any other value its visibility is left unchanged.
                if (ApplicationConfig.Version == 1)
                {
                    this.barServicePublish.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Handled the same way as a failure in InitMap: a warning log plus an error toast,
                // with nothing rethrown.
                LogUtil.Warn("地图初始化异常", ex);
                PromptUtilX.ErrorX(this, "地图初始化异常: " + ex.Message, 7, eToastPosition.MiddleCenter);
            }
        }

        

        #endregion
    }
}
