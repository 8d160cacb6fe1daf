/*
 * A window whose client area is filled by a single RectifyControl for correcting coordinates.
 */
using GalbeRo;
using GalbeRo.UI.MetroForms.Controls;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Forms
{
	public class RectifyLatlngsForm : OfficeForm
	{
		private Container components = null;

		private RectifyControl rectifyControl1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(RectifyLatlngsForm));
			this.rectifyControl1 = new RectifyControl();
			base.SuspendLayout();
			this.rectifyControl1.BackColor = Color.FromArgb(239, 239, 242);
			this.rectifyControl1.Dock = DockStyle.Fill;
			this.rectifyControl1.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.rectifyControl1.Location = new Point(0, 0);
			this.rectifyControl1.Name = "rectifyControl1";
			this.rectifyControl1.Size = new Size(985, 507);
			this.rectifyControl1.TabIndex = 0;
			base.AutoScaleBaseSize = new Size(6, 14);
			base.ClientSize = new Size(985, 507);
			base.Controls.Add(this.rectifyControl1);
			this.DoubleBuffered = true;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "RectifyLatlngsForm";
			this.Text = "纠正坐标";
			base.ResumeLayout(false);
		}
	}
}
