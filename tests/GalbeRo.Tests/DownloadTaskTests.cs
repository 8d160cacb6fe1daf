/*
 * Tests the tile download task end to end. A task is built over a latitude/longitude rectangle or
 * polygon, and its tiles are counted per level by the grid calculator. It is then added to the
 * task factory and run until its stop event fires for it. Each test then checks counts and display
 * status, and what the tile file, the data check or an exported task file gives back. An in-memory
 * provider draws one PNG per tile and can be told to refuse tiles or to slow down, so pausing and
 * failure can be driven from the test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using GalbeRo.Business.Download;
using GalbeRo.Internals;
using GalbeRo.MapProviders;
using GalbeRo.Projections;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// The test's own in-memory tile source: each tile is a small PNG drawn for its x, y and zoom;
    /// Refuse makes it throw for the tiles it matches, as a server refusing them; Delay slows each
    /// tile down.
    /// </summary>
    public class InMemoryTileSource : GalbeRoProvider
    {
        /// <summary>
        /// A new id for each instance, so each source has its own Id and Name, which are both built
        /// from it.
        /// </summary>
        private readonly Guid id = Guid.NewGuid();

        /// <summary>
        /// Read by the download threads on each tile request, so it is volatile and a value set on
        /// the test thread reaches them; null refuses nothing.
        /// </summary>
        public volatile Func<GPoint, int, bool> Refuse;

        /// <summary>
        /// Milliseconds that each GetTileImage call sleeps before answering; zero or less adds no
        /// delay.
        /// </summary>
        public int DelayMs;

        public override Guid Id { get { return id; } }

        public override string Name { get { return "InMemoryTiles" + id.ToString("N"); } }

        public override PureProjection Projection { get { return MercatorProjection.Instance; } }

        public override GalbeRoProvider[] Overlays { get { return null; } }

        public static byte[] DrawTile(GPoint pos, int zoom)
        {
            using (Bitmap bitmap = new Bitmap(8, 8))
            using (MemoryStream stream = new MemoryStream())
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // The colour comes from the tile's position, e.g. x = 3, y = 5, zoom 4 gives
                    // red 120, green 200, blue 80. The modulo keeps x and y in 0..255 for
                    // non-negative coordinates. Zoom is not wrapped, so above 12 the blue value
                    // passes 255 and FromArgb throws.
                    graphics.Clear(Color.FromArgb(255, (int)(pos.X * 40 % 256), (int)(pos.Y * 40 % 256), zoom * 20));
                }
                // Encoded as PNG bytes so each request can wrap them in a fresh stream.
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            if (DelayMs > 0)
            {
                Thread.Sleep(DelayMs);
            }
            // Copied once so a switch to null between the check and the call cannot lead to
            // calling null.
            Func<GPoint, int, bool> refuse = Refuse;
            if (refuse != null && refuse(pos, zoom))
            {
                // The exception a refused web request raises; the tests expect the task to count
                // such tiles as failed.
                throw new System.Net.WebException("403 refused");
            }
            // Decoded through the static TileImageProxy, which the test constructor sets.
            return TileImageProxy.FromStream(new MemoryStream(DrawTile(pos, zoom)));
        }
    }

    public class DownloadTaskTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own random folder and
        /// task database.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dltest" + Path.GetRandomFileName());

        public DownloadTaskTests()
        {
            Directory.CreateDirectory(folder);
            // Static setting, so it must point at this test's database before any task is added.
            DownloadTaskFactory.TaskDBFile = Path.Combine(folder, "DownloadTasks.db");
            GalbeRoProvider.TileImageProxy = DefaultImageProxy.Instance;
        }

        public void Dispose()
        {
            // Copied with ToList because Remove changes Tasks while the loop walks it. Without the
            // copy, the enumeration would throw.
            foreach (DownloadTask task in DownloadTaskFactory.Tasks.ToList())
            {
                DownloadTaskFactory.StopDownload(task);
                DownloadTaskFactory.Remove(task, false);
            }
        }

        /// <summary>
        /// A task over the rectangle, its tiles calculated as the new-task form does it.
        /// </summary>
        private DownloadTask NewTask(GalbeRoProvider source, string name, RectLatLng rect, params int[] levels)
        {
            // No Boundaries are given, so the calculator works from the rectangle alone.
            DownloadTask task = new DownloadTask(source, name, rect, levels.ToList(), Path.Combine(folder, name + ".azdb"), new List<Marker>(), null)
            {
                ThreadCount = 3
            };
            GridTilesCalculator calculator = new GridTilesCalculator();
            using (ManualResetEvent calculated = new ManualResetEvent(false))
            {
                // Subscribed before StartCaculate so a calculation that ends at once still sets
                // the event; the wait gives up after 10 s.
                calculator.CaculateTilesCompleteEvent += t => calculated.Set();
                calculator.StartCaculate(task);
                Assert.True(calculated.WaitOne(10000), "the tiles were not calculated");
            }
            task.DisplayStatus = DownloadDisplayStatus.SELECTED;
            // Add must accept the task, or the factory could not start it.
            Assert.True(DownloadTaskFactory.Add(task, true));
            return task;
        }

        /// <summary>
        /// Runs action (a start of the task) and waits for the task's download to stop.
        /// </summary>
        private static void RunUntilStopped(DownloadTask task, Action action)
        {
            using (ManualResetEvent stopped = new ManualResetEvent(false))
            {
                // DownloadStopedEvent is static and fires for every task, so only this task,
                // matched by reference, releases the wait.
                DownloadTaskDelegate handler = t =>
                {
                    if (t == task)
                    {
                        stopped.Set();
                    }
                };
                // Subscribed before action runs, because action itself may cause the stop (a
                // pause) and a later subscription would miss it.
                DownloadTask.DownloadStopedEvent += handler;
                try
                {
                    action();
                    Assert.True(stopped.WaitOne(30000), "the download did not stop");
                }
                finally
                {
                    // Removed in finally so the static event holds no handler that would later Set
                    // an already disposed wait handle.
                    DownloadTask.DownloadStopedEvent -= handler;
                }
            }
        }

        [Fact]
        public void ARectangleAtTwoLevelsEndsCompletedAndItsTileFileShowsAsAMap()
        {
            // Google China's tiles from the stand-in tile server (stubs/TileServer/start.sh points
            // the source's host names at it); each tile is drawn in the colour (x, y, z).
            GalbeRoProvider source = GalbeRoProviders.GoogleChinaMap;
            // Left 100°E, top 40°N, right 120°E, bottom 25°N.
            RectLatLng rect = RectLatLng.FromLTRB(100, 40, 120, 25);
            DownloadTask task = NewTask(source, "rect", rect, 3, 4);

            // The count the new-task form shows for each level: the tiles from the north-west to
            // the south-east corner.
            long expected = 0;
            foreach (int z in new[] { 3, 4 })
            {
                GPoint topLeft = source.Projection.FromLatLngToTileXY(rect.Top, rect.Left, z);
                GPoint bottomRight = source.Projection.FromLatLngToTileXY(rect.Bottom, rect.Right, z);
                // Column and row ranges are inclusive, so each needs +1; e.g. columns 5..6 and
                // rows 2..4 give 2 × 3 = 6 tiles.
                long count = (bottomRight.X - topLeft.X + 1) * (bottomRight.Y - topLeft.Y + 1);
                Assert.Equal(count, task.GetLevelTilesCount(z));
                expected += count;
            }
            Assert.Equal(expected, task.TileTotal);

            // Waits until the download stops, whether it completed or not.
            RunUntilStopped(task, () => DownloadTaskFactory.StartDownload(task));

            Assert.Equal(DownloadDisplayStatus.Completed, task.DisplayStatus);
            Assert.Equal(expected, task.SuccessCount);
            Assert.Equal(0, task.FailedCount);

            AZDBMapProvider preview = new AZDBMapProvider();
            // Opens the task's output file as a map source to check what was stored.
            preview.Initialize(new AZDBMapProviderSetting { AZDBFile = task.dbPath });
            Assert.Equal("3,4", preview.GetLevelsStr());
            RectLatLng bounds = preview.GetBounds();
            // Only the west and north edges are compared with the rectangle.
            Assert.Equal(rect.Left, bounds.Left);
            Assert.Equal(rect.Top, bounds.Top);
            foreach (int z in new[] { 3, 4 })
            {
                GPoint topLeft = source.Projection.FromLatLngToTileXY(rect.Top, rect.Left, z);
                GPoint bottomRight = source.Projection.FromLatLngToTileXY(rect.Bottom, rect.Right, z);
                for (long x = topLeft.X; x <= bottomRight.X; x++)
                {
                    for (long y = topLeft.Y; y <= bottomRight.Y; y++)
                    {
                        using (PureImage tile = preview.GetTileImage(new GPoint(x, y), z))
                        using (Bitmap image = new Bitmap(new MemoryStream(tile.Data.ToArray())))
                        {
                            // Inside the black frame, the background the server drew for this tile.
                            Assert.Equal(Color.FromArgb(255, (int)x, (int)y, z), image.GetPixel(4, 4));
                        }
                    }
                }
                // One column east of the downloaded range holds no tile, so the file source
                // answers null.
                Assert.Null(preview.GetTileImage(new GPoint(bottomRight.X + 1, topLeft.Y), z));
            }
        }

        [Fact]
        public void APausedTaskResumesAndFinishes()
        {
            // The 20 ms per tile slows the run so that the pause lands before the last tile.
            InMemoryTileSource source = new InMemoryTileSource { DelayMs = 20 };
            // The whole world at levels 2 and 3 covers 4 × 4 + 8 × 8 = 80 tiles, the total checked
            // after the resume.
            DownloadTask task = NewTask(source, "pause", RectLatLng.FromLTRB(-180, 85, 180, -85), 2, 3);
            task.ThreadCount = 2;

            RunUntilStopped(task, () =>
            {
                DownloadTaskFactory.StartDownload(task);
                // Polls every 10 ms, at most 3000 times (about 30 s), until 5 tiles have
                // succeeded.
                for (int i = 0; task.SuccessCount < 5 && i < 3000; i++)
                {
                    Thread.Sleep(10);
                }
                // Pausing inside action lets RunUntilStopped wait for the stop that the pause
                // brings.
                DownloadTaskFactory.PauseDownload(task);
            });
            Assert.Equal(DownloadDisplayStatus.Paused, task.DisplayStatus);
            // At least the 5 polled for, and fewer than all, so the resume has work left.
            Assert.InRange(task.SuccessCount, 5, task.TileTotal - 1);
            Assert.Equal(0, DownloadTaskFactory.GetRunningTasksCount());

            // Without the delay, the second start finishes quickly. Reaching 80 successes shows
            // the tiles fetched before the pause still count.
            source.DelayMs = 0;
            RunUntilStopped(task, () => DownloadTaskFactory.StartDownload(task));
            Assert.Equal(DownloadDisplayStatus.Completed, task.DisplayStatus);
            Assert.Equal(80, task.TileTotal);
            Assert.Equal(80, task.SuccessCount);
        }

        [Fact]
        public void RefusedTilesCountFailedAndAreFetchedAgainOnceTheServerAnswers()
        {
            InMemoryTileSource source = new InMemoryTileSource();
            // Every level-3 tile is refused and every level-4 tile succeeds, so the failures equal
            // level 3's count.
            source.Refuse = (pos, zoom) => zoom == 3;
            DownloadTask task = NewTask(source, "refused", RectLatLng.FromLTRB(90, 50, 130, 20), 3, 4);

            long refused = task.GetLevelTilesCount(3);
            RunUntilStopped(task, () => DownloadTaskFactory.StartDownload(task));
            Assert.Equal(DownloadDisplayStatus.CompletedWithFailures, task.DisplayStatus);
            Assert.Equal(refused, task.FailedCount);
            // The failure count in the task database must match the in-memory count.
            Assert.Equal(refused, task.FailedCountFromDB);
            Assert.Equal(task.TileTotal - refused, task.SuccessCount);

            // The data check finds them too and reports them when it ends.
            RectifyDownloadTaskDataTool check = new RectifyDownloadTaskDataTool(task);
            // -1 marks an event that never fired, as distinct from a report of 0.
            long reported = -1;
            using (ManualResetEvent checkedAll = new ManualResetEvent(false))
            {
                // Subscribed before StartRectify so an early end is not missed.
                check.CompleteEvent += (t, failed) =>
                {
                    reported = failed;
                    checkedAll.Set();
                };
                check.StartRectify();
                Assert.True(checkedAll.WaitOne(10000), "the data check did not end");
            }
            Assert.Equal(refused, reported);

            // With nothing refused, retrying the failed tiles must leave no failures and every
            // tile succeeded.
            source.Refuse = null;
            RunUntilStopped(task, () => DownloadTaskFactory.DownloadFailedTiles(task));
            Assert.Equal(DownloadDisplayStatus.Completed, task.DisplayStatus);
            Assert.Equal(0, task.FailedCount);
            Assert.Equal(task.TileTotal, task.SuccessCount);
        }

        [Fact]
        public void ASavedTaskFileImportsBack()
        {
            InMemoryTileSource source = new InMemoryTileSource();
            // Added to the global provider list so the import can resolve this provider;
            // Assert.Same below checks that it does. It is removed in finally.
            GalbeRoProviders.List.Add(source);
            try
            {
                List<PointLatLng> triangle = new List<PointLatLng>
                {
                    new PointLatLng(40, 100), new PointLatLng(40, 120), new PointLatLng(25, 110)
                };
                DownloadTask task = new DownloadTask(source, "saved", RectLatLng.FromLTRB(100, 40, 120, 25), new List<int> { 5 }, Path.Combine(folder, "saved.azdb"), new List<Marker>(), null)
                {
                    Boundaries = triangle,
                    ThreadCount = 4
                };
                // Calculates the tiles on this thread, instead of waiting for the completion event
                // as NewTask does.
                new GridTilesCalculator().CaculateAreaTiles(task);
                Assert.True(DownloadTaskFactory.Add(task, true));
                RunUntilStopped(task, () => DownloadTaskFactory.StartDownload(task));
                Assert.True(DownloadTaskFactory.Remove(task, false));
                // The task file, named from the task name, is expected in the folder once the task
                // is removed.
                Assert.True(File.Exists(Path.Combine(folder, "saved.tiles.azd.xml")));

                DownloadTask imported;
                Assert.True(DownloadTaskFactory.GetTaskFromFileAndInsertToDB(Path.Combine(folder, "saved.tiles.azd.xml"), out imported));
                // The imported task must go back into the factory like a new one.
                Assert.True(DownloadTaskFactory.Add(imported, false));
                Assert.Equal(task.ID, imported.ID);
                Assert.Equal("saved", imported.Name);
                Assert.Same(source, imported.MapProvider);
                Assert.Equal(new List<int> { 5 }, imported.Levels);
                Assert.Equal(task.ViewBounds, imported.ViewBounds);
                // Imported boundaries are a list of polygons; the first is the saved triangle.
                Assert.Equal(triangle, imported.Boundaries[0]);
                Assert.Equal(4, imported.ThreadCount);
                Assert.Equal(task.TileTotal, imported.TileTotal);
                // The success count comes back with the file, so the imported task shows as
                // completed without a new download.
                Assert.Equal(task.TileTotal, imported.SuccessCount);
                Assert.Equal(DownloadDisplayStatus.Completed, imported.DisplayStatus);
            }
            finally
            {
                GalbeRoProviders.List.Remove(source);
            }
        }

        [Fact]
        public void ATriangleGetsTheTilesItTouchesOnly()
        {
            InMemoryTileSource source = new InMemoryTileSource();
            // A triangle with its point at the bottom: the tiles along the top edge are in, the
            // bottom corners of its rectangle are out.
            List<PointLatLng> triangle = new List<PointLatLng>
            {
                new PointLatLng(40, 100), new PointLatLng(40, 120), new PointLatLng(25, 110)
            };
            DownloadTask task = new DownloadTask(source, "triangle", RectLatLng.FromLTRB(100, 40, 120, 25), new List<int> { 6 }, Path.Combine(folder, "triangle.azdb"), new List<Marker>(), null)
            {
                Boundaries = triangle
            };
            new GridTilesCalculator().CaculateAreaTiles(task);

            PureProjection grid = source.Projection;
            // Level-6 tiles of the rectangle's corners and of the triangle's apex.
            GPoint topLeft = grid.FromLatLngToTileXY(40, 100, 6);
            GPoint bottomRight = grid.FromLatLngToTileXY(25, 120, 6);
            GPoint apex = grid.FromLatLngToTileXY(25, 110, 6);
            List<TileSegment> segments = task.LTilesMetadatas.Levels.Single().Segments;
            // Each segment is a run of columns in one row; a tile is in the task when a segment on
            // its row spans its column.
            Func<long, long, bool> has = (x, y) => segments.Any(s => s.Row == y && s.StartColumn <= x && x <= s.EndColumn);

            Assert.True(has(topLeft.X, topLeft.Y));
            Assert.True(has(bottomRight.X, topLeft.Y));
            Assert.True(has(apex.X, apex.Y));
            // The rectangle's bottom corners lie outside the triangle and must be left out.
            Assert.False(has(topLeft.X, bottomRight.Y));
            Assert.False(has(bottomRight.X, bottomRight.Y));
            long rectangleCount = (bottomRight.X - topLeft.X + 1) * (bottomRight.Y - topLeft.Y + 1);
            // The triangle covers half of its bounding rectangle, so touched tiles number at least
            // half but fewer than all; e.g. 10 × 8 = 80 gives a range of 40..79.
            Assert.InRange(task.TileTotal, rectangleCount / 2, rectangleCount - 1);
        }
    }
}
