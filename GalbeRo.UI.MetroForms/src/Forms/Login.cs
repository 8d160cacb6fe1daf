/*
 * Shows a borderless, screen-centred splash picture with a status line; SetStatus changes that
 * line from any thread and CloseWindow closes the window with an OK result.
 */
using GalbeRo;
using GalbeRo.Business.Util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Forms
{
	public class Login : Form
	{
		private IContainer components = null;

		private Label labelStatus;

		/// <summary>
		/// The start-up splash: the program's picture with a status line at the bottom.
		/// </summary>
		public Login()
		{
			this.InitializeComponent();
		}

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
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Login));
			this.labelStatus = new Label();
			this.SuspendLayout();
			this.labelStatus.AutoSize = true;
			this.labelStatus.BackColor = Color.Transparent;
			this.labelStatus.Font = new Font("Microsoft Sans Serif", 9f);
			this.labelStatus.ForeColor = Color.WhiteSmoke;
			this.labelStatus.Location = new Point(13, 365);
			this.labelStatus.Margin = new Padding(4, 0, 4, 0);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new Size(0, 12);
			this.labelStatus.TabIndex = 2;
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackgroundImage = global::GalbeRo.UI.MetroForms.Properties.Resources.login_2015_final;
			this.BackgroundImageLayout = ImageLayout.None;
			this.ClientSize = new Size(733, 400);
			this.Controls.Add(this.labelStatus);
			this.ForeColor = Color.White;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			this.Margin = new Padding(4);
			this.Name = "Login";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "北斗采集器";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public void CloseWindow()
		{
			this.Close();
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// BeginInvoke posts the change without waiting; until the window handle exists the text is
		/// dropped, and failures are logged rather than thrown.
		/// </summary>
		public void SetStatus(string txt)
		{
			MethodInvoker method = delegate
			{
				this.labelStatus.Text = txt;
			};
			try
			{
				if (base.IsHandleCreated)
				{
					base.BeginInvoke(method);
				}
			}
			catch (Exception ex)
			{
				LogUtil.Error(ex, null);
			}
		}
	}
}
