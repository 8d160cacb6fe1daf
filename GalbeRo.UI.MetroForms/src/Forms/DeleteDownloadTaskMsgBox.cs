using System;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// Asks whether to delete a download task. ShowDialog returns Yes when the user confirms;
    /// DeleteDownloadFile then tells whether the task's downloaded files go too.
    /// </summary>
    public class DeleteDownloadTaskMsgBox : DevComponents.DotNetBar.Metro.MetroForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.Controls.CheckBoxX deleteFileCheckBox;
        private DevComponents.DotNetBar.LabelX labelXMsgText;

        public DeleteDownloadTaskMsgBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否同时删除下载的文件
        /// </summary>
        public bool DeleteDownloadFile
        {
            get { return deleteFileCheckBox.Checked; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.deleteFileCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelXMsgText = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnOK.Location = new System.Drawing.Point(214, 66);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "删除";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCancel.Location = new System.Drawing.Point(301, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // deleteFileCheckBox
            // 
            this.deleteFileCheckBox.AutoSize = true;
            this.deleteFileCheckBox.BackColor = System.Drawing.Color.White;
            this.deleteFileCheckBox.ForeColor = System.Drawing.Color.Black;
            this.deleteFileCheckBox.Location = new System.Drawing.Point(15, 40);
            this.deleteFileCheckBox.Name = "deleteFileCheckBox";
            this.deleteFileCheckBox.Size = new System.Drawing.Size(160, 18);
            this.deleteFileCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.deleteFileCheckBox.TabIndex = 0;
            this.deleteFileCheckBox.Text = "同时删除已下载的文件";
            // 
            // labelXMsgText
            // 
            this.labelXMsgText.BackColor = System.Drawing.Color.White;
            this.labelXMsgText.ForeColor = System.Drawing.Color.Black;
            this.labelXMsgText.Location = new System.Drawing.Point(15, 8);
            this.labelXMsgText.Name = "labelXMsgText";
            this.labelXMsgText.Size = new System.Drawing.Size(361, 24);
            this.labelXMsgText.TabIndex = 3;
            this.labelXMsgText.Text = "确定要删除该下载任务吗？";
            // 
            // DeleteDownloadTaskMsgBox
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.CaptionFont = new System.Drawing.Font("宋体", 10f);
            this.ClientSize = new System.Drawing.Size(388, 101);
            this.Controls.Add(this.labelXMsgText);
            this.Controls.Add(this.deleteFileCheckBox);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteDownloadTaskMsgBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "删除下载任务";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 确认删除
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Confirm reports Yes, not OK, as the task list tests for DialogResult.Yes.
            this.DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// 取消删除
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
