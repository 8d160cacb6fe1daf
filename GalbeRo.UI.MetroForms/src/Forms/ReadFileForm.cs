/*
 * Lets the user pick an Excel workbook, a KML file or a shapefile and turns its point features
 * into a list of PointLatLngWithProperty, along with a chosen marker style and tooltip mode.
 * inExcelButton_Click first resets the form through prepareFrom and then loads the file. A
 * workbook is kept in a field for the later sheet and column choices, while KML placemarks and
 * shapefile geometries are parsed at once into their own fields. For Excel, choosing a sheet fills
 * the X and Y column lists and the attribute checkboxes from the header row, and getCellRealIndex
 * maps each chosen title back to a column index. btnOK_Click then calls the reader that matches
 * _fileType, stores the points in the FileEntity, raises ReadComplete and closes the dialog with
 * Yes.
 */
namespace GalbeRo.UI.MetroForms.Forms
{
    using GalbeRo.Business.Util;
    using GalbeRo.CommonTypes;
    using GalbeRo.DataProviders.Util;
    using GalbeRo.Util;
    using GalbeRo.WindowsForms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.DotNetBar.Validator;
    using DevComponents.Editors;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Results are kept in one FileEntity object that is created in the constructor and never
    /// replaced, so callers always get the same instance back, even after several files or OK
    /// clicks.
    /// </summary>
    public class ReadFileForm : MetroForm
    {
        private IContainer components;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private System.Windows.Forms.GroupBox inputGroupBox;
        private DevComponents.DotNetBar.PanelEx excelPanelEx;
        private DevComponents.DotNetBar.LabelX sheetLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx YComboBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx sheetComboBox;
        private DevComponents.DotNetBar.LabelX YLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx XComboBox;
        private DevComponents.DotNetBar.LabelX XLabel;
        private System.Windows.Forms.Label inExcelLabel;
        private DevComponents.DotNetBar.ButtonX inExcelButton;
        private System.Windows.Forms.Label supportLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx markerStyleComboBoxEx;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.ComboBoxEx tooltipModeComboBoxEx;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.PanelEx propPanelEx;
        /// <summary>
        /// Draws coloured outlines on invalid controls. InitializeComponent sets its
        /// ContainerControl to this form.
        /// </summary>
        private DevComponents.DotNetBar.Validator.Highlighter highlighter;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Set only when a file with a known extension is opened. prepareFrom does not reset it, so
        /// a rejected file leaves the previous file's type in place.
        /// </summary>
        private FileType _fileType;
        /// <summary>
        /// prepareFrom leaves this object alone. FileName is overwritten by the next accepted file,
        /// and Points and the display options are overwritten by the next OK click.
        /// </summary>
        private FileEntity _fileEntity;
        /// <summary>
        /// Holds the last read result. prepareFrom sets it to an empty list, and btnOK_Click
        /// replaces it with whatever the chosen reader returns, which can be null for KML or
        /// shapefile input.
        /// </summary>
        private List<PointLatLngWithProperty> _finalPoints;
        /// <summary>
        /// The sheet chosen in sheetComboBox, read by getCellRealIndex and readDataFromExcel.
        /// prepareFrom does not clear it.
        /// </summary>
        private ISheet _iSheet;
        /// <summary>
        /// Non-null only after an .xls or .xlsx file has been opened. prepareFrom sets it back to
        /// null.
        /// </summary>
        private IWorkbook _inWorkBook;
        /// <summary>
        /// Placemarks from the last KML file. Null when none has been loaded, which makes
        /// readDataFromKml return null.
        /// </summary>
        private List<KmlPlaceMark> _placeMarks;
        /// <summary>
        /// Geometries from the last shapefile. Null when none has been loaded, which makes
        /// readDataFromShapfile return null.
        /// </summary>
        private List<Geometry> _geos;
        /// <summary>
        /// Header titles of the current sheet, in header order. initProps builds one checkbox from
        /// each entry.
        /// </summary>
        private List<string> _propNames;

        public delegate void ReadCompleteHandler(object sender, EventArgs e);

        /// <summary>
        /// Handlers run while the form is still open, before DialogResult is set to Yes, and any
        /// exception they throw is caught by btnOK_Click.
        /// </summary>
        public event ReadCompleteHandler ReadComplete;

        /// <summary>
        /// A dialog that reads points from an Excel, KML or shapefile file; after it closes with
        /// Yes, FileEntity holds the points with the chosen marker style and tooltip mode.
        /// </summary>
        public ReadFileForm()
        {
            // Must run first, because Init and prepareFrom work on the controls it creates.
            this.InitializeComponent();
            this._fileEntity = new FileEntity();
            this.Init();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the modal dialog with Cancel. FileEntity keeps whatever it held before.
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Reads the points for the chosen file type and copies the points, marker style and
        /// tooltip mode into _fileEntity. It then raises ReadComplete and closes the dialog with
        /// Yes. Any exception while parsing is shown as an error toast, and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Everything from validation to closing sits inside one try. An exception in a reader,
            // in the casts or in a ReadComplete handler is therefore reported as a parse error,
            // and the dialog stays open.
            try
            {
                // The sheet and column checks only apply once a workbook has been loaded. KML and
                // shapefile input skips them.
                if ((_fileType == FileType.Excel) && (_inWorkBook != null))
                {
                    // A workbook whose chosen sheet gave no usable header titles stops here,
                    // because the X and Y lists stay empty and cannot have a selection.
                    if (string.IsNullOrEmpty(inExcelLabel.Text) || (sheetComboBox.SelectedIndex == -1) || (XComboBox.SelectedIndex == -1) || (YComboBox.SelectedIndex == -1))
                    {
                        PromptUtilX.WarnX(this, "请选择EXCEL数据文件！", 5, eToastPosition.MiddleCenter);
                        // The whole input group is outlined in red. The next click that passes
                        // this check clears the outline.
                        highlighter.SetHighlightColor(inputGroupBox, eHighlightColor.Red);
                        return;
                    }
                }
                highlighter.SetHighlightColor(inputGroupBox, eHighlightColor.None);
                // Only the reader that matches the type of the last accepted file runs. The other
                // fields are ignored even if they still hold data.
                if (_fileType == FileType.Excel)
                {
                    _finalPoints = readDataFromExcel();
                }
                else if (_fileType == FileType.Kml)
                {
                    _finalPoints = readDataFromKml();
                }
                else if (_fileType == FileType.Shapfile)
                {
                    _finalPoints = readDataFromShapfile();
                }
                // An empty result only triggers a warning. The empty or null list is still stored
                // and passed on, and the dialog still closes.
                if ((_finalPoints == null) || (_finalPoints.Count <= 0))
                {
                    PromptUtilX.WarnX(this, "解析完成后，共有0个点数据", 5, eToastPosition.MiddleCenter);
                }
                _fileEntity.Points = _finalPoints;
                // SelectedItem is null when nothing is selected. In that case the marker style and
                // tooltip mode already on _fileEntity are left as they were.
                ComboItem styleItem = markerStyleComboBoxEx.SelectedItem as ComboItem;
                if (styleItem != null)
                {
                    // Tag holds the boxed enum value set in GetMarkerStyleItem, so this cast
                    // unboxes it back to the marker type.
                    _fileEntity.MarkerStyle = (GalbeRoMarkerGoogleType)styleItem.Tag;
                }
                ToolTipListItem selectedItem = tooltipModeComboBoxEx.SelectedItem as ToolTipListItem;
                if (selectedItem != null)
                {
                    // The ToolTipListItem objects are the ones created in Init, each wrapping one
                    // MarkerTooltipMode.
                    _fileEntity.TooltipMode = selectedItem.TooltipMode;
                }
                // ReadComplete is raised with null event args, so handlers should read the result
                // from the FileEntity property, not from e.
                if (ReadComplete != null)
                {
                    ReadComplete(this, null);
                }
                // Setting DialogResult on a modal form closes it. Callers test for Yes, not OK.
                base.DialogResult = System.Windows.Forms.DialogResult.Yes;
            }
            catch (Exception exception)
            {
                // The message joins a fixed prefix with the exception text. The error toast uses a
                // longer display value (7) than the warnings (5).
                string message = "解析文件时发生错误，错误原因:" + exception.Message;
                PromptUtilX.ErrorX(this, message, 7, eToastPosition.MiddleCenter);
            }
        }

        /// <summary>
        /// Disposes the designer container only when disposing is true, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Scans the header row (row 0) for the first cell whose text equals value and returns its
        /// column index, or -1 when no header matches. Numeric headers are turned into text with
        /// the invariant culture, the same way sheetComboBox_SelectedIndexChanged builds the column
        /// names, so the two always agree on the text. With two identical headers, the leftmost
        /// column wins.
        /// </summary>
        private short getCellRealIndex(string value)
        {
            // The loop stops before LastCellNum because NPOI's LastCellNum is one past the last
            // cell. Null cells inside the row are skipped, not treated as an error.
            for (short j = this._iSheet.GetRow(0).FirstCellNum; j < this._iSheet.GetRow(0).LastCellNum; j++)
            {
                // GetRow(0) is fetched again on each pass. A title only reaches the combo boxes
                // after sheetComboBox_SelectedIndexChanged has checked that row 0 exists.
                ICell cell = this._iSheet.GetRow(0).GetCell(j);
                if (cell != null)
                {
                    string str;
                    if (cell.CellType.Equals(CellType.Numeric))
                    {
                        double numericCellValue = cell.NumericCellValue;
                        // For example, a header of 12 gives "12" and 1.5 gives "1.5", even in a
                        // culture that writes decimals with a comma.
                        str = numericCellValue.ToString(CultureInfo.InvariantCulture);
                    }
                    else if (cell.CellType.Equals(CellType.String))
                    {
                        str = cell.StringCellValue;
                    }
                    else
                    {
                        // Blank, formula, boolean and error header cells can never be matched.
                        // They are also left out of the column lists.
                        continue;
                    }
                    // string.Equals with one argument is ordinal and case-sensitive, so "Lon" does
                    // not match "lon".
                    if (str.Equals(value))
                    {
                        return j;
                    }
                }
            }
            // Callers use the result unchanged: readDataFromExcel passes -1 on to
            // ExcelUtil.GetPointsFromOneSheet or uses it as a dictionary key.
            return -1;
        }

        /// <summary>
        /// Builds an icon-only list item. Tag carries the enum value that btnOK_Click casts back to
        /// the marker type.
        /// </summary>
        private ComboItem GetMarkerStyleItem(GalbeRoMarkerGoogleType markerType)
        {
            ComboItem item = new ComboItem();
            // The icon is looked up by the enum member's name. For example, Markers_Gold uses the
            // key "Markers_Gold".
            item.Image = IconTool.GetIcon(markerType.ToString());
            item.Tag = markerType;
            return item;
        }

        /// <summary>
        /// Resets the form and fills the marker style and tooltip mode lists. The first entry of
        /// each list is preselected, so btnOK_Click always finds a selected item unless the user
        /// clears it.
        /// </summary>
        private void Init()
        {
            // Runs first so the form starts in the same empty state it returns to before each new
            // file is picked.
            this.prepareFrom();
            // The tall item height leaves room for the marker icon images, which are drawn without
            // text.
            this.markerStyleComboBoxEx.ItemHeight = 40;
            this.markerStyleComboBoxEx.Items.Clear();
            // Items are added in a fixed order. The first, Markers_Gold, becomes the default
            // selection at the end of this list.
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Gold));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_GREEN));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Black_Medium));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Blue_Medium));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Orange_Medium));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Purple_Small));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_White_Large));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Blue));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Yellow));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_PURPLE));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Black_Small));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Blue_Small));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Green_Small));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Orange_Small));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Red_Large));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Dark_Green));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_BROWN));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_YELLOW));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Blue_Large));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Green_Medium));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Orange_Large));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Purple_Medium));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Red_Small));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Green_Large));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Yellow_Large));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_White_Small));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Orange));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Grey));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Bright_Green));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_BLUE));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_RED));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Purple_Large));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Red_Medium));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Blank));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_Yellow_Small));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerA));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerB));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerC));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerD));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerE));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerF));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerG));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerH));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerI));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerJ));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerK));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerL));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerM));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerN));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerO));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerP));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerQ));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerR));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerS));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerT));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerU));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerV));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerW));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerX));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerY));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_markerZ));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_marker0));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_marker1));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_marker2));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_marker3));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_marker4));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_marker5));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_marker6));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_marker7));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_marker8));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_marker9));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_restaurant));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_shopping));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_musical___));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_social));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_kind___));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_museum));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_history));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_sciences));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_nature___));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_generic));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_globe_earth));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_snow));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_exchange));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_convenience___));
            this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.Markers_gas___));
            this.markerStyleComboBoxEx.Refresh();
            this.markerStyleComboBoxEx.SelectedIndex = 0;
            this.tooltipModeComboBoxEx.Items.Clear();
            // DisplayMember tells the combo box which property of each item to show as its text.
            this.tooltipModeComboBoxEx.DisplayMember = "Text";
            this.tooltipModeComboBoxEx.Items.Add(new ToolTipListItem(MarkerTooltipMode.OnlyOnHover));
            this.tooltipModeComboBoxEx.Items.Add(new ToolTipListItem(MarkerTooltipMode.Always));
            this.tooltipModeComboBoxEx.Items.Add(new ToolTipListItem(MarkerTooltipMode.Disable));
            this.tooltipModeComboBoxEx.Refresh();
            // OnlyOnHover, added first, is the default tooltip mode.
            this.tooltipModeComboBoxEx.SelectedIndex = 0;
        }

        /// <summary>
        /// Creates and lays out the controls. It wires five handlers: Click on the OK, Cancel and
        /// file buttons, and SelectedIndexChanged on the sheet and Y combo boxes. XComboBox gets no
        /// handler, so picking an X column checks nothing until a Y column is picked. Sizes are in
        /// pixels and AutoScaleMode is None, so the layout does not scale with system font
        /// settings. For example, the buttons are 0x4b by 0x17, that is 75 by 23, and the client
        /// area is 0x193 by 370, that is 403 by 370.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ReadFileForm));
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.inputGroupBox = new System.Windows.Forms.GroupBox();
            this.excelPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.YComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.sheetLabel = new DevComponents.DotNetBar.LabelX();
            this.sheetComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.YLabel = new DevComponents.DotNetBar.LabelX();
            this.XComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.XLabel = new DevComponents.DotNetBar.LabelX();
            this.inExcelLabel = new System.Windows.Forms.Label();
            this.inExcelButton = new DevComponents.DotNetBar.ButtonX();
            this.supportLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.markerStyleComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tooltipModeComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.propPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            this.label1 = new System.Windows.Forms.Label();
            this.inputGroupBox.SuspendLayout();
            this.excelPanelEx.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnCancel.Font = new Font("微软雅黑", 9f);
            this.btnCancel.Location = new Point(249, 340);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x17);
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.Symbol = "";
            this.btnCancel.SymbolSize = 13f;
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnOK.Font = new Font("微软雅黑", 9f);
            this.btnOK.Location = new Point(0x51, 340);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x4b, 0x17);
            this.btnOK.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Symbol = "";
            this.btnOK.SymbolSize = 13f;
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.inputGroupBox.Controls.Add(this.excelPanelEx);
            this.inputGroupBox.Controls.Add(this.inExcelLabel);
            this.inputGroupBox.Controls.Add(this.inExcelButton);
            this.inputGroupBox.Controls.Add(this.supportLabel);
            this.inputGroupBox.Font = new Font("微软雅黑", 10.5f, FontStyle.Bold);
            this.inputGroupBox.ForeColor = SystemColors.ControlText;
            this.inputGroupBox.Location = new Point(10, 0);
            this.inputGroupBox.Name = "inputGroupBox";
            this.inputGroupBox.Size = new Size(0x181, 0xa2);
            this.inputGroupBox.TabIndex = 0x35;
            this.inputGroupBox.TabStop = false;
            this.inputGroupBox.Text = "文件选择";
            this.excelPanelEx.CanvasColor = SystemColors.Control;
            this.excelPanelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.excelPanelEx.Controls.Add(this.YComboBox);
            this.excelPanelEx.Controls.Add(this.sheetComboBox);
            this.excelPanelEx.Controls.Add(this.XComboBox);
            this.excelPanelEx.Controls.Add(this.sheetLabel);
            this.excelPanelEx.Controls.Add(this.YLabel);
            this.excelPanelEx.Controls.Add(this.XLabel);
            this.excelPanelEx.DisabledBackColor = Color.Empty;
            this.excelPanelEx.Location = new Point(0x18, 0x58);
            this.excelPanelEx.Name = "excelPanelEx";
            this.excelPanelEx.Size = new Size(0x162, 0x41);
            this.excelPanelEx.Style.Alignment = StringAlignment.Center;
            this.excelPanelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.excelPanelEx.Style.Border = eBorderType.SingleLine;
            this.excelPanelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.excelPanelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.excelPanelEx.Style.GradientAngle = 90;
            this.excelPanelEx.TabIndex = 0x2b;
            this.YComboBox.DisplayMember = "Text";
            this.YComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.YComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.YComboBox.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.YComboBox.ForeColor = Color.Black;
            this.YComboBox.FormattingEnabled = true;
            this.YComboBox.ItemHeight = 15;
            this.YComboBox.Location = new Point(0xee, 0x26);
            this.YComboBox.Name = "YComboBox";
            this.YComboBox.Size = new Size(0x5e, 0x15);
            this.YComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.YComboBox.TabIndex = 0x2f;
            this.YComboBox.SelectedIndexChanged += new EventHandler(this.YComboBox_SelectedIndexChanged);
            this.sheetComboBox.DisplayMember = "Text";
            this.sheetComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.sheetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sheetComboBox.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.sheetComboBox.ForeColor = Color.Black;
            this.sheetComboBox.FormattingEnabled = true;
            this.sheetComboBox.ItemHeight = 15;
            this.sheetComboBox.Location = new Point(0x47, 0x16);
            this.sheetComboBox.Name = "sheetComboBox";
            this.sheetComboBox.Size = new Size(0x5e, 0x15);
            this.sheetComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.sheetComboBox.TabIndex = 0x2d;
            this.sheetComboBox.SelectedIndexChanged += new EventHandler(this.sheetComboBox_SelectedIndexChanged);
            this.XComboBox.DisplayMember = "Text";
            this.XComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.XComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.XComboBox.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.XComboBox.ForeColor = Color.Black;
            this.XComboBox.FormattingEnabled = true;
            this.XComboBox.ItemHeight = 15;
            this.XComboBox.Location = new Point(0xee, 6);
            this.XComboBox.Name = "XComboBox";
            this.XComboBox.Size = new Size(0x5e, 0x15);
            this.XComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.XComboBox.TabIndex = 0x2e;
            this.sheetLabel.BackgroundStyle.CornerType = eCornerType.Square;
            this.sheetLabel.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.sheetLabel.Location = new Point(15, 0x16);
            this.sheetLabel.Name = "sheetLabel";
            this.sheetLabel.Size = new Size(0x2a, 0x17);
            this.sheetLabel.TabIndex = 0x2b;
            this.sheetLabel.Text = "sheet";
            this.YLabel.BackgroundStyle.CornerType = eCornerType.Square;
            this.YLabel.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.YLabel.Location = new Point(0xab, 0x26);
            this.YLabel.Name = "YLabel";
            this.YLabel.Size = new Size(0x42, 0x17);
            this.YLabel.TabIndex = 0x30;
            this.YLabel.Text = "Y所在列：";
            this.YLabel.TextAlignment = StringAlignment.Center;
            this.XLabel.BackgroundStyle.CornerType = eCornerType.Square;
            this.XLabel.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.XLabel.Location = new Point(0xab, 6);
            this.XLabel.Name = "XLabel";
            this.XLabel.Size = new Size(0x42, 0x17);
            this.XLabel.TabIndex = 0x2c;
            this.XLabel.Text = "X所在列：";
            this.XLabel.TextAlignment = StringAlignment.Center;
            this.inExcelLabel.Font = new Font("微软雅黑", 9f);
            this.inExcelLabel.Location = new Point(0x77, 60);
            this.inExcelLabel.Name = "inExcelLabel";
            this.inExcelLabel.Size = new Size(260, 0x16);
            this.inExcelLabel.TabIndex = 0x1a;
            this.inExcelLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.inExcelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.inExcelButton.ColorTable = eButtonColor.OrangeWithBackground;
            this.inExcelButton.Font = new Font("微软雅黑", 9f);
            this.inExcelButton.Location = new Point(0x18, 60);
            this.inExcelButton.Name = "inExcelButton";
            this.inExcelButton.Size = new Size(0x59, 0x16);
            this.inExcelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.inExcelButton.Symbol = "";
            this.inExcelButton.SymbolSize = 13f;
            this.inExcelButton.TabIndex = 0x16;
            this.inExcelButton.Text = "选择数据文件";
            this.inExcelButton.Click += new EventHandler(this.inExcelButton_Click);
            this.supportLabel.BackColor = Color.Transparent;
            this.supportLabel.Font = new Font("微软雅黑", 9f);
            this.supportLabel.Location = new Point(0x15, 20);
            this.supportLabel.Name = "supportLabel";
            this.supportLabel.Size = new Size(0x165, 0x25);
            this.supportLabel.TabIndex = 0x1f;
            this.supportLabel.Text = "支持WGS84标准的EXCEL文件、KML文件和ESRI的shapfiles";
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.labelX1);
            this.groupBox1.Controls.Add(this.propPanelEx);
            this.groupBox1.Controls.Add(this.labelX3);
            this.groupBox1.Controls.Add(this.markerStyleComboBoxEx);
            this.groupBox1.Controls.Add(this.labelX2);
            this.groupBox1.Controls.Add(this.tooltipModeComboBoxEx);
            this.groupBox1.Font = new Font("微软雅黑", 10.5f, FontStyle.Bold);
            this.groupBox1.ForeColor = SystemColors.ControlText;
            this.groupBox1.Location = new Point(10, 0xa8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x181, 0xa4);
            this.groupBox1.TabIndex = 0x36;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "显示属性";
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 9f);
            this.label1.Location = new Point(22, 143);
            this.label1.Name = "label1";
            this.label1.Size = new Size(301, 12);
            this.label1.TabIndex = 69;
            this.label1.Text = "";
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelX1.Location = new Point(0x18, 0x16);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(0x8d, 0x17);
            this.labelX1.TabIndex = 0x34;
            this.labelX1.Text = "附加属性(只支持excel)";
            this.propPanelEx.AutoScroll = true;
            this.propPanelEx.CanvasColor = SystemColors.Control;
            this.propPanelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.propPanelEx.DisabledBackColor = Color.Empty;
            this.propPanelEx.Font = new Font("微软雅黑", 9f);
            this.propPanelEx.Location = new Point(0x18, 0x2d);
            this.propPanelEx.Name = "propPanelEx";
            this.propPanelEx.Size = new Size(190, 90);
            this.propPanelEx.Style.Alignment = StringAlignment.Center;
            this.propPanelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.propPanelEx.Style.Border = eBorderType.SingleLine;
            this.propPanelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.propPanelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.propPanelEx.Style.GradientAngle = 90;
            this.propPanelEx.TabIndex = 0x33;
            this.labelX3.BackColor = Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Font = new Font("微软雅黑", 9f);
            this.labelX3.ForeColor = Color.Black;
            this.labelX3.Location = new Point(0xe0, 0x16);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new Size(0x44, 0x17);
            this.labelX3.TabIndex = 0x12;
            this.labelX3.Text = "标注样式";
            this.markerStyleComboBoxEx.DisplayMember = "Text";
            this.markerStyleComboBoxEx.DrawMode = DrawMode.OwnerDrawFixed;
            this.markerStyleComboBoxEx.DropDownStyle = ComboBoxStyle.DropDownList;
            this.markerStyleComboBoxEx.ForeColor = Color.Black;
            this.markerStyleComboBoxEx.FormattingEnabled = true;
            this.markerStyleComboBoxEx.IntegralHeight = false;
            this.markerStyleComboBoxEx.ItemHeight = 0x11;
            this.markerStyleComboBoxEx.Location = new Point(0xe0, 0x2d);
            this.markerStyleComboBoxEx.Name = "markerStyleComboBoxEx";
            this.markerStyleComboBoxEx.Size = new Size(0x38, 0x17);
            this.markerStyleComboBoxEx.Style = eDotNetBarStyle.StyleManagerControlled;
            this.markerStyleComboBoxEx.TabIndex = 0x11;
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Font = new Font("微软雅黑", 9f);
            this.labelX2.ForeColor = Color.Black;
            this.labelX2.Location = new Point(0xe0, 90);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(90, 0x17);
            this.labelX2.TabIndex = 0x10;
            this.labelX2.Text = "提示方式";
            this.tooltipModeComboBoxEx.DisplayMember = "Text";
            this.tooltipModeComboBoxEx.DrawMode = DrawMode.OwnerDrawFixed;
            this.tooltipModeComboBoxEx.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tooltipModeComboBoxEx.Font = new Font("微软雅黑", 9f);
            this.tooltipModeComboBoxEx.ForeColor = Color.Black;
            this.tooltipModeComboBoxEx.FormattingEnabled = true;
            this.tooltipModeComboBoxEx.ItemHeight = 15;
            this.tooltipModeComboBoxEx.Location = new Point(0xe0, 0x72);
            this.tooltipModeComboBoxEx.Name = "tooltipModeComboBoxEx";
            this.tooltipModeComboBoxEx.Size = new Size(0x9a, 0x15);
            this.tooltipModeComboBoxEx.Style = eDotNetBarStyle.StyleManagerControlled;
            this.tooltipModeComboBoxEx.TabIndex = 15;
            this.highlighter.ContainerControl = this;
            base.AutoScaleMode = AutoScaleMode.None;
            base.CaptionFont = new Font("微软雅黑", 10f);
            base.ClientSize = new Size(0x193, 370);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.inputGroupBox);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            this.DoubleBuffered = true;
            this.Font = new Font("微软雅黑", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "ReadFileForm";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "导入线上点";
            this.inputGroupBox.ResumeLayout(false);
            this.excelPanelEx.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Creates one checkbox per header title, stacked 20 px apart. For example, the fourth
        /// title (index 3) is placed at y = 60. The panel scrolls when the list grows taller than
        /// the panel.
        /// </summary>
        private void initProps()
        {
            // Clearing first removes the checkboxes from the previous call, and with them any
            // ticks the user made.
            this.propPanelEx.Controls.Clear();
            int index = 0;
            using (List<string>.Enumerator enumerator = this._propNames.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string propName = enumerator.Current;
                    CheckBoxX checkBox = new CheckBoxX {
                        Font = new Font("微软雅黑", 9f)
                    };
                    checkBox.Style = eDotNetBarStyle.Windows7;
                    checkBox.BackColor = Color.Transparent;
                    // TabIndex follows list order, so tabbing moves through the boxes from top to
                    // bottom.
                    checkBox.TabIndex = index;
                    // Tag keeps the raw header text so readDataFromExcel can look the column up
                    // again. Text is only for display.
                    checkBox.Tag = propName;
                    checkBox.Text = propName;
                    checkBox.Location = new Point(0, index * 20);
                    // Names run prop0, prop1 and so on, in header order.
                    checkBox.Name = "prop" + index;
                    // AutoSize lets a long title widen its box. The panel has AutoScroll on, so
                    // content wider or taller than the panel can be scrolled.
                    checkBox.AutoSize = true;
                    checkBox.BackgroundStyle.Class = "";
                    checkBox.BackgroundStyle.CornerType = eCornerType.Square;
                    this.propPanelEx.Controls.Add(checkBox);
                    index++;
                }
            }
        }

        /// <summary>
        /// Every click starts from a clean form, so the data, sheet list and columns from an
        /// earlier file never mix with the new one. A cancelled dialog leaves the form cleared as
        /// well.
        /// </summary>
        private void inExcelButton_Click(object sender, EventArgs e)
        {
            this.prepareFrom();
            // The dialog is disposed in the finally block whether or not a file was chosen.
            FileDialog dialog = new OpenFileDialog();
            try
            {
                dialog.CheckPathExists = true;
                dialog.CheckFileExists = false;
                dialog.AddExtension = true;
                dialog.ValidateNames = true;
                dialog.Title = "请选择数据文件";
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = true;
                // One filter entry covers all four accepted extensions: .xls, .xlsx, .kml and
                // .shp.
                dialog.Filter = "EXCEL数据文件 (*.xls,*.xlxs)|*.xls;*.xlsx;*.kml;*.shp";
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // Only the workbook constructors read from this stream. The shapefile and
                        // KML readers open the file again by its path. The stream is closed when
                        // the using block ends, after the workbook has been built.
                        using (FileStream inputStream = new FileStream(dialog.FileName, FileMode.Open, FileAccess.Read))
                        {
                            // The extension is matched with string.EndsWith, which is
                            // case-sensitive. A name ending in ".SHP" therefore matches no branch
                            // and reaches the unsupported-file warning.
                            if (dialog.FileName.EndsWith(".shp"))
                            {
                                this._fileType = FileType.Shapfile;
                                // The sheet and column controls only apply to spreadsheets, so
                                // they are disabled for shapefile and KML input. prepareFrom turns
                                // them back on.
                                this.excelPanelEx.Enabled = false;
                                ShapefileGDALReader reader = new ShapefileGDALReader(dialog.FileName);
                                // The geometries are only stored here. readDataFromShapfile turns
                                // them into points when OK is clicked.
                                this._geos = reader.GetAllPoints();
                                if ((this._geos == null) || (this._geos.Count <= 0))
                                {
                                    PromptUtilX.WarnX(this, "未解析出数据", 5, eToastPosition.MiddleCenter);
                                }
                            }
                            else if (dialog.FileName.EndsWith(".xlsx"))
                            {
                                this._fileType = FileType.Excel;
                                // XSSFWorkbook reads the XML-based .xlsx format, and it reads the
                                // whole stream while the stream is still open.
                                this._inWorkBook = new XSSFWorkbook(inputStream);
                            }
                            else if (dialog.FileName.EndsWith(".xls"))
                            {
                                this._fileType = FileType.Excel;
                                // HSSFWorkbook reads the older binary .xls format from the same
                                // open stream.
                                this._inWorkBook = new HSSFWorkbook(inputStream);
                            }
                            else if (dialog.FileName.EndsWith(".kml"))
                            {
                                this._fileType = FileType.Kml;
                                this.excelPanelEx.Enabled = false;
                                // The placemarks are parsed and stored now. readDataFromKml
                                // converts them when OK is clicked.
                                this._placeMarks = KmlUtil.GetPlaceMarksFromKmlFile(dialog.FileName);
                                if ((this._placeMarks == null) || (this._placeMarks.Count <= 0))
                                {
                                    PromptUtilX.WarnX(this, "未解析出数据", 5, eToastPosition.MiddleCenter);
                                }
                            }
                            else
                            {
                                // The return leaves the form in the cleared state set by
                                // prepareFrom, with no file name shown.
                                PromptUtilX.WarnX(this, "仅支持kml或excel文件或shapfiles", 5, eToastPosition.MiddleCenter);
                                return;
                            }
                            // The label text is what btnOK_Click checks to decide whether a
                            // spreadsheet has been chosen.
                            this._fileEntity.FileName = Path.GetFileNameWithoutExtension(dialog.FileName);
                            this.inExcelLabel.Text = "已选择：" + this._fileEntity.FileName;
                            if ((this._fileType == FileType.Excel) && (this._inWorkBook != null))
                            {
                                // Sheets are listed by name, and
                                // sheetComboBox_SelectedIndexChanged looks them up again by that
                                // name.
                                for (int sheetIndex = 0; sheetIndex < this._inWorkBook.NumberOfSheets; sheetIndex++)
                                {
                                    // The list is filled in workbook order, so list index i is
                                    // sheet i. No sheet is preselected.
                                    this.sheetComboBox.Items.Add(this._inWorkBook.GetSheetName(sheetIndex));
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // Read errors are shown and logged but not rethrown. The form keeps
                        // whatever state was set before the failure.
                        PromptUtilX.ErrorX(this, exception.Message, 7, eToastPosition.MiddleCenter);
                        // Logged with the full exception, while the user only sees its message.
                        LogUtil.Error(exception, null);
                    }
                }
                else
                {
                    this.prepareFrom();
                }
            }
            finally
            {
                if (dialog != null)
                {
                    dialog.Dispose();
                }
            }
        }

        /// <summary>
        /// Resets all per-file state: the readers' results, the combo box contents, the chosen file
        /// label and the property list. It also re-enables the spreadsheet panel. It runs on load
        /// and before each new file is picked.
        /// </summary>
        private void prepareFrom()
        {
            // An empty list rather than null, so btnOK_Click sees a count of zero if no reader
            // replaces it.
            this._finalPoints = new List<PointLatLngWithProperty>();
            this.excelPanelEx.Enabled = true;
            this.inExcelLabel.Text = "";
            this.sheetComboBox.Items.Clear();
            this.sheetComboBox.Text = "";
            this.XComboBox.Items.Clear();
            this.XComboBox.Text = "";
            this.YComboBox.Items.Clear();
            this.YComboBox.Text = "";
            // _iSheet is left as it is. With the sheet list empty, though, no sheet can be chosen
            // again until a workbook is loaded.
            this._inWorkBook = null;
            this._placeMarks = null;
            this._geos = null;
            // _propNames must never be null, because sheetComboBox_SelectedIndexChanged and
            // initProps use it without checking.
            this._propNames = new List<string>();
        }

        /// <summary>
        /// Builds the points from the chosen sheet. X and Y are the column titles picked in the
        /// combo boxes. Each checked property box adds its column to the map of extra attributes.
        /// </summary>
        private List<PointLatLngWithProperty> readDataFromExcel()
        {
            // SelectedItem is the title string added in sheetComboBox_SelectedIndexChanged, so
            // ToString returns the title itself. For example, choosing "lon" when it heads column
            // C gives xIndex 2.
            short xIndex = getCellRealIndex(this.XComboBox.SelectedItem.ToString());
            short yIndex = getCellRealIndex(this.YComboBox.SelectedItem.ToString());
            // Keys are column indexes and values are the header titles of the checked attribute
            // columns.
            Dictionary<short, string> dictionary = new Dictionary<short, string>();
            // The as-cast means only CheckBoxX controls in the panel are considered.
            foreach (object control in this.propPanelEx.Controls)
            {
                CheckBoxX current = control as CheckBoxX;
                if ((current != null) && current.Checked)
                {
                    // The checkbox Tag holds the header text set in initProps. If two checked
                    // boxes resolve to the same column index, Dictionary.Add throws. btnOK_Click
                    // catches that and shows it as a parse error.
                    short propIndex = getCellRealIndex((string) current.Tag);
                    dictionary.Add(propIndex, (string) current.Tag);
                }
            }
            // Row reading and point building happen inside ExcelUtil.GetPointsFromOneSheet. This
            // method only resolves the column indexes.
            return ExcelUtil.GetPointsFromOneSheet(this._iSheet, xIndex, yIndex, dictionary);
        }

        /// <summary>
        /// Keeps only placemarks whose geometry is a Point and uses the first coordinate of each.
        /// Name and description are stored under "name" and "desc" only when they are not empty. A
        /// placemark that throws is logged and skipped, so one bad entry does not stop the import.
        /// Returns null when no KML has been loaded.
        /// </summary>
        private List<PointLatLngWithProperty> readDataFromKml()
        {
            if (this._placeMarks == null)
            {
                return null;
            }
            List<PointLatLngWithProperty> list = new List<PointLatLngWithProperty>();
            foreach (KmlPlaceMark mark in this._placeMarks)
            {
                try
                {
                    // The type check is inside the try, so a placemark whose Geometry is null
                    // throws here and is logged and skipped.
                    if (mark.Geometry.GeoType != GeometryType.Point)
                    {
                        continue;
                    }
                    // When ToPointLatLngs returns no coordinates, indexing the first one throws,
                    // and that placemark is skipped the same way.
                    PointLatLngWithProperty item = new PointLatLngWithProperty {
                        Point = mark.Geometry.ToPointLatLngs()[0]
                    };
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    if (!string.IsNullOrEmpty(mark.Name))
                    {
                        // "name" and "desc" are the only property keys a KML point can get.
                        dictionary.Add("name", mark.Name);
                    }
                    if (!string.IsNullOrEmpty(mark.Description))
                    {
                        dictionary.Add("desc", mark.Description);
                    }
                    item.Properties = dictionary;
                    list.Add(item);
                }
                catch (Exception exception)
                {
                    LogUtil.Error(exception, null);
                }
            }
            // When the file had placemarks but none were points, an empty list comes back rather
            // than null. btnOK_Click warns in both cases.
            return list;
        }

        /// <summary>
        /// Keeps only Point geometries and uses the first coordinate of each, along with the
        /// geometry's own property dictionary. Failures are logged per geometry and skipped.
        /// Returns null when no shapefile has been loaded.
        /// </summary>
        private List<PointLatLngWithProperty> readDataFromShapfile()
        {
            if (this._geos == null)
            {
                return null;
            }
            List<PointLatLngWithProperty> points = new List<PointLatLngWithProperty>();
            foreach (Geometry geometry in this._geos)
            {
                try
                {
                    // Non-point geometries are skipped without a log entry. Only exceptions are
                    // logged.
                    if (geometry.GeoType == GeometryType.Point)
                    {
                        PointLatLngWithProperty item = new PointLatLngWithProperty {
                            Point = geometry.ToPointLatLngs()[0],
                            Properties = geometry.Properties
                        };
                        points.Add(item);
                    }
                }
                catch (Exception exception)
                {
                    LogUtil.Error(exception, null);
                }
            }
            return points;
        }

        /// <summary>
        /// Changing the sheet rebuilds the X and Y lists and the attribute checkboxes from that
        /// sheet's header row. The lists are cleared first, so a sheet with no usable header leaves
        /// them empty and the earlier choices cannot survive.
        /// </summary>
        private void sheetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.XComboBox.Items.Clear();
            this.YComboBox.Items.Clear();
            // An index of -1 means no sheet is chosen, as after the list has been cleared.
            // Returning here avoids reading from a workbook that may be null.
            if (this.sheetComboBox.SelectedIndex == -1)
            {
                return;
            }
            // Cleared so that titles from the previous sheet do not carry over into the new lists.
            this._propNames.Clear();
            // The sheet is fetched by the name shown in the list. Each list entry is a sheet name
            // taken from this workbook.
            this._iSheet = this._inWorkBook.GetSheet(this.sheetComboBox.SelectedItem.ToString());
            // A LastRowNum of 0 means the sheet has at most the header row, so there are no data
            // rows to import.
            if (this._iSheet.LastRowNum <= 0)
            {
                PromptUtilX.WarnX(this, "数据文件中没有点数据", 5, eToastPosition.MiddleCenter);
                return;
            }
            // NPOI's GetRow returns null for a row with no stored cells, such as a first row that
            // was never filled.
            if (this._iSheet.GetRow(0) == null)
            {
                PromptUtilX.WarnX(this, "数据文件第一行没有可用标题", 5, eToastPosition.MiddleCenter);
                return;
            }
            // Cells enumerates only cells that exist, so gaps in the header row produce no
            // entries. Every accepted title goes into X, Y and _propNames in the same order.
            foreach (ICell cell in this._iSheet.GetRow(0).Cells)
            {
                string title = "";
                if (cell.CellType.Equals(CellType.String))
                {
                    title = cell.StringCellValue;
                }
                else if (cell.CellType.Equals(CellType.Numeric))
                {
                    // For example, a numeric title of 3.25 becomes "3.25", the same text that
                    // getCellRealIndex builds when it matches.
                    title = cell.NumericCellValue.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    // At this point title is still empty. Only the cell type shown in the message
                    // tells the user which header was rejected.
                    PromptUtilX.WarnX(this, string.Format("数据文件的某些列标题({0})为空或非文本（当下单元格类型为{1}），请修改后再导入。", title, cell.CellType), 5, eToastPosition.MiddleCenter);
                    continue;
                }
                // Duplicate titles are each added, so the lists can show the same title twice.
                this.XComboBox.Items.Add(title);
                this.YComboBox.Items.Add(title);
                this._propNames.Add(title);
            }
            // The property checkboxes are rebuilt from _propNames, which was cleared above.
            // Checkboxes from a previous sheet are therefore never reused.
            this.initProps();
        }

        /// <summary>
        /// Checks that a sheet and a longitude column are already chosen before the latitude choice
        /// is accepted. The invalid control is highlighted in red and the highlight is cleared once
        /// it is filled.
        /// </summary>
        private void YComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.sheetComboBox.SelectedIndex == -1)
            {
                PromptUtilX.WarnX(this, "请先选择所在的sheet", 5, eToastPosition.MiddleCenter);
                this.highlighter.SetHighlightColor(this.sheetComboBox, eHighlightColor.Red);
                return;
            }
            // Fixing the sheet choice removes its red outline on the next Y selection.
            this.highlighter.SetHighlightColor(this.sheetComboBox, eHighlightColor.None);
            if (this.XComboBox.SelectedIndex == -1)
            {
                PromptUtilX.WarnX(this, "请先选择经度所在的列。", 5, eToastPosition.MiddleCenter);
                this.highlighter.SetHighlightColor(this.XComboBox, eHighlightColor.Red);
                return;
            }
            this.highlighter.SetHighlightColor(this.XComboBox, eHighlightColor.None);
            // Rebuilding the checkboxes here drops any attribute ticks made before the Y column
            // was picked.
            this.initProps();
        }

        /// <summary>
        /// Returns the same object for the form's whole lifetime. btnOK_Click fills it, and callers
        /// read it after ReadComplete or a Yes result.
        /// </summary>
        public FileEntity FileEntity
        {
            get
            {
                return this._fileEntity;
            }
        }
    }
}
