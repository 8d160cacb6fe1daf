/*
 * Shows a balloon popup with text about reconfiguring the Windows hosts file and offers two
 * actions. A button stores the config key "HowToConfigHosts" as "never" and closes the balloon. A
 * link tries to launch hosts_fix_tool.exe. The balloon is fully opaque while it is active and
 * fades to 75% opacity when it loses focus. InitializeComponent builds the labels, the button and
 * the link, places them in a 344x160 client area, and wires up all four event handlers.
 */
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Forms
{
    public class HowToConfigHostsBalloon : Balloon
    {
        private Container components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private LinkLabel reInitLinkLabel;
        private Label label4;
        private ButtonX buttonX1;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HowToConfigHostsBalloon_Activated(object sender, System.EventArgs e)
        {
            base.Opacity = 1.0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HowToConfigHostsBalloon_Deactivate(object sender, System.EventArgs e)
        {
            base.Opacity = 0.75;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HowToConfigHostsBalloon));
            label1 = new Label();
            label2 = new Label();
            buttonX1 = new ButtonX();
            label3 = new Label();
            reInitLinkLabel = new LinkLabel();
            label4 = new Label();
            base.SuspendLayout();
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(8, 40);
            label1.Name = "label1";
            label1.Size = new Size(307, 12);
            label1.TabIndex = 2;
            label1.Text = "这个功能需要您重新配置Windows的hosts文件";
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(8, 68);
            label2.Name = "label2";
            label2.Size = new Size(169, 12);
            label2.TabIndex = 3;
            label2.Text = "时空一张图客户端会自动完成";
            // buttonX1
            buttonX1.AccessibleRole = AccessibleRole.PushButton;
            buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonX1.Location = new Point(126, 132);
            buttonX1.Name = "buttonX1";
            buttonX1.Size = new Size(97, 20);
            buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            buttonX1.TabIndex = 4;
            buttonX1.Text = "我已经配置过hosts";
            buttonX1.Click += new System.EventHandler(buttonX1_Click);
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(8, 112);
            label3.Name = "label3";
            label3.Size = new Size(109, 12);
            label3.TabIndex = 5;
            label3.Text = "如果还不可以，请点击";
            // reInitLinkLabel
            reInitLinkLabel.AutoSize = true;
            reInitLinkLabel.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            reInitLinkLabel.LinkColor = Color.RoyalBlue;
            reInitLinkLabel.Location = new Point(124, 112);
            reInitLinkLabel.Name = "reInitLinkLabel";
            reInitLinkLabel.Size = new Size(57, 12);
            reInitLinkLabel.TabIndex = 6;
            reInitLinkLabel.TabStop = true;
            reInitLinkLabel.Text = "重新配置";
            reInitLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(reInitLinkLabel_LinkClicked_1);
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(29, 87);
            label4.Name = "label4";
            label4.Size = new Size(281, 12);
            label4.TabIndex = 7;
            label4.Text = "重新配置将使您的系统hosts文件恢复到原始状态！";
            // HowToConfigHostsBalloon
            BackColor = Color.WhiteSmoke;
            base.BorderColor = Color.LightGray;
            base.ClientSize = new Size(344, 160);
            base.Controls.Add(label4);
            base.Controls.Add(reInitLinkLabel);
            base.Controls.Add(label3);
            base.Controls.Add(buttonX1);
            base.Controls.Add(label2);
            base.Controls.Add(label1);
            ForeColor = Color.Black;
            base.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            base.Location = new Point(0, 0);
            base.Name = "HowToConfigHostsBalloon";
            Activated += new System.EventHandler(HowToConfigHostsBalloon_Activated);
            Deactivate += new System.EventHandler(HowToConfigHostsBalloon_Deactivate);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void buttonX1_Click(object sender, System.EventArgs e)
        {
            // The setting is written before Close, so it is stored before the balloon is torn
            // down.
            ApplicationConfig.SetKeyValue("HowToConfigHosts", "never");
            base.Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void reInitLinkLabel_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any exception from starting the tool, such as the file not being found, is
                // caught and discarded, and the balloon stays open.
                System.Diagnostics.Process.Start("hosts_fix_tool.exe");
            }
            catch
            {
            }
        }
    }
}
