/*
 * Builds a topmost alert balloon with a logo, a title read from resources, a prompt label and a
 * bottom toolbar holding two buttons and a checkbox. Callers set Info, ShowToolBar and
 * ShowCheckBox, then show the balloon. AlertBalloon_Load copies those values onto the controls.
 * The buttons set DialogResult to Yes or Cancel, and Checked reports the checkbox state
 * afterwards.
 */
namespace GalbeRo
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class AlertBalloon : DevComponents.DotNetBar.Balloon
    {
        private string info;
        /// <summary>
        /// Both flags default to false, so a caller that sets neither gets a balloon with no
        /// buttons and no checkbox.
        /// </summary>
        private bool showToolBar;
        private bool showCheckBox;
        private CheckBoxX CheckBox;
        private Bar bar1;
        private ButtonItem btnCancel;
        private ButtonItem btnOK;
        private Container components;
        private DevComponents.DotNetBar.LabelX labelX1;
        private PictureBox pictureBox1;
        private DevComponents.DotNetBar.LabelX promptInfoLabel;

        /// <summary>
        /// Set Info, ShowToolBar and ShowCheckBox before showing it.
        /// </summary>
        public AlertBalloon()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and only if it
            // exists; base.Dispose runs in every case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are built and resumed at the end, so the
        /// bottom-docked bar1 is placed once; each ResumeLayout and EndInit must stay paired with
        /// its earlier call.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(AlertBalloon));
            this.promptInfoLabel = new DevComponents.DotNetBar.LabelX();
            this.pictureBox1 = new PictureBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.bar1 = new Bar();
            this.CheckBox = new CheckBoxX();
            this.btnOK = new ButtonItem();
            this.btnCancel = new ButtonItem();
            ((ISupportInitialize)this.bar1).BeginInit();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.bar1.SuspendLayout();
            base.SuspendLayout();
            this.promptInfoLabel.BackColor = Color.Transparent;
            this.promptInfoLabel.BackgroundStyle.CornerType = eCornerType.Square;
            this.promptInfoLabel.Location = new Point(100, 0x25);
            this.promptInfoLabel.Name = "promptInfoLabel";
            this.promptInfoLabel.Size = new Size(0xba, 0x48);
            this.promptInfoLabel.TabIndex = 3;
            this.promptInfoLabel.Text = "界面上的任何绿化检测数据将被清空,实时地图也将自动启动,是否启动实时地图浏览功能？";
            this.promptInfoLabel.TextLineAlignment = StringAlignment.Near;
            this.promptInfoLabel.WordWrap = true;
            this.pictureBox1.BackgroundImage = GalbeRo.UI.MetroForms.Properties.Resources.logo_256_t;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Location = new Point(7, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x55, 0x55);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Font = new Font("Times New Roman", 10f, FontStyle.Bold);
            this.labelX1.ForeColor = Color.Navy;
            this.labelX1.Location = new Point(100, 13);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(0x73, 0x12);
            this.labelX1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = manager.GetString("labelX1.Text");
            this.bar1.BackColor = Color.Transparent;
            this.bar1.Controls.Add(this.CheckBox);
            this.bar1.Dock = DockStyle.Bottom;
            this.bar1.Font = new Font("Arial", 9f);
            this.bar1.Items.AddRange(new BaseItem[] { this.btnOK, this.btnCancel });
            this.bar1.Location = new Point(0, 0x6b);
            this.bar1.Name = "bar1";
            this.bar1.Size = new Size(0x121, 0x1b);
            this.bar1.Stretch = true;
            this.bar1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 1;
            this.bar1.TabStop = false;
            this.bar1.Text = "ButtonBar";
            this.CheckBox.AutoSize = true;
            this.CheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            this.CheckBox.Location = new Point(0x63, 3);
            this.CheckBox.Name = "CheckBox";
            this.CheckBox.Size = new Size(0xbb, 20);
            this.CheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.CheckBox.TabIndex = 4;
            this.CheckBox.Text = "不再弹出此提示(可通过配置菜单开启此功能)";
            this.btnOK.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOK.ForeColor = Color.Black;
            this.btnOK.Image = (Image) manager.GetObject("btnOK.Image");
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "开启";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.ForeColor = Color.Black;
            this.btnCancel.Image = (Image) manager.GetObject("btnCancel.Image");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "不开启";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.BackColor2 = Color.FromArgb(0xc9, 0xd9, 0xef);
            this.BackColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.BorderColor = Color.FromArgb(0x65, 0x93, 0xcf);
            this.CaptionFont = new Font("黑体", 8f, FontStyle.Bold);
            this.ClientSize = new Size(0x121, 0x86);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.promptInfoLabel);
            base.Controls.Add(this.labelX1);
            base.Controls.Add(this.bar1);
            this.ForeColor = Color.FromArgb(0x4c, 0x4c, 0x4c);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Location = new Point(0, 0);
            base.Name = "AreaBalloon";
            base.Style = eBallonStyle.Office2007Alert;
            base.TopMost = true;
            this.Load += new EventHandler(this.AlertBalloon_Load);
            ((ISupportInitialize)this.bar1).EndInit();
            this.bar1.ResumeLayout(false);
            this.bar1.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Runs when the balloon loads, so Info, ShowToolBar and ShowCheckBox must be set before it
        /// is shown; changes made afterwards are not applied. A null Info leaves the prompt label
        /// empty, replacing the designer text.
        /// </summary>
        private void AlertBalloon_Load(object sender, EventArgs e)
        {
            this.promptInfoLabel.Text = this.Info;
            this.bar1.Visible = this.ShowToolBar;
            // The checkbox sits inside bar1, so hiding the toolbar hides it too, whatever
            // ShowCheckBox says.
            this.CheckBox.Visible = this.ShowCheckBox;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel is the only other result the two buttons produce, so callers see either Yes
            // or Cancel from a button click.
            base.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Confirm reports Yes, not OK, so callers must test for DialogResult.Yes.
            base.DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Reads the checkbox state even when the checkbox is hidden, in which case it stays false
        /// unless set elsewhere.
        /// </summary>
        public bool Checked
        {
            get
            {
                return this.CheckBox.Checked;
            }
        }

        /// <summary>
        /// Stored only; the value reaches the label when the balloon loads.
        /// </summary>
        public string Info
        {
            get
            {
                return this.info;
            }
            set
            {
                this.info = value;
            }
        }

        public bool ShowCheckBox
        {
            get
            {
                return this.showCheckBox;
            }
            set
            {
                this.showCheckBox = value;
            }
        }

        public bool ShowToolBar
        {
            get
            {
                return this.showToolBar;
            }
            set
            {
                this.showToolBar = value;
            }
        }
    }
}
