/*
 * Holds the fields and lifetime code of a WinForms user control for exporting a map. Its child
 * controls cover level selection, export and save type, save path, compression, colour,
 * projection, rectification, splitting, metadata, marker drawing, thread count, and progress,
 * pause and stop controls. The constructor builds the layout through InitializeComponent and then
 * resolves the coordinate system folder. Dispose releases the component container before passing
 * control to the base class. The public DownloadTask and MapProvider fields let the hosting code
 * supply the task and provider directly.
 */
using System.ComponentModel;
using System.Windows.Forms;
using GalbeRo.Business.Download;
using GalbeRo.Business.Export;
using GalbeRo.CommonTypes;
using GalbeRo.MapProviders;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Validator;
using DevComponents.Editors;

namespace GalbeRo.UI.MetroForms.Controls.Export
{
    public partial class ExportMap : UserControl
    {
        /// <summary>
        /// Container for non-visual components. It can be null, so Dispose tests it before
        /// disposing it.
        /// </summary>
        private IContainer components;
        private Panel groupPanelLevels;
        private GroupBox groupBoxlLevels;
        private ButtonX buttonclear;
        private ButtonX buttonselectall;
        private ButtonX buttonunselect;
        private ComboBoxEx comboexporttype;
        private LabelX labelX9;
        private ComboBoxEx comboBoxsavetype;
        private LabelX labelX1;
        private LabelX labelnote;
        private GroupBox settingGroupBox1;
        private Label compressLevelLabel;
        private TextBox compressLevelTextBox;
        private CheckBox compressCheckBox;
        private SuperTooltip superTooltip;
        private LabelX photoMetricLabelX;
        private ComboBoxEx photoMetricComboBoxEx;
        private Panel savePathPanel;
        private ButtonX buttonbrowse;
        private TextBoxX textBoxsavepath;
        private LabelX labelX4;
        private ProgressBarX progressBarX;
        private ButtonX buttonXStopExport;
        private Highlighter highlighter;
        private LabelX levelCountLabelX;
        private GroupBox settingGroupBox2;
        private LabelX labelX_BlackColor;
        private ColorPickerButton colorPickerButton_BlackColor;
        private ButtonX buttonexport;
        private SliderItem threadCountSlider;
        private LabelItem labelThreads;
        private ButtonX buttonXPauseExport;
        private CheckBox openDirCheckBox;
        private CheckBox offlineBrowseCheckBox;
        private CheckBox isTransparentCheckBox;
        private LinkLabel linkLabel1;
        private LabelX logLabelX;
        private PictureBox infoPictureBox;
        private PanelEx panelEx1;
        private ExpandablePanel advancedSettingsPanel;
        private Panel rectifyPanel;
        private ComboBoxEx rectifyTypeCombox;
        private ComboItem comboItem_RectifyByCenter;
        private ComboItem comboItem_RectifyByTopLeft;
        private ComboItem comboItem_RectifyByRightBottom;
        private LabelX label_RectifyMigrationType;
        private TextBox rectifyYTextBox;
        private LabelX labelX3;
        private TextBox rectifyXTextBox;
        private LabelX labelX2;
        private PictureBox pictureBox2;
        private CheckBox rectifyCheckBox;
        private PictureBox pictureBox3;
        private Panel metaDataPanel;
        private CheckBox worldFileCheckBox;
        private CheckBox createMetaFileCheckBox;
        private Panel blockPanel;
        private CheckBox splitCheckBox;
        private TextBox splitStartCountTextBox;
        private Label splitStartCountLabel;
        private CheckBox buildOfflineSiteCheckBox;
        private Panel prjPanel;
        private PictureBox pictureBox1;
        private Label label1;
        private ComboBoxEx resampleComboBoxEx;
        private ComboItem nearestComboItem;
        private ComboItem bilinearComboItem;
        private ComboItem cubicComboItem;
        private ComboItem cubicSplineComboItem;
        private Label inProjLabel;
        private Label outProjLabel;
        private ButtonX outProjButton;
        private LabelItem labelItem1;
        private ButtonItem outPrjCGCS2000;
        private ButtonItem outPrjWGS84;
        private ButtonItem outPrjXian80;
        private ButtonItem outPrjBeijing54;
        private ButtonItem outPrjGoogleMaps;
        private CheckBox projTransformCheckBox;
        private Panel isDrawMarkerPanel;
        private CheckBox isDrawMakersTextCheckBox;
        private CheckBox isDrawMarkersCheckBox;
        private CircularProgress progressPic;

        private ExportDisplayStyle _dispStyle;

        private string _dstProj;

        private ExportTask _exportTask;

        private bool _hasMarkers;

        /// <summary>
        /// Public and not set by the constructor, so it stays null until the host assigns it. Code
        /// that reads it must handle the unassigned case.
        /// </summary>
        public DownloadTask DownloadTask;

        private ExportParam _exportParam;
        private string csDir;
        private ExportLogDelegate cq;

        /// <summary>
        /// Like DownloadTask, this is a public field that the constructor leaves null until a
        /// caller sets it.
        /// </summary>
        public GalbeRoProvider MapProvider;

        public ExportMap()
        {
            // Runs before csDir is assigned, so any code reached during layout setup still sees
            // csDir as null.
            this.InitializeComponent();
            // The output projection presets and the projection dialog read their .prj files
            // from the coordinate system folder beside the program.
            this.csDir = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "CoordinateSystem");
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true. On the finalizer path,
            // where disposing is false, they may already have been finalized and must not be
            // touched. The null test covers a container that was never created.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Called on both paths, so the base control always releases its own resources, whether
            // Dispose was called explicitly or from a finalizer.
            base.Dispose(disposing);
        }
    }
}
