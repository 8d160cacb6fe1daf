/*
 * Drives the real WinForms download screens in process, inside a shown Form, and checks the task
 * they create, its files and its rows. Private fields and event handlers are reached by
 * reflection. The message loop runs through Pump until a condition holds, while a WinForms timer
 * answers each dialog as it appears. The constructor points the static
 * DownloadTaskFactory.TaskDBFile at a fresh temp folder before any task is made; Dispose stops and
 * removes every task, then restores the path. Exceptions thrown on the UI thread are collected and
 * must be none at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GalbeRo.Business.Download;
using GalbeRo.Internals;
using GalbeRo.MapProviders;
using GalbeRo.UI.MetroForms.Controls;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.WindowsForms;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// The download screens as a user goes through them: the new-task form over a rectangle, the
    /// task list ("我的下载任务") showing the task to the end, its preview and its deletion; and the
    /// map tab's rectangle (画框下载) that opens the form. The trial downloads Google China only:
    /// its tiles come from the stand-in tile server (stubs/TileServer/start.sh).
    /// </summary>
    public class DownloadScreenTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance; it holds the task database and the downloaded tile files, and
        /// is deleted in Dispose.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dlscreen" + Path.GetRandomFileName());

        /// <summary>
        /// Captured before the constructor replaces it, so Dispose can put the original path back.
        /// </summary>
        private readonly string taskDBFile = DownloadTaskFactory.TaskDBFile;

        /// <summary>
        /// Exceptions from UI event handlers reach Application.ThreadException instead of failing
        /// the test, so they are gathered here and asserted empty.
        /// </summary>
        private readonly List<Exception> uiErrors = new List<Exception>();

        public DownloadScreenTests()
        {
            Directory.CreateDirectory(folder);
            DownloadTaskFactory.TaskDBFile = Path.Combine(folder, "DownloadTasks.db");
            GalbeRoProvider.TileImageProxy = DefaultImageProxy.Instance;
            Application.ThreadException += OnThreadException;
        }

        public void Dispose()
        {
            Application.ThreadException -= OnThreadException;
            // ToList copies the set first, since Remove changes DownloadTaskFactory.Tasks while it
            // is being walked. Each task is stopped before it is removed, so no download is still
            // writing into the folder when it is deleted.
            foreach (DownloadTask task in DownloadTaskFactory.Tasks.ToList())
            {
                DownloadTaskFactory.StopDownload(task);
                DownloadTaskFactory.Remove(task, false);
            }
            DownloadTaskFactory.TaskDBFile = taskDBFile;
            try
            {
                // A file still held open leaves the folder behind; the IOException is swallowed so
                // cleanup does not fail the test.
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        private void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            uiErrors.Add(e.Exception);
        }

        /// <summary>
        /// Reads a private instance field by name; a renamed field makes GetField return null and
        /// shows up here as a NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Calls a private event handler with a null sender and the given args, as if the control
        /// had raised the event.
        /// </summary>
        private static void Call(object owner, string handler, object args)
        {
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, args });
        }

        /// <summary>
        /// Runs the message loop until the condition holds or the timeout passes; a timeout does
        /// not throw, so callers assert afterwards. With the default 10000 ms and 10 ms sleeps,
        /// that is at most about 1000 rounds. The last DoEvents handles messages queued after the
        /// condition became true.
        /// </summary>
        private static void Pump(Func<bool> until, int timeoutMs = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        [Fact]
        public void ANewTaskIsListedToTheEndPreviewedAndDeletedWithItsFiles()
        {
            // Eight hex characters of a GUID make the name unique, so the task and its .azdb file
            // can be found by name alone.
            string name = "screen" + Guid.NewGuid().ToString("N").Substring(0, 8);
            GalbeRoProvider source = GalbeRoProviders.GoogleChinaMap;
            List<string> dialogs = new List<string>();

            using (Form window = new Form { ClientSize = new Size(1000, 600) })
            using (System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                DownLoadTaskControl list = new DownLoadTaskControl { Dock = DockStyle.Fill };
                window.Controls.Add(list);
                GalbeRoProvider previewed = null;
                string previewedName = null;
                // Records what the list asks the map tab to open when the preview cell is clicked.
                list.OpenTabMapEvent += (provider, taskName) =>
                {
                    previewed = provider;
                    previewedName = taskName;
                };
                window.Show();
                Application.DoEvents();

                // The questions the list asks (export the finished task? delete it?) are answered
                // as a user would: No to the export, Yes with its files to the deletion.
                answerer.Tick += (s, e) =>
                {
                    // OpenForms is copied first, since answering a dialog closes it and changes
                    // that collection. Timer ticks still run inside a modal dialog's own loop, so
                    // the dialog is answered while ShowDialog is blocking.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (dialog is DeleteDownloadTaskMsgBox)
                        {
                            dialogs.Add("delete");
                            Field<CheckBoxX>(dialog, "deleteFileCheckBox").Checked = true;
                            Field<ButtonX>(dialog, "btnOK").PerformClick();
                        }
                        else if (dialog.Modal)
                        {
                            // The title is recorded so the asserts below can check which questions
                            // were asked and in what order.
                            dialogs.Add(dialog.Text);
                            dialog.Close();
                        }
                    }
                };
                answerer.Start();

                bool listOpened = false;
                // The event is static, so it is removed in the finally block; otherwise forms in
                // later tests would call this test's handler.
                OpenDownloadTaskWindowDelegate openList = () => listOpened = true;
                NewDownloadTaskForm.OpenDownloadTaskWindowEvent += openList;
                DownloadTask task;
                try
                {
                    // The form as the map tab opens it after a rectangle is drawn.
                    GalbeRoControl map = new GalbeRoControl { MapProvider = source };
                    NewDownloadTaskForm form = new NewDownloadTaskForm
                    {
                        tbxTaskName = { Text = name },
                        MapControl = map,
                        Param = new NewDownloadTaskParam { MinX = 100, MaxX = 120, MinY = 25, MaxY = 40, CurrentLevel = 4 }
                    };
                    form.Show();
                    Application.DoEvents();
                    Field<TextBox>(form, "tbxStorageDir").Text = folder;
                    DataGridViewX levels = Field<DataGridViewX>(form, "dataGridViewXLevels");
                    foreach (int z in new[] { 3, 4 })
                    {
                        // The level grid has one row per level, starting at MinZoom, with the
                        // level kept in Tag; for MinZoom m, level 3 is row 3 − m. A click on
                        // column 1 of that row selects the level, giving Levels {3, 4} below.
                        Assert.Equal(z, levels.Rows[z - source.MinZoom].Tag);
                        Call(form, "dataGridViewXLevels_CellClick", new DataGridViewCellEventArgs(1, z - source.MinZoom));
                    }
                    Field<ButtonX>(form, "btnOK").PerformClick();
                    // OK closes the form through the message loop, so the loop is pumped until the
                    // form is disposed.
                    Pump(() => form.IsDisposed);
                    Assert.True(form.IsDisposed, "the new-task form did not close");
                    Assert.True(listOpened, "the form did not ask for the task list");
                    task = DownloadTaskFactory.Tasks.Single(t => t.Name == name);
                }
                finally
                {
                    NewDownloadTaskForm.OpenDownloadTaskWindowEvent -= openList;
                }

                // dbPath is kept with forward slashes, so the expected path is changed to match.
                Assert.Equal(Path.Combine(folder, name + ".azdb").Replace('\\', '/'), task.dbPath);
                Assert.Equal(new List<int> { 3, 4 }, task.Levels);
                long total = task.GetLevelTilesCount(3) + task.GetLevelTilesCount(4);
                Assert.Equal(total, task.TileTotal);

                // The row follows the download to 100%.
                DataGridViewX rows = Field<DataGridViewX>(list, "dataGridViewXTasks");
                // The row is looked up by its Tag each time, because rows can be rebuilt while the
                // list refreshes; it gives null once the task is deleted.
                Func<DataGridViewRow> row = () => rows.Rows.Cast<DataGridViewRow>().SingleOrDefault(r => r.Tag == task);
                // Waits for both 100% and the question asked after completion, so the dialog
                // assert does not run before that question appears.
                Pump(() => row() != null && Equals(row().Cells["ProgressBar"].Value, 100) && dialogs.Count > 0);
                Assert.Equal(DownloadDisplayStatus.Completed, task.DisplayStatus);
                Assert.Equal(100, row().Cells["ProgressBar"].Value);
                // Forces a repaint before the column's Text is read.
                rows.Refresh();
                Assert.Equal("100%", ((DataGridViewProgressBarXColumn)rows.Columns["ProgressBar"]).Text);
                // Counts are done/0/total; for a total of 40 the cell reads "40/0/40".
                Assert.Equal(string.Format("{0}/0/{0}", total), row().Cells["countsColumn"].Value);
                Assert.Equal(new[] { "确认提示" }, dialogs);

                // The preview column opens the task's tile file as a map.
                row().Selected = true;
                // Column 2 is the preview cell; it raises OpenTabMapEvent with an AZDBMapProvider
                // over the task's file.
                Call(list, "dataGridViewXTasks_CellClick", new DataGridViewCellEventArgs(2, row().Index));
                AZDBMapProvider preview = Assert.IsType<AZDBMapProvider>(previewed);
                Assert.Equal(name, previewedName);
                Assert.Equal(task.dbPath, preview.DBPath);
                // (40, 100) is the north-west corner of the requested area (MaxY, MinX), so its
                // level-4 tile must be in the downloaded file.
                GPoint corner = source.Projection.FromLatLngToTileXY(40, 100, 4);
                using (PureImage tile = preview.GetTileImage(corner, 4))
                {
                    Assert.NotNull(tile);
                }

                // Deleted with its files: the row, the task and both files go.
                string taskFile = task.TaskFilePath;
                Assert.True(File.Exists(task.dbPath));
                Assert.True(File.Exists(taskFile));
                row().Selected = true;
                // Opens the delete question, which the timer answers with its file box checked.
                Field<ButtonItem>(list, "menuDelete").PerformClick();
                Pump(() => row() == null);
                Assert.Equal(new[] { "确认提示", "delete" }, dialogs);
                Assert.Null(row());
                Assert.DoesNotContain(task, DownloadTaskFactory.Tasks);
                Assert.False(File.Exists(task.dbPath));
                Assert.False(File.Exists(taskFile));
                Assert.Empty(uiErrors);
            }
        }

        /// <summary>
        /// Calls Control's protected mouse method named by what (OnMouseDown, OnMouseMove and so
        /// on) directly, with zero wheel delta, so no real mouse input is needed.
        /// </summary>
        internal static void Mouse(Control control, string what, MouseButtons button, int clicks, Point p)
        {
            typeof(Control).GetMethod(what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(button, clicks, p.X, p.Y, 0) });
        }

        [Fact]
        public void ARectangleDrawnOnTheMapTabIsDoubleClickedIntoTheNewTaskForm()
        {
            GalbeRoProvider source = GalbeRoProviders.GoogleChinaMap;
            List<Form> answered = new List<Form>();
            NewDownloadTaskParam asked = null;
            int levelRows = 0;

            using (Form window = new Form { ClientSize = new Size(900, 600) })
            using (System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                MapTabControl tab = new MapTabControl { Dock = DockStyle.Fill };
                window.Controls.Add(tab);
                tab.InitMap(source, false, false, false);
                window.Show();
                Application.DoEvents();
                GalbeRoControl map = tab.MapControl;
                // A fixed zoom and center give the pixel points below known positions, which
                // FromLocalToLatLng then reports.
                map.Zoom = 4;
                map.Position = new PointLatLng(30, 105);
                Application.DoEvents();

                // Download map (the chooser's first choice) and OK; the new-task form is read and
                // cancelled.
                answerer.Tick += (s, e) =>
                {
                    // Except(answered) handles each dialog only once, because a clicked form can
                    // still be listed in OpenForms on the next tick.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Except(answered).ToList())
                    {
                        if (dialog is ChooseDownloadTypeForm)
                        {
                            answered.Add(dialog);
                            Field<ButtonX>(dialog, "btnOK").PerformClick();
                        }
                        else if (dialog is NewDownloadTaskForm)
                        {
                            answered.Add(dialog);
                            asked = ((NewDownloadTaskForm)dialog).Param;
                            levelRows = Field<DataGridViewX>(dialog, "dataGridViewXLevels").Rows.Count;
                            Field<ButtonX>(dialog, "btnCancel").PerformClick();
                        }
                    }
                };
                answerer.Start();

                // 画框下载, then a drag from a to b and a double-click inside the rectangle.
                Point a = new Point(300, 200), b = new Point(500, 350);
                Field<ButtonX>(tab, "rectDownloadButtonX").PerformClick();
                Mouse(map, "OnMouseDown", MouseButtons.Left, 1, a);
                Mouse(map, "OnMouseMove", MouseButtons.Left, 0, new Point(400, 300));
                Mouse(map, "OnMouseMove", MouseButtons.Left, 0, b);
                Mouse(map, "OnMouseUp", MouseButtons.Left, 1, b);
                Application.DoEvents();
                // Read after the drag and before the double-click, while the view is still the one
                // the rectangle was drawn on.
                PointLatLng nw = map.FromLocalToLatLng(a.X, a.Y), se = map.FromLocalToLatLng(b.X, b.Y);
                Mouse(map, "OnMouseDoubleClick", MouseButtons.Left, 2, new Point(400, 300));
                Pump(() => asked != null);

                // One for the chooser and one for the new-task form.
                Assert.Equal(2, answered.Count);
                Assert.NotNull(asked);
                // Compared to nine decimal places: a's longitude is MinX and its latitude MaxY,
                // b's are MaxX and MinY.
                Assert.Equal(nw.Lng, asked.MinX, 9);
                Assert.Equal(nw.Lat, asked.MaxY, 9);
                Assert.Equal(se.Lng, asked.MaxX, 9);
                Assert.Equal(se.Lat, asked.MinY, 9);
                Assert.Equal(4, asked.CurrentLevel);
                // One row per level from MinZoom to MaxZoom inclusive; for 1 to 18 that is 18
                // rows.
                Assert.Equal(source.MaxZoom.Value - source.MinZoom + 1, levelRows);
                // Cancel in the new-task form must create no task.
                Assert.Empty(DownloadTaskFactory.Tasks);
                Assert.Empty(uiErrors);
            }
        }
    }
}
