using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FC.GEPluginCtrls;
using GEPlugin;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// The Google Earth stand-in as the elevation download drives it: ready after
    /// LoadEmbeddedPlugin, a camera move reported as viewchangeend, and screen points that hitTest,
    /// project and the mouse agree on.
    /// </summary>
    public class GEPluginTests
    {
        private sealed class TestBrowser : GEWebBrowser
        {
            public void ClickAt(int x, int y)
            {
                OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
        }

        private static void Pump(Func<bool> until)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        [Fact]
        public void HitTestAndClicksMatchProjectOverTheCurrentView()
        {
            using (TestBrowser browser = new TestBrowser())
            {
                browser.Size = new Size(651, 307);
                browser.LoadEmbeddedPlugin();
                // Attached after the load, as the program does.
                bool ready = false;
                List<string> viewEvents = new List<string>();
                browser.PluginReady += (s, e) => ready = true;
                browser.ViewEvent += (s, e) => viewEvents.Add(e.Data);
                Pump(() => ready);
                Assert.True(ready, "PluginReady was not raised");
                IGEPlugin ge = browser.Plugin;

                // A camera as the elevation download places it: about 2 km above Wuhan.
                KmlCameraCoClass camera = ge.createCamera("");
                camera.setLatitude(30.5);
                camera.setLongitude(114.3);
                camera.setAltitude(1928);
                ge.getView().setAbstractView(camera);
                Pump(() => viewEvents.Contains("viewchangeend"));
                Assert.Contains("viewchangeend", viewEvents);

                IKmlVec2 pixel = ge.getView().project(30.501, 114.302, 0, ge.ALTITUDE_RELATIVE_TO_GROUND);
                Assert.NotNull(pixel);
                GEHitTestResultCoClass hit = ge.getView().hitTest((float)pixel.getX(), ge.UNITS_PIXELS,
                    (float)pixel.getY(), ge.UNITS_PIXELS, ge.HIT_TEST_TERRAIN);
                Assert.NotNull(hit);
                Assert.Equal(0, hit.getAltitude());
                Assert.Null(ge.getView().project(31.5, 114.3, 0, ge.ALTITUDE_RELATIVE_TO_GROUND));

                // A click on that pixel reports the place there, which projects back onto it.
                KmlMouseEventCoClass clicked = null;
                browser.AddEventListener(ge.getGlobe(), EventId.Click, null, false);
                browser.KmlEvent += (s, e) => clicked = e.Data == "click" ? e.ApiObject : clicked;
                int x = (int)Math.Round(pixel.getX());
                int y = (int)Math.Round(pixel.getY());
                browser.ClickAt(x, y);
                Assert.NotNull(clicked);
                Assert.InRange(clicked.getLatitude(), 30.5009, 30.5011);
                Assert.InRange(clicked.getLongitude(), 114.3019, 114.3021);
                IKmlVec2 back = ge.getView().project(clicked.getLatitude(), clicked.getLongitude(), 0, ge.ALTITUDE_RELATIVE_TO_GROUND);
                Assert.Equal(x, back.getX(), 6);
                Assert.Equal(y, back.getY(), 6);
            }
        }
    }
}
