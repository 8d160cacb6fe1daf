using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FC.GEPluginCtrls;
using GalbeRo.Business.GoogleEarth;
using GalbeRo.CommonTypes;
using GalbeRo.UI.MetroForms.Controls.GoogleEarth;
using GalbeRo.Util;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// Elevation download on the Google Earth stand-in: the tool's sampling grid written to a CSV,
    /// and the Google Earth tab's draw-rectangle path up to the download.
    /// </summary>
    public class ElevationDownloadTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "elevation" + Path.GetRandomFileName());

        public ElevationDownloadTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The points of the CSV (its header dropped).
        /// </summary>
        private static List<double[]> ReadPoints(string csv)
        {
            return File.ReadAllLines(csv).Skip(1)
                .Select(line => line.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray())
                .ToList();
        }

        /// <summary>
        /// Runs the download tool over rect at interval metres, on a shown browser, to a CSV in Web
        /// Mercator; answers the count the tool reports.
        /// </summary>
        private long Download(RectLatLng rect, int interval, string csv)
        {
            using (Form form = new Form { ClientSize = new Size(651, 307) })
            {
                GEWebBrowser browser = new GEWebBrowser { Dock = DockStyle.Fill };
                form.Controls.Add(browser);
                form.Show();
                bool ready = false;
                browser.LoadEmbeddedPlugin();
                browser.PluginReady += (s, e) => ready = true;
                Assert.True(UiTest.Pump(() => ready), "the plug-in did not get ready");

                string mercator = ProjectionUtil.GetWKTFromEpsgCode(3857);
                IElevationSet set = ElevationSetFactory.GetInstance(new ElevationSetParameter { DataSource = csv, Prj = mercator });
                string msg;
                Assert.True(set.Init(out msg), msg);
                GoogleElevationDownloadParameter parameter = new GoogleElevationDownloadParameter
                {
                    Inteval = interval,
                    DstPrj = mercator,
                    Bounds = new List<RectLatLng> { rect },
                };
                GoogleEarthElevationTool tool = new GoogleEarthElevationTool(browser, set, parameter);
                long? count = null;
                tool.CompleteEvent += n => count = n;
                Assert.True(tool.Init(out msg), msg);
                tool.Run();
                Assert.True(UiTest.Pump(() => count != null), "the download did not end");
                return count.Value;
            }
        }

        [Fact]
        public void AnElevationDownloadWritesTheGridOfPointsOfTheIntervalUpToTheTrialLimit()
        {
            // About 223 x 290 m (Web Mercator) in Beijing, at 30 m: one screen.
            string csv = Path.Combine(folder, "points.csv");
            RectLatLng rect = RectLatLng.FromLTRB(116.39, 39.912, 116.392, 39.91);
            long count = Download(rect, 30, csv);
            List<double[]> points = ReadPoints(csv);
            Assert.Equal(count, points.Count);

            Point2D lt = CoordinateTransformUtil.LonLat2Mercator(new Point2D(rect.Left, rect.Top));
            Point2D rb = CoordinateTransformUtil.LonLat2Mercator(new Point2D(rect.Right, rect.Bottom));
            double[] xs = points.Select(p => Math.Round(p[0], 3)).Distinct().OrderBy(x => x).ToArray();
            double[] ys = points.Select(p => Math.Round(p[1], 3)).Distinct().OrderBy(y => y).ToArray();
            // A full lattice: every column has every row once, 30 m apart.
            Assert.Equal(xs.Length * ys.Length, points.Count);
            Assert.All(xs.Zip(xs.Skip(1), (a, b) => b - a), step => Assert.Equal(30, step, 3));
            Assert.All(ys.Zip(ys.Skip(1), (a, b) => b - a), step => Assert.Equal(30, step, 3));
            // It covers the area: its first column and row are within one interval of the left and
            // bottom edges, and it reaches the right and top edges (the last column and row, as
            // the grid set counts them, lie at most one interval past them).
            Assert.InRange(xs.First() - lt.X, 0, 30);
            Assert.InRange(ys.First() - rb.Y, 0, 30);
            Assert.InRange(xs.Last() - rb.X, -30, 30);
            Assert.InRange(ys.Last() - lt.Y, -30, 30);
            Assert.Equal(8, xs.Count(x => x <= rb.X));
            Assert.Equal(10, ys.Count(y => y <= lt.Y));
            Assert.All(points, p => Assert.Equal(0, p[2]));

            // About 850 x 1100 m: far more points than the trial's 500; it stops there.
            string large = Path.Combine(folder, "large.csv");
            Download(RectLatLng.FromLTRB(116.39, 39.915, 116.4, 39.907), 30, large);
            Assert.Equal(499, ReadPoints(large).Count);
        }
    }
}
