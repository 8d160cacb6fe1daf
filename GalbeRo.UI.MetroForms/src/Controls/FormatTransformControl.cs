/*
 * Converts user-chosen raster files to a chosen format and folder, running each file on its own
 * BackgroundWorker through one shared GDALTool. The convert button maps the combo box text to a
 * GridFormat and extension, builds each destination path and counts started workers. Each
 * completion decrements that count, restores the idle UI at zero and writes timestamped results to
 * the log box. GDAL progress callbacks from worker threads are marshalled back to update the
 * progress label.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalbeRo.Business.GridTool;
using GalbeRo.UI.MetroForms.Forms;
using DevComponents.DotNetBar;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class FormatTransformControl : UserControl
    {
        /// <summary>
        /// Created once in the constructor and handed to every TransformParam, so all workers
        /// started by one click call the same object at the same time.
        /// </summary>
        GDALTool formatTool;

        MetroCommands _Commands;

        /// <summary>
        /// Workers started and not yet completed; it is changed only on the UI thread, incremented
        /// in the click handler and decremented in RunWorkerCompleted.
        /// </summary>
        int runningWorkers;

        public FormatTransformControl()
        {
            formatTool = new GDALTool();

            InitializeComponent();

            // These lines must follow InitializeComponent because the controls do not exist before
            // it; index 0 is the GTiff entry.
            progressPic.Visible = false;
            outFormatComboBox.SelectedIndex = 0;
            // The default folder lies under the application base directory and is created only
            // when a conversion starts or the folder is opened.
            outPathTextBox.Text = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Output\\Format"; 
        }

        public MetroCommands Commands
        {
            get { return this._Commands; }
            set
            {
                // Assigning the same object again does nothing, so OnCommandsChanged runs only on
                // a real change.
                if (value != _Commands)
                {
                    var oldValue = _Commands;
                    _Commands = value;
                    OnCommandsChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Binds the close button to the new object's FormatCommands.Cancel, or unbinds it on null;
        /// the old value is ignored.
        /// </summary>
        protected virtual void OnCommandsChanged(MetroCommands oldValue, MetroCommands newValue)
        {
            if (newValue != null)
            {
                cancelButton.Command = newValue.FormatCommands.Cancel;
            }
            else
            {
                cancelButton.Command = null;
            }
        }

        #region 事件处理

        private void addInPathButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.CheckPathExists = true;
                fileDialog.CheckFileExists = false;
                fileDialog.AddExtension = true;
                fileDialog.ValidateNames = true;
                fileDialog.Title = "选择文件";
                fileDialog.FilterIndex = 1;
                fileDialog.RestoreDirectory = true;
                fileDialog.SupportMultiDottedExtensions = true;
                fileDialog.Multiselect = true;
                fileDialog.DefaultExt = "gif";
                fileDialog.Filter =
                    "GTiff files (*.tif;*.tiff)|*.tif;*.tif;*.Tif;*.tiff;*.Tiff;*.TIF;*.TIFF|" +
                    "PNG files (*.png)|*.png;*.Png;*.PNG|" +
                    "JPEG files (*.jpg;*.jpeg)|*.jpg;*.Jpg;*.jpeg;*.Jpeg;*.JPG;*.JPEG|" +
                    "Erdas Imagine files (*.img)|*.img;*.Img;*.IMG|" +
                    "BMP files (*.bmp)|*.bmp;*.Bmp;*.BMP|" +
                    "GIF files (*.gif)|*.gif;*.GIf;*.GIF|" +
                    "所有文件 (*.*)|*.*";
                // Every chosen path is appended as is, even names that do not exist; existing
                // entries are not checked, so a file listed twice is converted twice.
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (var item in fileDialog.FileNames)
                    {
                        inFileListBox.Items.Add(item);
                    }
                }
            }
        }

        private void delInPathButton_Click(object sender, EventArgs e)
        {
            // Walks the selection backwards because each Remove shrinks SelectedItems; a forward
            // loop would skip items or index past the end.
            for (int i = inFileListBox.SelectedItems.Count - 1; i > -1; i--)
            {
                inFileListBox.Items.Remove(inFileListBox.SelectedItems[i]);
            }
        }

        private void outPathButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                folderDialog.ShowNewFolderButton = true;
                if (folderDialog.ShowDialog() == DialogResult.OK)
                {
                    this.outPathTextBox.Text = folderDialog.SelectedPath;
                }
            }
        }

        private void okbutton_Click(object sender, EventArgs e)
        {
            if (inFileListBox.Items != null && inFileListBox.Items.Count > 0)
            {
                if (string.IsNullOrEmpty(this.outPathTextBox.Text))
                {
                    PromptUtilX.WarnX(this, "请确认输出路径！", 5, eToastPosition.TopCenter);
                    return;
                }

                string path = outPathTextBox.Text;
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                GridFormat format = GridFormat.GTiff;
                string fstr = outFormatComboBox.SelectedItem as string;
                string ext = string.Empty;
                // The text must match the designer strings exactly; any other value, including no
                // selection, falls back to GTiff with .tif.
                switch (fstr)
                {
                    case "PNG( .png)":
                        format = GridFormat.PNG;
                        ext = ".png";
                        break;
                    case "JPEG( .jpg)":
                        format = GridFormat.JPEG;
                        ext = ".jpg";
                        break;
                    case "GTiff( .tif)":
                        format = GridFormat.GTiff;
                        ext = ".tif";
                        break;
                    case "Erdas Imagine ( .img)":
                        format = GridFormat.Rasd_Imagine;
                        ext = ".img";
                        break;
                    case "BMP( .bmp)":
                        format = GridFormat.Bmp;
                        ext = ".bmp";
                        break;
                    case "GIF( .gif)":
                        format = GridFormat.Gif;
                        ext = ".gif";
                        break;
                    default:
                        format = GridFormat.GTiff;
                        ext = ".tif";
                        break;
                }

                foreach (var item in inFileListBox.Items)
                {
                    if (item != null)
                    {
                        string src = item as string;
                        // For example C:\in\a.png with JPEG selected becomes the output folder
                        // plus \a.jpg; inputs sharing a base name map to the same destination.
                        string dst = path + "\\" + System.IO.Path.GetFileNameWithoutExtension(src) + ext;
                        var param = new TransformParam(src, dst, format, formatTool);
                        // One worker per file, so all files convert at once; the completion event
                        // cannot run before the increment because it is delivered through this
                        // thread's message loop after the handler returns.
                        var work = new System.ComponentModel.BackgroundWorker();
                        work.DoWork += new DoWorkEventHandler(worker_DoWork);
                        work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
                        work.RunWorkerAsync(param);
                        runningWorkers++;

                        // The busy state is set inside the loop, so only a started worker puts the
                        // control into it.
                        progressPic.Visible = true;
                        this.panelEx1.Cursor = Cursors.WaitCursor;
                        this.okbutton.Enabled = false;
                    }
                }
            }
            else
            {
                PromptUtilX.WarnX(this, "请选择要转换的文件！", 5, eToastPosition.TopCenter);
                return;
            }
        }

        private void openOutPathButton_Click(object sender, EventArgs e)
        {
            string path = this.outPathTextBox.Text;

            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            // Quotes are stripped before wrapping the path in quotes so Explorer receives it as
            // one argument.
            System.Diagnostics.Process.Start("explorer.exe", "\"" + path.Replace("\"", string.Empty) + "\"");
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread; the returned param carries the outcome to the
            // completion handler, and an exception here arrives there as e.Error.
            var param = e.Argument as TransformParam;

            string msg = string.Empty;
            param.IsSuc = param.FormatTool.CreateCopyFromFile(param.SrcFile, param.DstFile, param.DstFormat, string.Empty, false, false, new GDALTool.ProcessDelegate(Progress), ref msg);
            param.Msg = msg;
            e.Result = param;
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it. It restores the idle state
        /// once the last running file ends and logs the status line followed by the GDAL message.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            runningWorkers--;
            if (runningWorkers <= 0)
            {
                runningWorkers = 0;
                progressPic.Visible = false;
                this.panelEx1.Cursor = Cursors.Default;
                this.okbutton.Enabled = true;
            }

            // Checked first because reading e.Result when Error is set throws, so a failed worker
            // logs only the exception message.
            if (e.Error != null)
            {
                Log("转换失败！" + e.Error.Message);
                return;
            }

            var param = e.Result as TransformParam;
            if (param.IsSuc)
            {
                Log("成功转换！文件：" + param.SrcFile);
            }
            else
            {
                Log("转换失败！文件：" + param.SrcFile);
            }
            // The GDAL message is logged after the status line even when empty, which then adds a
            // line holding only the timestamp.
            Log(param.Msg);
        }

        private int Progress(double Complete, IntPtr Message, IntPtr Data)
        {
            if (this.InvokeRequired)
            {
                // GDAL reports from the worker thread; the label is set on the control's thread.
                this.BeginInvoke(new GDALTool.ProcessDelegate(Progress), Complete, Message, Data);
                // BeginInvoke does not wait, so this returns before the label changes; the queued
                // call repeats the work on the UI thread.
                return 1;
            }
            // Complete is shown multiplied by 100, so 0.25 reads as 25%; only a value of exactly
            // 100 shows the finished text.
            if (Complete != 100)
            {
                this.progressLabel.Text = "转换中 ... " + Complete * 100 + "% 完成。";
            }
            else
            {
                this.progressLabel.Text = "转换100%完成。";
            }

            return 1;
        }

        private void Log(string msg)
        {
            // Each entry starts with the local time in the current culture's default format and
            // ends with a newline.
            this.logTextBox.AppendText(string.Format("{0} {1}", DateTime.Now, msg) + Environment.NewLine);
        }

        #endregion

        private void clearLogButton_Click(object sender, EventArgs e)
        {
            this.logTextBox.Text = string.Empty;
            this.progressLabel.Text = string.Empty;
        }

        private bool InitLicense()
        {
            // Returns the SN.Registered result for the FormatTransform and DeskMapEvaluation
            // values unchanged.
            return SN.Registered(Function.FormatTransform, Function.DeskMapEvaluation);
        }
    }
}
