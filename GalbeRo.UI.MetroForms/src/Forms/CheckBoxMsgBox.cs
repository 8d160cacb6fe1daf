/*
 * A modal dialog that shows a message, an optional checkbox and OK and Cancel buttons. The caller
 * sets Text and CheckBoxText after construction. On Load the stored message is copied into a
 * word-wrapping label. The label's Resize handler then sizes the panel and the form to the text,
 * and Load recentres the form on its owner. The buttons set DialogResult to Yes or Cancel, and
 * Checked reports the checkbox state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar;
using System.Runtime.CompilerServices;

namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// Modal prompt; read DialogResult and Checked after ShowDialog returns.
    /// </summary>
    public class CheckBoxMsgBox : DevComponents.DotNetBar.Metro.MetroForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.Controls.CheckBoxX CheckBox;
        /// <summary>
        /// Docked to fill panelEx, auto-sized and word-wrapped, so its height follows the message
        /// length and drives the form's height.
        /// </summary>
        private DevComponents.DotNetBar.LabelX labelXMsgText;
        /// <summary>
        /// Hosts the message label; its height comes from the label's Resize handler or from
        /// SetTextHeight.
        /// </summary>
        private DevComponents.DotNetBar.PanelEx panelEx;

        /// <summary>
        /// Set Text (the message) and CheckBoxText before showing it.
        /// </summary>
        public CheckBoxMsgBox()
        {
            // The controls exist once this returns, so Checked, SetTextHeight and
            // SetCheckedBoxVisible can be called straight after construction.
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The null check is needed because InitializeComponent never creates this container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the form's own resources and child
            // controls are released in both cases.
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckBoxMsgBox));
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.CheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelXMsgText = new DevComponents.DotNetBar.LabelX();
            this.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.panelEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnOK.Location = new System.Drawing.Point(214, 66);
            this.btnOK.Name = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52162);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Symbol = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52176);
            this.btnOK.SymbolSize = 13f;
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52182);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCancel.Location = new System.Drawing.Point(301, 66);
            this.btnCancel.Name = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52188);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.Symbol = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52210);
            this.btnCancel.SymbolSize = 13f;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52216);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CheckBox
            // 
            this.CheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CheckBox.AutoSize = true;
            this.CheckBox.BackColor = System.Drawing.Color.White;
            this.CheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CheckBox.ForeColor = System.Drawing.Color.Black;
            this.CheckBox.Location = new System.Drawing.Point(15, 66);
            this.CheckBox.Name = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52222);
            this.CheckBox.Size = new System.Drawing.Size(76, 18);
            this.CheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CheckBox.TabIndex = 3;
            this.CheckBox.Text = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52242);
            // 
            // labelXMsgText
            // 
            this.labelXMsgText.AutoSize = true;
            this.labelXMsgText.BackColor = System.Drawing.Color.White;
            this.labelXMsgText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMsgText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelXMsgText.ForeColor = System.Drawing.Color.Black;
            this.labelXMsgText.Location = new System.Drawing.Point(0, 0);
            this.labelXMsgText.Name = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52254);
            this.labelXMsgText.Size = new System.Drawing.Size(142, 18);
            this.labelXMsgText.TabIndex = 0;
            this.labelXMsgText.Text = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52284);
            this.labelXMsgText.WordWrap = true;
            this.labelXMsgText.Resize += new System.EventHandler(this.labelXMsgText_Resize);
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = System.Drawing.Color.Transparent;
            this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.labelXMsgText);
            this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx.Location = new System.Drawing.Point(15, 3);
            this.panelEx.Name = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52310);
            this.panelEx.Size = new System.Drawing.Size(361, 57);
            this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            this.panelEx.TabIndex = 4;
            this.panelEx.Text = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52328);
            // 
            // CheckBoxMsgBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CaptionFont = new System.Drawing.Font(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52348), 10f);
            this.ClientSize = new System.Drawing.Size(388, 101);
            this.Controls.Add(this.CheckBox);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52356));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52380);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(52412);
            this.Load += new System.EventHandler(this.CheckBoxMsgBox_Load);
            this.panelEx.ResumeLayout(false);
            this.panelEx.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #region 私有成员

        private string bg;
        /// <summary>
        /// InitializeComponent assigns this.Text, so the designer value is stored in bg and becomes
        /// the message unless the caller replaces it. Setting Text after Load does not update the
        /// label.
        /// </summary>
        public override string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bg; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bg = value; }
        }

        /// <summary>
        /// Null until the caller sets it, and read only in Load, so a value set after the form has
        /// loaded does not change the checkbox.
        /// </summary>
        private string bh;
        public string CheckBoxText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bh; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bh = value; }
        }

        /// <summary>
        /// 是否选中了Check选项
        /// </summary>
        public bool Checked
        {
            // Reads the live control, so it is only meaningful before the form is disposed.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return CheckBox.Checked; }
        }

        #endregion

        #region 公有方法

        /// <summary>
        /// 设置文字区域的高度
        /// </summary>
        /// <param name="height"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTextHeight(int height)
        {
            // Setting this height directly is overwritten whenever the label resizes.
            panelEx.Height = height;
        }
        /// <summary>
        /// 显示选中提示
        /// </summary>
        /// <param name="visible"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCheckedBoxVisible(bool visible)
        {
            // Hiding the checkbox does not shrink the form, because the Resize handler still
            // reserves the same space below the message.
            CheckBox.Visible = visible;
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// 确认点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK returns DialogResult.Yes, not OK, so callers must compare against Yes.
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
        }
        /// <summary>
        /// 取消点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form with the caption's close box also gives Cancel, so callers
            // cannot tell the two apart.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Runs whenever AutoSize changes the label's size, including when Load assigns the
        /// message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void labelXMsgText_Resize(object sender, EventArgs e)
        {
            // The label is docked to fill the panel and auto-sized with word wrap, so the panel
            // follows the wrapped text height and the form grows or shrinks with it.
            panelEx.Height = labelXMsgText.Height;
            // The 80 pixels leave room below the message for the checkbox and buttons; a 40-pixel
            // label gives a 120-pixel form.
            base.Height = panelEx.Height + 80;
        }

        #endregion

        /// <summary>
        /// Runs once, before the form is first shown, after the caller's property assignments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckBoxMsgBox_Load(object sender, EventArgs e)
        {
            // Text is overridden to a plain field, so the caller's message never reaches the
            // caption; it is copied into the label here on Load, after the caller has set it and
            // before the form is shown.
            labelXMsgText.Text = Text;
            // When CheckBoxText is null the checkbox keeps the text set in InitializeComponent.
            if (CheckBoxText != null)
            {
                // AutoSize lets the checkbox grow rightward from its left edge to fit a longer
                // caption.
                CheckBox.Text = CheckBoxText;
            }
            // Centring again after the height has changed keeps the resized dialog centred on its
            // owner.
            base.CenterToParent();
        }
    }
}
