/*
 * Drives a map control docked in a 640 x 480 form through its public API and simulated mouse
 * events, with tiles painted in memory so that what is drawn can be checked pixel by pixel.
 * WithMap builds the form, assigns the tile source and pumps the message loop until the first tile
 * load completes. It then hands the control and the source to a test, and every test here runs
 * inside it. The tile source records each request in a queue that the tile test reads afterwards,
 * and TileColor lets a test predict the colour any tile should show. Positions are compared as
 * global pixels at zoom 10 through Mercator helpers, allowing one pixel of rounding.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using GalbeRo.Internals;
using GalbeRo.MapProviders;
using GalbeRo.Projections;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;
using GalbeRo.Util;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// The map control on a Form (under Xvfb), its tiles drawn in memory by a test source and
    /// read through the map manager.
    /// </summary>
    public class GalbeRoControlTests
    {
        /// <summary>
        /// A tile source that paints each tile one colour made from its x, y and zoom.
        /// </summary>
        private sealed class MemoryTileProvider : GalbeRoProvider
        {
            /// <summary>
            /// Fixed identifier returned by Id, so every instance reports the same provider id.
            /// </summary>
            private static readonly Guid id = new Guid("6C1B0E52-3E0B-4F7A-9D64-4C1D0A7E5B11");

            /// <summary>
            /// One entry per GetTileImage call, as (zoom, x, y); a tile asked for twice appears
            /// twice, so readers must deduplicate.
            /// </summary>
            public readonly ConcurrentQueue<(int, long, long)> Requests = new ConcurrentQueue<(int, long, long)>();

            public override Guid Id
            {
                get { return id; }
            }

            public override string Name
            {
                get { return "MemoryTiles"; }
            }

            public override PureProjection Projection
            {
                get { return MercatorProjection.Instance; }
            }

            public override GalbeRoProvider[] Overlays
            {
                get { return new GalbeRoProvider[] { this }; }
            }

            /// <summary>
            /// Each channel wraps modulo 256; for example tile x 1, y 2 at zoom 10 gives red 37,
            /// green 118, blue 100.
            /// </summary>
            public static Color TileColor(long x, long y, int zoom)
            {
                return Color.FromArgb(255, (int)(x * 37 % 256), (int)(y * 59 % 256), zoom * 10 % 256);
            }

            public override PureImage GetTileImage(GPoint pos, int zoom)
            {
                // Logged before painting, so the request is recorded whatever happens while
                // drawing.
                Requests.Enqueue((zoom, pos.X, pos.Y));
                MemoryStream png = new MemoryStream();
                // Paints a full 256 x 256 tile in the one colour, encodes it as PNG and wraps the
                // bytes in the library's image type.
                using (Bitmap bitmap = new Bitmap(256, 256))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(TileColor(pos.X, pos.Y, zoom));
                    }
                    bitmap.Save(png, ImageFormat.Png);
                }
                // Saving leaves the position at the end of the PNG data; rewinding lets FromStream
                // read from the first byte.
                png.Position = 0;
                return DefaultImageProxy.Instance.FromStream(png);
            }
        }

        /// <summary>
        /// The control with its mouse handling reachable, as the window system would call it.
        /// </summary>
        private sealed class TestMap : GalbeRoControl
        {
            public void Press(MouseButtons button, int x, int y)
            {
                OnMouseDown(new MouseEventArgs(button, 1, x, y, 0));
            }

            public void MoveTo(MouseButtons button, int x, int y)
            {
                OnMouseMove(new MouseEventArgs(button, 0, x, y, 0));
            }

            public void Release(MouseButtons button, int x, int y)
            {
                OnMouseUp(new MouseEventArgs(button, 1, x, y, 0));
            }

            public void Click(MouseButtons button, int x, int y)
            {
                // Moving to the point first with no button held puts the pointer there before the
                // press; press and release then happen at the same spot with no move between them.
                MoveTo(MouseButtons.None, x, y);
                Press(button, x, y);
                Release(button, x, y);
            }

            /// <summary>
            /// Delta follows the Windows convention of 120 per notch, and the wheel tests send one
            /// notch per call.
            /// </summary>
            public void Wheel(int x, int y, int delta)
            {
                OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, x, y, delta));
            }
        }

        /// <summary>
        /// Processes window messages every 10 ms until the condition holds or 10 seconds pass. It
        /// does not fail on timeout, so callers assert the condition themselves, and the last
        /// DoEvents runs once more either way.
        /// </summary>
        private static void Pump(Func<bool> until)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Runs test with a 640 x 480 map on a shown Form, at zoom 10 over Beijing, its tiles
        /// loaded.
        /// </summary>
        private static void WithMap(Action<TestMap, MemoryTileProvider> test)
        {
            // The manager is process-wide, so its access mode is saved here and set back in the
            // finally block after the test.
            AZMaps manager = Singleton<AZMaps>.Instance;
            AccessMode mode = manager.Mode;
            manager.Mode = AccessMode.ServerOnly;
            MemoryTileProvider provider = new MemoryTileProvider();
            using (Form form = new Form())
            {
                form.ClientSize = new Size(640, 480);
                TestMap map = new TestMap();
                map.Dock = DockStyle.Fill;
                map.MinZoom = 2;
                map.MaxZoom = 18;
                form.Controls.Add(map);
                bool loaded = false;
                // Subscribed before the provider is assigned, so a load that finishes while the
                // provider is being set still sets the flag.
                map.OnTileLoadComplete += elapsed => loaded = true;
                form.Show();
                map.Zoom = 10;
                map.Position = new PointLatLng(39.9, 116.4);
                map.MapProvider = provider;
                // Waits up to 10 seconds for the first complete tile load; Pump returns either
                // way, hence the assert.
                Pump(() => loaded);
                Assert.True(loaded, "the tiles did not load");
                try
                {
                    test(map, provider);
                }
                finally
                {
                    manager.Mode = mode;
                }
            }
        }

        /// <summary>
        /// Global pixel of a point at the given zoom under the same Mercator projection the
        /// provider uses, so dividing by 256 gives the tile index.
        /// </summary>
        private static GPoint Pixel(PointLatLng p, int zoom)
        {
            return MercatorProjection.Instance.FromLatLngToPixel(p, zoom);
        }

        /// <summary>
        /// Compares two positions by their pixels at the zoom rather than by degrees, allowing one
        /// pixel either way on each axis.
        /// </summary>
        private static void AssertSamePixel(PointLatLng expected, PointLatLng actual, int zoom)
        {
            GPoint e = Pixel(expected, zoom);
            GPoint a = Pixel(actual, zoom);
            Assert.InRange(a.X, e.X - 1, e.X + 1);
            Assert.InRange(a.Y, e.Y - 1, e.Y + 1);
        }

        [Fact]
        public void TheVisibleTilesAreReadAndDrawn()
        {
            WithMap((map, provider) =>
            {
                // Every tile asked for is at the map's zoom and inside the view.
                GPoint topLeft = Pixel(map.FromLocalToLatLng(0, 0), 10);
                // The last pixel is Width - 1, Height - 1; using Width and Height would reach one
                // pixel past the view and could count an extra column or row.
                GPoint bottomRight = Pixel(map.FromLocalToLatLng(map.Width - 1, map.Height - 1), 10);
                // A set, because the queue keeps repeated requests; with the count check below
                // this means exactly the visible tiles were asked for.
                HashSet<(int, long, long)> asked = new HashSet<(int, long, long)>(provider.Requests);
                // Integer division gives tile indices; for example left edge pixel 215000 is tile
                // 839 and right edge 215639 is tile 842, so there are 4 columns.
                long columns = bottomRight.X / 256 - topLeft.X / 256 + 1;
                long rows = bottomRight.Y / 256 - topLeft.Y / 256 + 1;
                Assert.Equal(columns * rows, asked.Count);
                foreach ((int z, long x, long y) in asked)
                {
                    Assert.Equal(10, z);
                    Assert.InRange(x, topLeft.X / 256, bottomRight.X / 256);
                    Assert.InRange(y, topLeft.Y / 256, bottomRight.Y / 256);
                }

                // What the control shows at a point is the colour of the tile under it.
                using (Bitmap shot = new Bitmap(map.Width, map.Height))
                {
                    // Renders the control into memory, so colours come from what the control
                    // paints rather than from the screen.
                    map.DrawToBitmap(shot, new Rectangle(0, 0, map.Width, map.Height));
                    foreach (Point local in new[] { new Point(30, 40), new Point(330, 250), new Point(600, 450) })
                    {
                        // Maps the sample point through lat/lng to its global pixel and then to
                        // the tile containing it, whose expected colour TileColor gives.
                        GPoint tile = MercatorProjection.Instance.FromPixelToTileXY(Pixel(map.FromLocalToLatLng(local.X, local.Y), 10));
                        Assert.Equal(MemoryTileProvider.TileColor(tile.X, tile.Y, 10).ToArgb(), shot.GetPixel(local.X, local.Y).ToArgb());
                    }
                }
            });
        }

        [Fact]
        public void FromLocalToLatLngIsTheInverseOfTheProjectionAtThatView()
        {
            WithMap((map, provider) =>
            {
                // A local point should sit at its pixel minus this centre pixel plus half the
                // control size; for example local (0, 0) lies at the centre minus (320, 240).
                GPoint centre = Pixel(map.Position, 10);
                foreach (Point local in new[] { new Point(0, 0), new Point(320, 240), new Point(17, 401), new Point(639, 479) })
                {
                    GPoint pixel = Pixel(map.FromLocalToLatLng(local.X, local.Y), 10);
                    Assert.InRange(pixel.X - centre.X + map.Width / 2, local.X - 1, local.X + 1);
                    Assert.InRange(pixel.Y - centre.Y + map.Height / 2, local.Y - 1, local.Y + 1);
                }
            });
        }

        [Fact]
        public void DraggingMovesThePositionAsTheMouseDid()
        {
            WithMap((map, provider) =>
            {
                // Dragging 60 right and 40 up brings the point that was 60 left and 40 below
                // the centre to the centre.
                PointLatLng expected = map.FromLocalToLatLng(320 - 60, 240 + 40);
                List<PointLatLng> reported = new List<PointLatLng>();
                // Records every position change so the last one reported can be checked against
                // Position.
                map.OnPositionChanged += p => reported.Add(p);

                // The drag goes from (200, 150) to (260, 110) in two steps of (+30, -20), a total
                // of (+60, -40).
                map.Press(MouseButtons.Left, 200, 150);
                map.MoveTo(MouseButtons.Left, 230, 130);
                map.MoveTo(MouseButtons.Left, 260, 110);
                map.Release(MouseButtons.Left, 260, 110);

                AssertSamePixel(expected, map.Position, 10);
                // The final Position must also have been reported through OnPositionChanged.
                Assert.Equal(map.Position, reported[reported.Count - 1]);
                Assert.Equal(10, map.Zoom);
            });
        }

        [Fact]
        public void TheWheelZoomsAtTheMouseAndCentresThere()
        {
            WithMap((map, provider) =>
            {
                // Taken at zoom 10 before the wheel turns; after one notch the centre should be
                // this point.
                PointLatLng underMouse = map.FromLocalToLatLng(500, 100);
                int zoomChanges = 0;
                map.OnMapZoomChanged += () => zoomChanges++;

                map.Wheel(500, 100, 120);

                Assert.Equal(11, map.Zoom);
                Assert.Equal(1, zoomChanges);
                // Compared at zoom 10, where a pixel covers twice the ground of a pixel at zoom
                // 11, so the tolerance is looser than at the new zoom.
                AssertSamePixel(underMouse, map.Position, 10);

                // Not past MaxZoom.
                for (int i = 0; i < 10; i++)
                {
                    // From 11, ten notches would reach 21; the MaxZoom of 18 set in WithMap caps
                    // it.
                    map.Wheel(320, 240, 120);
                }
                Assert.Equal(18, map.Zoom);
            });
        }

        [Fact]
        public void AClickOnAMarkerRaisesItsClickAndNotAHiddenOnesClick()
        {
            WithMap((map, provider) =>
            {
                // Both spots are read from the view before any overlay is added.
                PointLatLng spot = map.FromLocalToLatLng(400, 300);
                PointLatLng elsewhere = map.FromLocalToLatLng(150, 120);

                GalbeRoOverlay shown = new GalbeRoOverlay("shown");
                GalbeRoMarkerGoogle visible = new GalbeRoMarkerGoogle(spot, GalbeRoMarkerGoogleType.red_small);
                shown.Markers.Add(visible);

                // An overlay on top, with a marker on the same spot and one elsewhere, drawn once
                // and then hidden (as unticking a layer does).
                GalbeRoOverlay hidden = new GalbeRoOverlay("hidden");
                hidden.Markers.Add(new GalbeRoMarkerGoogle(spot, GalbeRoMarkerGoogleType.blue_small));
                hidden.Markers.Add(new GalbeRoMarkerGoogle(elsewhere, GalbeRoMarkerGoogleType.blue_small));

                map.Overlays.Add(shown);
                map.Overlays.Add(hidden);
                map.Overlays.Move(map.Overlays.Count - 1, 0);
                // Refreshed while both overlays are visible, so the hidden overlay's markers have
                // been drawn before it is hidden; the clicks below must still pass them by.
                map.Refresh();
                hidden.IsVisibile = false;

                List<GalbeRoMarker> clicked = new List<GalbeRoMarker>();
                List<MouseButtons> buttons = new List<MouseButtons>();
                // Records each marker click with its button; a click reaching either hidden marker
                // would add a second entry.
                map.OnMarkerClick += (marker, e) => { clicked.Add(marker); buttons.Add(e.Button); };

                // The marker's icon stands on its point, so click just above the point.
                map.Click(MouseButtons.Right, 400, 295);
                // Left click 5 pixels above the spot where only the hidden overlay has a marker;
                // it must raise nothing.
                map.Click(MouseButtons.Left, 150, 115);

                // Exactly one click: the right click on the shared spot goes to the visible marker
                // even though the hidden overlay lies above it, and the left click finds nothing.
                Assert.Single(clicked);
                Assert.Same(visible, clicked[0]);
                Assert.Equal(MouseButtons.Right, buttons[0]);
            });
        }

        [Fact]
        public void DrawRectangleHandsTheDraggedRectangleToItsHandler()
        {
            WithMap((map, provider) =>
            {
                PointLatLng start = map.FromLocalToLatLng(100, 80);
                PointLatLng end = map.FromLocalToLatLng(220, 160);
                PointLatLng position = map.Position;
                List<RectLatLng> drawn = new List<RectLatLng>();
                // The callback receives the finished rectangle, and the press, drag and release
                // below are read as drawing rather than panning.
                map.DrawRectangle(rect => drawn.Add(rect));

                // Dragged from the lower right (220, 160) up to the upper left (100, 80); the
                // rectangle still has (100, 80) as its top-left corner, so drag direction does not
                // matter.
                map.Press(MouseButtons.Left, 220, 160);
                map.MoveTo(MouseButtons.Left, 150, 120);
                map.MoveTo(MouseButtons.Left, 100, 80);
                map.Release(MouseButtons.Left, 100, 80);

                Assert.Single(drawn);
                Assert.Equal(start.Lat, drawn[0].Top, 9);
                Assert.Equal(start.Lng, drawn[0].Left, 9);
                Assert.Equal(end.Lat, drawn[0].Bottom, 9);
                Assert.Equal(end.Lng, drawn[0].Right, 9);
                // Drawing does not pan, and the tool ends with the rectangle.
                Assert.Equal(position, map.Position);
                // A second drag after the rectangle: with the tool finished it pans the map and
                // hands nothing more to the handler.
                map.Press(MouseButtons.Left, 300, 300);
                map.MoveTo(MouseButtons.Left, 350, 350);
                map.Release(MouseButtons.Left, 350, 350);
                Assert.Single(drawn);
                Assert.NotEqual(position, map.Position);
            });
        }

        [Fact]
        public void DrawPolygonTakesLeftClicksAndARightClickEndsIt()
        {
            WithMap((map, provider) =>
            {
                List<GalbeRoPolygon> drawn = new List<GalbeRoPolygon>();
                // Each left click adds a vertex; the right button ends the polygon and hands it to
                // the callback.
                map.DrawPolygon(polygon => drawn.Add(polygon));

                map.Click(MouseButtons.Left, 100, 100);
                map.Click(MouseButtons.Left, 300, 100);
                map.Click(MouseButtons.Left, 200, 250);
                // A right press alone ends the polygon, with no release; its spot equals the last
                // vertex but is not added as a fourth point.
                map.Press(MouseButtons.Right, 200, 250);

                Assert.Single(drawn);
                Assert.Equal(3, drawn[0].Points.Count);
                // Vertices keep click order, so the second is exactly the lat/lng of (300, 100).
                Assert.Equal(map.FromLocalToLatLng(300, 100), drawn[0].Points[1]);
                // A positive area shows the three points form a real triangle, not a degenerate
                // one.
                Assert.True(drawn[0].Area > 0);
            });
        }
    }
}
