/*
 * Shows the version, the license edition and a home page link in a fixed 800×500 white panel. The
 * constructor builds the controls, then fills the version and license labels once. The license
 * text comes from passing the SN.FastGetRegisterType value through GetLicenseText. Setting
 * Commands binds the back button to the about commands' Cancel, and clicking the link tries to
 * open the home page.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GalbeRo.UI.MetroForms.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// 关于：版本、授权版本和官网。The main window shows it as a panel over the window
    /// (the help button of the shell) and takes it away when its back button runs
    /// AboutCommands.Cancel.
    /// </summary>
    public partial class AboutControl : UserControl
    {
        /// <summary>
        /// The version the program is; the version check compares the server's with it.
        /// </summary>
        private const string ProductVersion = "4.9";

        private const string HomePage = "http://www.mapdownloader.example/";

        MetroCommands _Commands;

        public AboutControl()
        {
            // Must run first: it creates the labels that the next two lines fill, and they would
            // otherwise be null.
            InitializeComponent();

            titleLabel.Text = "版本：" + ProductVersion;
            // Read only at construction, so a registration change made while the control exists
            // does not show here.
            licenseLabel.Text = "授权：" + GetLicenseText(SN.FastGetRegisterType());
        }

        public MetroCommands Commands
        {
            get { return this._Commands; }
            set
            {
                // Setting the same value again skips OnCommandsChanged, so the back button is
                // rebound only on a real change.
                if (value != _Commands)
                {
                    var oldValue = _Commands;
                    _Commands = value;
                    OnCommandsChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Binds the back button to AboutCommands.Cancel; a null value unbinds it.
        /// </summary>
        protected virtual void OnCommandsChanged(MetroCommands oldValue, MetroCommands newValue)
        {
            if (newValue != null)
            {
                backButton.Command = newValue.AboutCommands.Cancel;
            }
            else
            {
                backButton.Command = null;
            }
        }

        /// <summary>
        /// The edition's name, as the main window's title shows it.
        /// </summary>
        private static string GetLicenseText(LicenseType lic)
        {
            // Mapped by enum value, not by name: Profession shows 标准版, Advance shows 专业版, and any
            // value not listed falls to 试用版.
            switch (lic)
            {
                case LicenseType.Promote:
                    return "推广版";
                case LicenseType.Company:
                    return "企业版";
                case LicenseType.Advance:
                    return "专业版";
                case LicenseType.Profession:
                    return "标准版";
                default:
                    return "试用版";
            }
        }

        private void homePageLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Starts the named browser executable with the home page as its argument. If
                // Windows cannot start it, the Win32Exception is swallowed and the click does
                // nothing.
                Process.Start("IExplore.exe", HomePage);
            }
            catch (System.ComponentModel.Win32Exception) { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private ButtonX backButton;
        private PictureBox logoPictureBox;
        private LabelX titleLabel;
        private LabelX licenseLabel;
        private LinkLabel homePageLinkLabel;

        private void InitializeComponent()
        {
            this.backButton = new ButtonX();
            this.logoPictureBox = new PictureBox();
            this.titleLabel = new LabelX();
            this.licenseLabel = new LabelX();
            this.homePageLinkLabel = new LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // backButton
            // 
            this.backButton.ColorTable = eButtonColor.OrangeWithBackground;
            this.backButton.Location = new Point(20, 20);
            this.backButton.Name = "backButton";
            this.backButton.Size = new Size(80, 28);
            this.backButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.backButton.TabIndex = 0;
            this.backButton.Text = "返回";
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Image = global::GalbeRo.UI.MetroForms.Properties.Resources.logo_256_t;
            this.logoPictureBox.Location = new Point(60, 80);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new Size(256, 256);
            this.logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.logoPictureBox.TabIndex = 1;
            this.logoPictureBox.TabStop = false;
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = Color.Transparent;
            this.titleLabel.Font = new Font("Microsoft YaHei", 18F);
            this.titleLabel.Location = new Point(340, 100);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(420, 40);
            this.titleLabel.TabIndex = 2;
            // 
            // licenseLabel
            // 
            this.licenseLabel.BackColor = Color.Transparent;
            this.licenseLabel.Font = new Font("Microsoft YaHei", 11F);
            this.licenseLabel.Location = new Point(340, 150);
            this.licenseLabel.Name = "licenseLabel";
            this.licenseLabel.Size = new Size(420, 28);
            this.licenseLabel.TabIndex = 3;
            // 
            // homePageLinkLabel
            // 
            this.homePageLinkLabel.AutoSize = true;
            this.homePageLinkLabel.Font = new Font("Microsoft YaHei", 11F);
            this.homePageLinkLabel.Location = new Point(340, 190);
            this.homePageLinkLabel.Name = "homePageLinkLabel";
            this.homePageLinkLabel.TabIndex = 4;
            this.homePageLinkLabel.TabStop = true;
            this.homePageLinkLabel.Text = "官网：" + HomePage;
            this.homePageLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.homePageLinkLabel_LinkClicked);
            // 
            // AboutControl
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.licenseLabel);
            this.Controls.Add(this.homePageLinkLabel);
            this.Name = "AboutControl";
            this.Size = new Size(800, 500);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
