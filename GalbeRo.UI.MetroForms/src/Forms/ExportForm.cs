/*
 * Shows a fixed-size dialog that hosts an export panel for one download task. The caller assigns
 * Task before showing the form. On load, the panel receives the task, is initialised in export
 * style, and the task name is appended to the caption. Closing is cancelled while
 * CloseButtonEnabled is false.
 */
using GalbeRo.Business.Download;
using GalbeRo.UI.MetroForms.Controls.Export;
using DevComponents.DotNetBar.Metro;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Forms
{
	public class ExportForm : MetroForm
	{
		/// <summary>
		/// Read once in Load, so changes after the form loads never reach the panel.
		/// </summary>
		public DownloadTask Task;

		private System.ComponentModel.IContainer components;

		private ExportMap exportMap1;

		/// <summary>
		/// Backing field for CloseButtonEnabled; it is false until Load runs.
		/// </summary>
		private bool ce;

		public ExportForm()
		{
			this.InitializeComponent();
		}

		public bool CloseButtonEnabled
		{
			get
			{
				return this.ce;
			}
			set
			{
				this.ce = value;
			}
		}

		private void ExportForm_Load(object sender, EventArgs e)
		{
			// Load always resets this to true, so any value set before the form is shown is
			// overwritten.
			this.CloseButtonEnabled = true;
			this.exportMap1.DownloadTask = this.Task;
			this.exportMap1.Init(ExportDisplayStyle.ForExport);
			// With no task, the panel still initialises and the title stays unchanged.
			if (this.Task != null)
			{
				base.Text = base.Text + tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(84056) + this.Task.Name;
			}
		}

		private void ExportForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Blocks every close attempt, whatever its CloseReason, while CloseButtonEnabled is
			// false.
			if (!this.CloseButtonEnabled)
			{
				e.Cancel = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose, not during
			// finalisation.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
			this.exportMap1 = new ExportMap();
			base.SuspendLayout();
			this.exportMap1.BackColor = Color.Transparent;
			this.exportMap1.Dock = DockStyle.Fill;
			this.exportMap1.ForeColor = Color.Black;
			this.exportMap1.Location = new Point(0, 0);
			this.exportMap1.Name = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(84062);
			this.exportMap1.Size = new Size(543, 404);
			this.exportMap1.TabIndex = 1;
			base.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.FromArgb(239, 239, 242);
			base.CaptionFont = new Font(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(84086), 10f);
			base.ClientSize = new Size(543, 404);
			base.Controls.Add(this.exportMap1);
			this.DoubleBuffered = true;
			this.Font = new Font(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(84094), 9f);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Icon = (Icon)componentResourceManager.GetObject(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(84102));
			base.MaximizeBox = false;
			base.Name = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(84126);
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(84150);
			this.FormClosing += new FormClosingEventHandler(this.ExportForm_FormClosing);
			this.Load += new EventHandler(this.ExportForm_Load);
			base.ResumeLayout(false);
		}
	}
}
