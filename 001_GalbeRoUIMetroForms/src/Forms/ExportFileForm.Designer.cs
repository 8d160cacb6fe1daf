namespace GalbeRo.UI.MetroForms.Forms
{
    partial class ExportFileForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevComponents.DotNetBar.Validator.Highlighter highlighter;
        private System.Windows.Forms.CheckBox projTransformCheckBox;
        private DevComponents.DotNetBar.PanelEx prjTrasformPanelEx;
        private DevComponents.DotNetBar.SuperTooltip superTooltip;
        private DevComponents.DotNetBar.PanelEx outPutTypePanel;
        private DevComponents.DotNetBar.Controls.CheckBoxX KMLRadioButton;
        private DevComponents.DotNetBar.Controls.CheckBoxX excelRadioButton;
        private DevComponents.DotNetBar.ButtonX outPathButton;
        private System.Windows.Forms.TextBox outPathTextBox;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX openOutPathButton;
        private DevComponents.DotNetBar.Controls.TextBoxX logTextBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX shpRadioButton;
        private System.Windows.Forms.Label inProjLabel;
        private System.Windows.Forms.Label outProjLabel;
        private DevComponents.DotNetBar.ButtonX outProjButton;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.ButtonItem outPrjCGCS2000;
        private DevComponents.DotNetBar.ButtonItem outPrjWGS84;
        private DevComponents.DotNetBar.ButtonItem outPrjXian80;
        private DevComponents.DotNetBar.ButtonItem outPrjBeijing54;
        private DevComponents.DotNetBar.ButtonItem outPrjGoogleMaps;
        private DevComponents.DotNetBar.ButtonX inProjButton;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.ButtonItem inPrjCGCS2000;
        private DevComponents.DotNetBar.ButtonItem inPrjWGS84;
        private DevComponents.DotNetBar.ButtonItem inPrjXian80;
        private DevComponents.DotNetBar.ButtonItem inPrjBeijing54;
        private DevComponents.DotNetBar.ButtonItem inPrjGoogleMaps;
        private DevComponents.DotNetBar.Controls.CheckBoxX GCJ02ToBD09Radio;
        private DevComponents.DotNetBar.Controls.CheckBoxX GCJ02ToWGSRadio;
        private DevComponents.DotNetBar.Controls.CheckBoxX BD09ToGCJ02Radio;
        private DevComponents.DotNetBar.Controls.CheckBoxX WGSToGCJ02Radio;
        private DevComponents.DotNetBar.Controls.CheckBoxX WGSToBD09Radio;
        private DevComponents.DotNetBar.Controls.CheckBoxX BD09ToWGSRadio;
        private System.Windows.Forms.CheckBox rectifyCheckBox;
        private DevComponents.DotNetBar.PanelEx rectifyPanelEx;
        private DevComponents.DotNetBar.Controls.CheckBoxX formatDefaultRadioButton;
        private DevComponents.DotNetBar.Controls.CheckBoxX formatNationalRadioButton;
        private DevComponents.DotNetBar.PanelEx nationalSettingPanelEx;
        private System.Windows.Forms.TextBox categoryTextBox;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.TextBox categoryCodeTextBox;
        private DevComponents.DotNetBar.LabelX labelX5;
        private System.Windows.Forms.TextBox collectPersonTextBox;
        private DevComponents.DotNetBar.ButtonX infoButtonX;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
