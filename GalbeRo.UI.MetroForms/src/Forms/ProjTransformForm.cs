/*
 * A form that holds a single ProjTransformControl docked to fill its 978x492 client area, with
 * double buffering on. The window icon is loaded from resources but hidden by ShowIcon = false.
 * Disposal releases the components container when it exists, then the base form.
 */
using GalbeRo.UI.MetroForms.Controls;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Forms
{
    public class ProjTransformForm : OfficeForm
    {
        private Container components = null;
        private ProjTransformControl projTransformControl1;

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
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjTransformForm));
            this.projTransformControl1 = new GalbeRo.UI.MetroForms.Controls.ProjTransformControl();
            this.SuspendLayout();
            this.projTransformControl1.BackColor = Color.FromArgb(239, 239, 242);
            this.projTransformControl1.Dock = DockStyle.Fill;
            this.projTransformControl1.Font = new Font("微软雅黑", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.projTransformControl1.Location = new Point(0, 0);
            this.projTransformControl1.Name = "mapTreeControl1";
            this.projTransformControl1.Size = new Size(978, 492);
            this.projTransformControl1.TabIndex = 0;
            base.AutoScaleBaseSize = new Size(6, 14);
            base.ClientSize = new Size(978, 492);
            base.Controls.Add(projTransformControl1);
            this.DoubleBuffered = true;
            base.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            base.Name = "ProjTransformForm";
            base.ShowIcon = false;
            this.Text = "投影转换";
            this.ResumeLayout(false);
        }
    }
}
