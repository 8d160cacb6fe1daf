using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace GalbeRo.UI.MetroForms.Forms
{
    public class LocationByAddressBalloon : DevComponents.DotNetBar.Balloon
    {
        private System.ComponentModel.Container components;

        #region Windows Form Designer generated code

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LocationByAddressBalloon));
            this.queryButton = new DevComponents.DotNetBar.ButtonX();
            this.keywordTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            base.SuspendLayout();
            this.queryButton.AccessibleRole = AccessibleRole.PushButton;
            this.queryButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.queryButton.DialogResult = DialogResult.OK;
            this.queryButton.Location = new Point(158, 41);
            this.queryButton.Name = "queryButton";
            this.queryButton.Size = new Size(75, 23);
            this.queryButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.queryButton.TabIndex = 1;
            this.queryButton.Text = "确定";
            this.queryButton.Click += new EventHandler(queryButton_Click);
            this.keywordTextBoxX.AutoSelectAll = true;
            this.keywordTextBoxX.BackColor = Color.White;
            this.keywordTextBoxX.Border.Class = "TextBoxBorder";
            this.keywordTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.keywordTextBoxX.DisabledBackColor = Color.White;
            this.keywordTextBoxX.ForeColor = Color.Black;
            this.keywordTextBoxX.Location = new Point(12, 42);
            this.keywordTextBoxX.Name = "keywordTextBoxX";
            this.keywordTextBoxX.PreventEnterBeep = true;
            this.keywordTextBoxX.Size = new Size(135, 21);
            this.keywordTextBoxX.TabIndex = 0;
            this.keywordTextBoxX.WatermarkText = "请输入要搜索的文本";
            this.keywordTextBoxX.KeyPress += new KeyPressEventHandler(keywordTextBoxX_KeyPress);
            this.BackColor = Color.WhiteSmoke;
            base.BorderColor = Color.LightGray;
            base.ClientSize = new Size(252, 82);
            base.Controls.Add(this.keywordTextBoxX);
            base.Controls.Add(this.queryButton);
            this.ForeColor = Color.Black;
            base.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            base.Location = new Point(0, 0);
            base.Name = "LocationByAddressBalloon";
            this.Activated += new EventHandler(LocationByAddressBalloon_Activated);
            this.Deactivate += new EventHandler(LocationByAddressBalloon_Deactivate);
            base.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.Controls.TextBoxX keywordTextBoxX;
        private DevComponents.DotNetBar.ButtonX queryButton;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LocationByAddressBalloon_Activated(object sender, System.EventArgs e)
        {
            this.Opacity = 1.0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LocationByAddressBalloon_Deactivate(object sender, System.EventArgs e)
        {
            this.Opacity = 0.75;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void queryButton_Click(object sender, System.EventArgs e)
        {
            if (this.Owner == null)
            {
                return;
            }
            if (this.keywordTextBoxX.Text != "")
            {
                ((frmMain)this.Owner).LocationByAddress(this.keywordTextBoxX.Text);
            }
            else
            {
                PromptUtilX.PromptX(this.Owner, "请输入要搜索的关键字！", 5, DevComponents.DotNetBar.eToastPosition.MiddleCenter);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void keywordTextBoxX_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.queryButton_Click(sender, e);
            }
        }
    }
}
