using GalbeRo.Business.GridTool;
using GalbeRo.UI.MetroForms.Forms;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
	public partial class BuildOverviewControl : UserControl
	{
		/// <summary>
		/// Closes the panel through OverviewCommands.Cancel.
		/// </summary>
		private DevComponents.DotNetBar.ButtonX cancelButton;

		private DevComponents.DotNetBar.ButtonX clearLogButton;

		private MetroCommands _Commands;

		/// <summary>
		/// One GDALTool builds the overviews of every file listed here; each OverviewParam carries it
		/// into its worker.
		/// </summary>
		public BuildOverviewControl()
		{
			this.overviewTool = new GDALTool();
			this.InitializeComponent();
			this.InitializeCommandButtons();
		}

		public MetroCommands Commands
		{
			get { return this._Commands; }
			set
			{
				// Assigning the same instance again changes nothing.
				if (value != this._Commands)
				{
					MetroCommands oldValue = this._Commands;
					this._Commands = value;
					this.OnCommandsChanged(oldValue, value);
				}
			}
		}

		/// <summary>
		/// Binds the close button to OverviewCommands.Cancel; a null value unbinds it.
		/// </summary>
		protected virtual void OnCommandsChanged(MetroCommands oldValue, MetroCommands newValue)
		{
			if (newValue != null)
			{
				this.cancelButton.Command = newValue.OverviewCommands.Cancel;
			}
			else
			{
				this.cancelButton.Command = null;
			}
		}

		/// <summary>
		/// The close button beside "创建概略" and the clear-log button beside the folder button.
		/// </summary>
		private void InitializeCommandButtons()
		{
			this.cancelButton = new DevComponents.DotNetBar.ButtonX();
			this.clearLogButton = new DevComponents.DotNetBar.ButtonX();
			this.panelEx1.SuspendLayout();
			this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.cancelButton.Font = new System.Drawing.Font("微软雅黑", 10f);
			this.cancelButton.Location = new System.Drawing.Point(275, 227);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(79, 25);
			this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cancelButton.SymbolSize = 13f;
			this.cancelButton.TabIndex = 34;
			this.cancelButton.Text = "关闭";
			this.clearLogButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.clearLogButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.clearLogButton.Font = new System.Drawing.Font("微软雅黑", 9f);
			this.clearLogButton.Location = new System.Drawing.Point(345, 252);
			this.clearLogButton.Name = "clearLogButton";
			this.clearLogButton.Size = new System.Drawing.Size(29, 25);
			this.clearLogButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.clearLogButton.Symbol = "\uF014";
			this.clearLogButton.SymbolSize = 13f;
			this.clearLogButton.TabIndex = 35;
			this.clearLogButton.Tooltip = "清空日志";
			this.clearLogButton.Click += new System.EventHandler(clearLogButton_Click);
			this.panelEx1.Controls.Add(this.cancelButton);
			this.panelEx1.Controls.Add(this.clearLogButton);
			this.panelEx1.ResumeLayout(false);
		}
	}
}
