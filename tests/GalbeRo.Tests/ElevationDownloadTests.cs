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
using GalbeRo.GridSet;
using GalbeRo.UI.MetroForms.Controls.GoogleEarth;
using GalbeRo.Util;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// Elevation download on the Google Earth stand-in: the tool's sampling grid written to a CSV,
    /// the screen it samples marked on the view, and the Google Earth tab's draw-rectangle path up
    /// to the download.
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
        /// Mercator; answers the count the tool reports, and in marks the outline marked on the view
        /// as each screen is sampled (the mark is gone at the end).
        /// </summary>
        private long Download(RectLatLng rect, int interval, string csv, out List<RectLatLng> marks)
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
                List<RectLatLng> marked = marks = new List<RectLatLng>();
                GEPlugin.IKmlObjectList features = browser.Plugin.getFeatures().getChildNodes();
                browser.ViewEvent += (s, e) =>
                {
                    if (e.Data == "viewchangeend" && features.getLength() == 1)
                    {
                        GEPlugin.IKmlPolygon polygon = (GEPlugin.IKmlPolygon)((GEPlugin.IKmlPlacemark)features.item(0)).getGeometry();
                        GEPlugin.IKmlCoordArray ring = polygon.getOuterBoundary().getCoordinates();
                        marked.Add(RectLatLng.FromLTRB(ring.get(0).getLongitude(), ring.get(0).getLatitude(), ring.get(2).getLongitude(), ring.get(2).getLatitude()));
                    }
                };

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
                Assert.Equal(0, features.getLength());
                return count.Value;
            }
        }

        [Fact]
        public void AnElevationDownloadWritesTheGridOfPointsOfTheIntervalUpToTheTrialLimit()
        {
            // About 223 x 290 m (Web Mercator) in Beijing, at 30 m: one screen.
            string csv = Path.Combine(folder, "points.csv");
            RectLatLng rect = RectLatLng.FromLTRB(116.39, 39.912, 116.392, 39.91);
            List<RectLatLng> marks;
            long count = Download(rect, 30, csv, out marks);
            List<double[]> points = ReadPoints(csv);
            Assert.Equal(count, points.Count);

            Point2D lt = CoordinateTransformUtil.LonLat2Mercator(new Point2D(rect.Left, rect.Top));
            Point2D rb = CoordinateTransformUtil.LonLat2Mercator(new Point2D(rect.Right, rect.Bottom));
            // Each screen visited was marked in turn: a square of 6 m a pixel (30 m over 5 pixels)
            // times the browser's smaller side, 307 pixels; one of them holds the area.
            Assert.NotEmpty(marks);
            Assert.All(marks, mark =>
            {
                Point2D markLt = CoordinateTransformUtil.LonLat2Mercator(new Point2D(mark.Left, mark.Top));
                Point2D markRb = CoordinateTransformUtil.LonLat2Mercator(new Point2D(mark.Right, mark.Bottom));
                Assert.Equal(1842, markRb.X - markLt.X, 3);
                Assert.Equal(1842, markLt.Y - markRb.Y, 3);
            });
            Assert.Contains(marks, mark => mark.Left <= rect.Left && mark.Right >= rect.Right && mark.Top >= rect.Top && mark.Bottom <= rect.Bottom);
            double[] xs = points.Select(p => Math.Round(p[0], 3)).Distinct().OrderBy(x => x).ToArray();
            double[] ys = points.Select(p => Math.Round(p[1], 3)).Distinct().OrderBy(y => y).ToArray();
            // A full lattice: every column has every row once, 30 m apart.
            Assert.Equal(xs.Length * ys.Length, points.Count);
            Assert.All(xs.Zip(xs.Skip(1), (a, b) => b - a), step => Assert.Equal(30, step, 3));
            Assert.All(ys.Zip(ys.Skip(1), (a, b) => b - a), step => Assert.Equal(30, step, 3));
            // It covers the area: its outer columns and rows lie within one interval of the edges,
            // on either side (the grid set lays its cells from the screen's corner, so an edge
            // cell's centre may lie just outside).
            Assert.InRange(xs.First() - lt.X, -30, 30);
            Assert.InRange(rb.X - xs.Last(), -30, 30);
            Assert.InRange(ys.First() - rb.Y, -30, 30);
            Assert.InRange(lt.Y - ys.Last(), -30, 30);
            Assert.All(points, p => Assert.Equal(0, p[2]));

            // About 1200 x 1200 m: far more points than the trial's 500; it stops there.
            string large = Path.Combine(folder, "large.csv");
            Download(RectLatLng.FromLTRB(116.39, 39.915, 116.4, 39.907), 30, large, out marks);
            Assert.Equal(499, ReadPoints(large).Count);
        }

        [Fact]
        public void TheCsvKeepsItsPointsUnderADecimalCommaCulture()
        {
            string csv = Path.Combine(folder, "komma.csv");
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                IElevationSet set = ElevationSetFactory.GetInstance(new ElevationSetParameter { DataSource = csv });
                string msg;
                Assert.True(set.Init(out msg), msg);
                set.Storage(new ElevationItem { X = 116.5, Y = 39.25, Z = 43.5 });
                set.Dispose();
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal(new[] { 116.5, 39.25, 43.5 }, ReadPoints(csv).Single());
        }

        [Fact]
        public void AGridSetOverAStripThinnerThanHalfACellLiesAtTheStrip()
        {
            // A strip 0.1 m high in the lower half of a row of 10 m cells: its cell lies within
            // one cell of it.
            Point2D origin = new Point2D(0, 0);
            IGridSet grids = new RectangleGridSet(origin, 10, new BoundingBox(0, -14.9, 1, -14.8));
            Assert.InRange(grids.Get(0).GetBounds(origin, 10).Center.Y, -24.9, -4.8);
        }

        /// <summary>
        /// Calls a mouse handler of the browser as the window system would.
        /// </summary>
        private static void Mouse(GEWebBrowser browser, string handler, MouseButtons button, int clicks, int x, int y)
        {
            typeof(GEWebBrowser).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(browser, new object[] { new MouseEventArgs(button, clicks, x, y, 0) });
        }

        /// <summary>
        /// The open form of that type (on any thread), or null.
        /// </summary>
        private static T OpenForm<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault();
        }

        [Fact]
        public void TheTabsDrawnRectangleGoesToTheElevationDownload()
        {
            string csv = Path.Combine(folder, "drawn.csv");
            using (GoogleEarthTabControl tab = new GoogleEarthTabControl())
            using (Form form = UiTest.Show(tab))
            {
                try
                {
                    Assert.True(UiTest.Pump(() => tab.GE != null && UiTest.Field<DevComponents.DotNetBar.Bar>(tab, "toolBar").Enabled), "the tab did not get ready");
                    GEWebBrowser browser = UiTest.Field<GEWebBrowser>(tab, "geWebBrowser1");
                    // About 2 km above Beijing: some 6.7e-5 degrees a pixel.
                    GEPlugin.KmlCameraCoClass camera = tab.GE.createCamera("");
                    camera.setLatitude(39.91);
                    camera.setLongitude(116.39);
                    camera.setAltitude(2000);
                    tab.GE.getView().setAbstractView(camera);
                    Application.DoEvents();

                    // A rectangle drawn with the mouse, about 60 x 40 pixels.
                    Dictionary<string, GEPlugin.KmlMouseEventCoClass> mouse = new Dictionary<string, GEPlugin.KmlMouseEventCoClass>();
                    browser.KmlEvent += (s, e) => mouse[e.Data] = e.ApiObject;
                    UiTest.Field<DevComponents.DotNetBar.ButtonItem>(tab, "barDrawRectDownload").PerformClick();
                    Mouse(browser, "OnMouseDown", MouseButtons.Left, 1, 300, 120);
                    Mouse(browser, "OnMouseMove", MouseButtons.Left, 0, 330, 140);
                    Mouse(browser, "OnMouseMove", MouseButtons.Left, 0, 360, 160);
                    Mouse(browser, "OnMouseUp", MouseButtons.Left, 1, 360, 160);
                    RectLatLng drawn = RectLatLng.FromLTRB(mouse["mousedown"].getLongitude(), mouse["mousedown"].getLatitude(),
                        mouse["mouseup"].getLongitude(), mouse["mouseup"].getLatitude());

                    // A double click on it opens the download's parameter form with its bounds.
                    Mouse(browser, "OnMouseDoubleClick", MouseButtons.Left, 2, 330, 140);
                    // The rectangle and both its corner marks leave the globe.
                    Assert.Equal(0, tab.GE.getFeatures().getChildNodes().getLength());
                    Assert.True(UiTest.Pump(() => OpenForm<InputDownloadParameterForm>() != null && OpenForm<InputDownloadParameterForm>().IsHandleCreated), "no parameter form");
                    InputDownloadParameterForm parameters = OpenForm<InputDownloadParameterForm>();
                    RectLatLng asked = (RectLatLng)parameters.Invoke(new Func<RectLatLng>(() => parameters.LatLngBounds));
                    Assert.Equal(drawn.Left, asked.Left, 6);
                    Assert.Equal(drawn.Top, asked.Top, 6);
                    Assert.Equal(drawn.Right, asked.Right, 6);
                    Assert.Equal(drawn.Bottom, asked.Bottom, 6);

                    // Its OK starts the download, whose progress form ends with the count.
                    parameters.Invoke(new Action(() =>
                    {
                        UiTest.Field<TextBox>(parameters, "storagePathTextBox").Text = csv;
                        UiTest.Field<DevComponents.DotNetBar.ButtonX>(parameters, "okButton").PerformClick();
                    }));
                    Func<string> state = () =>
                    {
                        ElevationProgress progress = OpenForm<ElevationProgress>();
                        return progress == null || !progress.IsHandleCreated ? string.Empty
                            : (string)progress.Invoke(new Func<string>(() => UiTest.Field<DevComponents.DotNetBar.LabelX>(progress, "stateLabel").Text));
                    };
                    Assert.True(UiTest.Pump(() => state().StartsWith("高程下载结束")), "the download did not end: " + state());

                    // The points, in WGS84 (the form's first coordinate system), lie in the drawn
                    // rectangle, or less than one 30 m interval (Web Mercator) outside it.
                    List<double[]> points = ReadPoints(csv);
                    Assert.NotEmpty(points);
                    double lngMargin = 30 / 111319.49;
                    double latMargin = lngMargin * Math.Cos(drawn.Top * Math.PI / 180);
                    Assert.All(points, p =>
                    {
                        Assert.InRange(p[0], drawn.Left - lngMargin, drawn.Right + lngMargin);
                        Assert.InRange(p[1], drawn.Bottom - latMargin, drawn.Top + latMargin);
                    });
                }
                finally
                {
                    foreach (Form dialog in Application.OpenForms.OfType<Form>().Where(f => f is InputDownloadParameterForm || f is ElevationProgress).ToList())
                    {
                        dialog.Invoke(new Action(dialog.Close));
                    }
                }
            }
        }
    }
}
