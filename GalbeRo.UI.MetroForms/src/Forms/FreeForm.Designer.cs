using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace GalbeRo.UI.MetroForms.Forms
{
    public class FreeForm : Form
    {
        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The trial notice shown over the main window.
        /// </summary>
        public FreeForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(global::System.Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (FreeForm));
            buttonX3 = new ButtonX();
            buttonX1 = new ButtonX();
            this.SuspendLayout();
            // 
            // buttonX3
            // 
            buttonX3.AccessibleRole = AccessibleRole.PushButton;
            buttonX3.ColorTable = eButtonColor.OrangeWithBackground;
            buttonX3.Location = new global::System.Drawing.Point(155, 236);
            buttonX3.Name = "buttonX3";
            buttonX3.Size = new global::System.Drawing.Size(174, 30);
            buttonX3.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonX3.Symbol = "";
            buttonX3.TabIndex = 56;
            buttonX3.Text = "访问www.rongcloud.cn";
            buttonX3.Font = new System.Drawing.Font("Arial", 12F);
            buttonX3.Click += new System.EventHandler(buttonX3_Click);
            // 
            // buttonX1
            // 
            buttonX1.AccessibleRole = AccessibleRole.PushButton;
            buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            buttonX1.Location = new global::System.Drawing.Point(478, 5);
            buttonX1.Name = "buttonX1";
            buttonX1.Size = new global::System.Drawing.Size(22, 22);
            buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonX1.Symbol = "";
            buttonX1.TabIndex = 57;
            buttonX1.Click += new System.EventHandler(buttonX1_Click);
            // 
            // FreeForm
            // 
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::GalbeRo.UI.MetroForms.Properties.Resources.login_2015;
            this.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new global::System.Drawing.Size(505, 291);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.buttonX3);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new global::System.Windows.Forms.Padding(4);
            this.Name = "FreeForm";
            this.Opacity = 0.9;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private ButtonX buttonX3;
        private ButtonX buttonX1;

        #endregion

        private void buttonX3_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://developer.rongcloud.cn/signup/");
                this.Close();
            }
            catch { }
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
