/*
 * Checks the codes and corners that SheetLineUtil gives to map sheets at several scales, first for
 * single points and then over an area and a triangle. It also drives the map tab in a real window
 * to turn a drawn rectangle into a sheet-based download task. The constructor saves the task
 * database path and points it into a temporary folder. Dispose stops and removes every task,
 * restores the path and deletes the folder. The UI test relies on a WinForms timer that answers
 * each dialog once as it opens, while the test pumps messages.
 */
using System;
using System.Collections.Generic;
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
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// Map-sheet download (分副下载): the sheets of the national topographic map series over an
    /// area, their codes, and a task that downloads them. Tiles come from the stand-in tile
    /// server (stubs/TileServer/start.sh).
    /// </summary>
    public class SheetLineTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sheets" + Path.GetRandomFileName());

        /// <summary>
        /// Field initializers run before the constructor body, so this keeps the path from before
        /// the constructor replaces it.
        /// </summary>
        private readonly string taskDBFile = DownloadTaskFactory.TaskDBFile;

        public SheetLineTests()
        {
            Directory.CreateDirectory(folder);
            DownloadTaskFactory.TaskDBFile = Path.Combine(folder, "DownloadTasks.db");
            GalbeRoProvider.TileImageProxy = DefaultImageProxy.Instance;
        }

        public void Dispose()
        {
            // The loop walks a copy, so it is not disturbed if Remove changes Tasks.
            foreach (DownloadTask task in DownloadTaskFactory.Tasks.ToList())
            {
                DownloadTaskFactory.StopDownload(task);
                DownloadTaskFactory.Remove(task, false);
            }
            DownloadTaskFactory.TaskDBFile = taskDBFile;
            // If the folder cannot be deleted, the test still passes.
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        private static SheetLineTile SheetAt(int scale, double lng, double lat)
        {
            // A box of zero size at the point must fall in exactly one sheet, and Assert.Single
            // returns that sheet.
            return Assert.Single(SheetLineUtil.GetChinaSheetLineTilesByBounds(scale, lng, lat, lng, lat));
        }

        [Fact]
        public void SheetCodesFollowTheNationalNumbering()
        {
            // Beijing: 1:100万 J50 (36°-40°N, 114°-120°E); 1:10万 its first row, fifth column.
            SheetLineTile j50 = SheetAt(100, 116.4, 39.9);
            Assert.Equal("J50", j50.Name);
            Assert.Equal(new PointLatLng(40, 114), j50.TopLeft);
            Assert.Equal(new PointLatLng(36, 120), j50.RightBottom);
            Assert.Equal(new[] { new PointLatLng(40, 114), new PointLatLng(40, 120), new PointLatLng(36, 120), new PointLatLng(36, 114) }, j50.Points);
            // J50 spans 40° to 36°N and 114° to 120°E; at 1:10万 each sheet is 20' by 30', so row 1
            // is 40° to 39°40' and column 5 starts at 114 + 4 × 0.5 = 116°, ending at 116.5°.
            SheetLineTile d = SheetAt(10, 116.4, 39.9);
            Assert.Equal("J50D001005", d.Name);
            Assert.Equal(40, d.TopLeft.Lat, 9);
            Assert.Equal(116, d.TopLeft.Lng, 9);
            Assert.Equal(39 + 2 / 3.0, d.RightBottom.Lat, 9);
            Assert.Equal(116.5, d.RightBottom.Lng, 9);
            // Shanghai lies in H51; the standard's worked example 114°33'45"E 39°22'30"N, a sheet
            // corner at 1:1万, is J50G015010 (a point on a sheet line belongs to the sheet north
            // and east of it).
            Assert.Equal("H51", SheetAt(100, 121.47, 31.23).Name);
            Assert.Equal("J50G015010", SheetAt(1, 114 + 33.75 / 60, 39 + 22.5 / 60).Name);
            // At 1:50万 the sheets are 2° by 3°, so 116.4°E falls in column 1 (114° to 117°) and
            // 39.9°N in row 1 (40° to 38°).
            Assert.Equal("J50B001001", SheetAt(50, 116.4, 39.9).Name);

            // An area across the corner of four 1:100万 sheets, and a triangle in it that keeps
            // off the north-east one.
            List<SheetLineTile> four = SheetLineUtil.GetChinaSheetLineTilesByBounds(100, 113.5, 39.5, 114.5, 40.5);
            Assert.Equal(new[] { "J49", "J50", "K49", "K50" }, four.Select(s => s.Name));
            // PointLatLng takes latitude first. The long side runs from (114.4°E, 39.5°N) to
            // (113.5°E, 40.4°N), so at 114°E it is at 39.9°N, below 40°, and never enters K50.
            MapRoute triangle = new MapRoute(new[] { new PointLatLng(39.5, 113.5), new PointLatLng(39.5, 114.4), new PointLatLng(40.4, 113.5) }, "t");
            Assert.Equal(new[] { "J49", "J50", "K49" }, SheetLineUtil.GetChinaSheetLineTilesByPolygon(100, triangle).Select(s => s.Name));
        }

        /// <summary>
        /// Tile indexes are inclusive at both ends, hence the +1 on each side of the product.
        /// </summary>
        private static long TileCount(GalbeRoProvider source, RectLatLng rect, int z)
        {
            GPoint topLeft = source.Projection.FromLatLngToTileXY(rect.Top, rect.Left, z);
            GPoint bottomRight = source.Projection.FromLatLngToTileXY(rect.Bottom, rect.Right, z);
            return (bottomRight.X - topLeft.X + 1) * (bottomRight.Y - topLeft.Y + 1);
        }

        [Fact]
        public void SheetsOverADrawnRectangleAreDownloadedAsATask()
        {
            GalbeRoProvider source = GalbeRoProviders.GoogleChinaMap;
            // A unique name lets the task be found among every task in DownloadTaskFactory.Tasks.
            string name = "sheets" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Forms already handled are kept here, so each dialog is answered once even though it
            // stays open for several ticks.
            List<Form> answered = new List<Form>();
            List<string> asked = null;
            const int z = 6;

            using (Form window = new Form { ClientSize = new Size(900, 600) })
            using (System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                MapTabControl tab = new MapTabControl { Dock = DockStyle.Fill };
                window.Controls.Add(tab);
                tab.InitMap(source, false, false, false);
                window.Show();
                Application.DoEvents();
                GalbeRoControl map = tab.MapControl;
                // Centred on 40°N 114°E, the map's middle is the corner shared by J49, J50, K49
                // and K50.
                map.Zoom = 7;
                map.Position = new PointLatLng(40, 114);
                Application.DoEvents();

                // Download map and OK; in the new-task form a folder and a level, then OK; the
                // question after the download (export now?) is answered No.
                answerer.Tick += (s, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Except(answered).ToList())
                    {
                        answered.Add(dialog);
                        if (dialog is ChooseDownloadTypeForm)
                        {
                            UiTest.Field<ButtonX>(dialog, "btnOK").PerformClick();
                        }
                        else if (dialog is NewDownloadTaskForm)
                        {
                            NewDownloadTaskForm form = (NewDownloadTaskForm)dialog;
                            asked = form.SheetLineTiles.Select(t => t.Name).ToList();
                            form.tbxTaskName.Text = name;
                            UiTest.Field<TextBox>(form, "tbxStorageDir").Text = folder;
                            // The clicked cell is in column 1, at row z minus the source's minimum
                            // zoom, the row this test uses for level 6.
                            typeof(NewDownloadTaskForm).GetMethod("dataGridViewXLevels_CellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                                .Invoke(form, new object[] { null, new DataGridViewCellEventArgs(1, z - source.MinZoom) });
                            UiTest.Field<ButtonX>(form, "btnOK").PerformClick();
                        }
                        else if (dialog.Modal)
                        {
                            dialog.Close();
                        }
                    }
                };
                // WinForms timers tick inside modal message loops, so the dialogs that the clicks
                // below open are answered while those clicks are still running.
                answerer.Start();

                // 画框下载 across 114°E and 40°N (the map's centre), then 分副下载 at 1:100万.
                Point c = new Point(map.Width / 2, map.Height / 2);
                // This makes a 100-pixel square centred on the map, 50 pixels each way.
                Point a = new Point(c.X - 50, c.Y - 50), b = new Point(c.X + 50, c.Y + 50);
                UiTest.Field<ButtonX>(tab, "rectDownloadButtonX").PerformClick();
                // Down, two moves and up are sent the way a drag delivers them, passing through
                // the centre on the way.
                DownloadScreenTests.Mouse(map, "OnMouseDown", MouseButtons.Left, 1, a);
                DownloadScreenTests.Mouse(map, "OnMouseMove", MouseButtons.Left, 0, c);
                DownloadScreenTests.Mouse(map, "OnMouseMove", MouseButtons.Left, 0, b);
                DownloadScreenTests.Mouse(map, "OnMouseUp", MouseButtons.Left, 1, b);
                Application.DoEvents();
                UiTest.Field<CheckBoxX>(tab, "useSheetLineDownloadCheckBoxX").Checked = true;
                ComboBox scales = UiTest.Field<ComboBox>(tab, "sheetLineDownloadComboBox");
                scales.SelectedItem = "1:100万";
                GalbeRoOverlay sheets = UiTest.Field<GalbeRoOverlay>(tab, "blockLayer");
                // Each sheet over the drawn square becomes one polygon in blockLayer, titled with
                // its code.
                Assert.Equal(new[] { "J49", "J50", "K49", "K50" }, sheets.Polygons.Select(p => p.Title));

                // A double-click on the drawn area, through the sheets over it.
                DownloadScreenTests.Mouse(map, "OnMouseDoubleClick", MouseButtons.Left, 2, c);
                DownloadTask task = null;
                // The task is looked up on each pass until it exists and shows Completed, or 20 s
                // pass; the lambda assigns it so the checks below can read it.
                UiTest.Pump(() => (task = DownloadTaskFactory.Tasks.SingleOrDefault(t => t.Name == name)) != null
                    && task.DisplayStatus == DownloadDisplayStatus.Completed, 20000);

                Assert.Equal(new[] { "J49", "J50", "K49", "K50" }, asked);
                Assert.NotNull(task);
                Assert.Equal(DownloadDisplayStatus.Completed, task.DisplayStatus);
                // The task covers whole sheets rather than the drawn square: J49 and K50 together
                // reach from 108° to 120°E and from 36° to 44°N.
                long expected = TileCount(source, RectLatLng.FromLTRB(108, 44, 120, 36), z);
                Assert.Equal(expected, task.GetLevelTilesCount(z));
                Assert.Equal(expected, task.TileTotal);
                // Reloading the task file shows that the sheet list is saved with the task.
                Assert.Equal(new[] { "J49", "J50", "K49", "K50" }, DownloadTask.LoadFromFile(task.TaskFilePath).SheetLineTiles.Select(s => s.Name));
            }
        }
    }
}
