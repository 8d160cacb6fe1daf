using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using GalbeRo.MapProviders;
using GalbeRo.UI.MetroForms.Controls;
using GalbeRo.UI.MetroForms.Controls.GoogleEarth;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.WindowsForms;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// The start of the program as a user meets it: the main window built as Program.Main builds
    /// it, shown under Xvfb, its tiles read from the stand-in tile server (stubs/TileServer,
    /// started by start.sh); every job driven through the window's own menu items, buttons,
    /// switches and handlers.
    /// </summary>
    public class StartTests
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static T Get<T>(object owner, string name)
        {
            Type type = owner.GetType();
            FieldInfo field = type.GetField(name, Members);
            if (field != null)
            {
                return (T)field.GetValue(owner);
            }
            return (T)type.GetProperty(name, Members).GetValue(owner, null);
        }

        private static void Call(object owner, Type declaring, string name, params object[] args)
        {
            declaring.GetMethod(name, Members).Invoke(owner, args);
        }

        private static void Pump(Func<bool> until, int milliseconds = 8000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Whether the map shows the stand-in's tiles where it is asked: every sampled point of
        /// the middle of the map (away from the tile's frame, its z/x/y text and the grid's label)
        /// has the colour the stand-in paints that tile, (x mod 256, y mod 256, z).
        /// </summary>
        private static bool ShowsStandInTiles(GalbeRoControl map)
        {
            int zoom = (int)Math.Floor(map.Zoom);
            int checkedPoints = 0;
            using (Bitmap shot = new Bitmap(map.Width, map.Height))
            {
                map.DrawToBitmap(shot, new Rectangle(0, 0, map.Width, map.Height));
                for (int x = map.Width / 5; x < map.Width * 3 / 5; x += 23)
                {
                    for (int y = map.Height / 3; y < map.Height * 9 / 10; y += 23)
                    {
                        GPoint pixel = map.MapProvider.Projection.FromLatLngToPixel(map.FromLocalToLatLng(x, y), zoom);
                        if (pixel.X % 256 < 30 || pixel.X % 256 > 90 || pixel.Y % 256 < 30 || pixel.Y % 256 > 90)
                        {
                            continue;
                        }
                        Color expected = Color.FromArgb((int)(pixel.X / 256 % 256), (int)(pixel.Y / 256 % 256), zoom);
                        if (shot.GetPixel(x, y).ToArgb() != expected.ToArgb())
                        {
                            return false;
                        }
                        checkedPoints++;
                    }
                }
            }
            return checkedPoints >= 3;
        }

        /// <summary>
        /// The main window as Program.Main makes it (its splash on a thread of its own), shown; the
        /// trial advert it opens is closed as a user closes it. Runs test once the start-up tab
        /// shows its tiles, then takes the window down again and puts back what it changed.
        /// </summary>
        private static void WithMainForm(Action<MainForm> test)
        {
            // A tile cache of its own, so the tiles shown are the ones read now.
            AZMaps manager = Singleton<AZMaps>.Instance;
            string cacheLocation = manager.CacheLocation;
            string cache = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            manager.CacheLocation = cache;
            manager.MemoryCache.Clear();
            AccessMode mode = manager.Mode;
            bool memory = manager.UseMemoryCache;
            PointLatLng center = MapTabControl.CurrentCenter;
            double level = MapTabControl.CurrentLevel;
            GoogleMapProviderBase google = (GoogleMapProviderBase)GalbeRoProviders.GoogleMap;
            string satelliteVersion = google.GoogleSatelliteVersion;
            bool correct = google.TryCorrectVersion;

            bool advertShown = false;
            MainForm form = new MainForm();
            Timer closeAdvert = new Timer { Interval = 50 };
            closeAdvert.Tick += (s, e) =>
            {
                foreach (FreeForm advert in Application.OpenForms.OfType<FreeForm>().ToList())
                {
                    advertShown = true;
                    advert.Close();
                }
            };
            closeAdvert.Start();
            Login splash = Get<Login>(form, "_loginWindow");
            // The splash closes on its own thread when Load asks; Mono's ShowDialog (of the advert,
            // on Shown) walks the open forms, which that thread changes as the splash goes. So
            // Shown waits (2 s at most) for the splash to be gone.
            form.Load += (s, e) => System.Threading.SpinWait.SpinUntil(() => splash.DialogResult == DialogResult.OK && !splash.Visible, 2000);
            try
            {
                form.Show();
                Pump(() => advertShown && splash.DialogResult == DialogResult.OK
                    && ShowsStandInTiles(Get<MapTabControl>(form, "SelectedMapTabControl").MapControl));
                Assert.True(advertShown, "the trial advert did not open");
                Assert.Equal(DialogResult.OK, splash.DialogResult);
                test(form);
            }
            finally
            {
                closeAdvert.Dispose();
                // The splash asked to close before it showed would stay: ask again while it shows.
                Pump(() =>
                {
                    if (splash.Visible)
                    {
                        Call(form, typeof(MainForm), "closeLoginWindow");
                    }
                    return !splash.Visible;
                }, 2000);
                MapTabControl.OpenFunctionInMainformEvent -= (OpenFunctionInMainformDelegate)Delegate.CreateDelegate(
                    typeof(OpenFunctionInMainformDelegate), form, "MapTabControl_OpenFunctionInMainformEvent");
                NewDownloadTaskForm.OpenDownloadTaskWindowEvent -= (OpenDownloadTaskWindowDelegate)Delegate.CreateDelegate(
                    typeof(OpenDownloadTaskWindowDelegate), form, "MainForm_OpenDownloadTaskWindowHandler");
                form.Dispose();
                manager.Mode = mode;
                manager.UseMemoryCache = memory;
                manager.MemoryCache.Clear();
                manager.CacheLocation = cacheLocation;
                try
                {
                    Directory.Delete(cache, true);
                }
                catch (IOException)
                {
                    // A tile still being written keeps the folder a moment longer: it is a temporary one.
                }
                MapTabControl.CurrentCenter = center;
                MapTabControl.CurrentLevel = level;
                google.GoogleSatelliteVersion = satelliteVersion;
                google.TryCorrectVersion = correct;
            }
        }

        private static MapTabControl SelectedMap(MainForm form)
        {
            return Get<MapTabControl>(form, "SelectedMapTabControl");
        }

        private static MetroTabItem[] MapTabs(MainForm form)
        {
            return Get<MetroShell>(form, "metroShell").Items.OfType<MetroTabItem>()
                .Where(tab => tab.Panel != null && tab.Panel.Controls.Count > 0 && tab.Panel.Controls[0] is MapTabControl)
                .ToArray();
        }

        /// <summary>
        /// Clicks a menu item, button or switch item of the window as a user does, and waits for
        /// the map that then shows to show the stand-in's tiles.
        /// </summary>
        private static void ClickAndWaitForTiles(MainForm form, ToolStripItem item)
        {
            item.PerformClick();
            Pump(() => ShowsStandInTiles(SelectedMap(form).MapControl));
        }

        [Fact]
        public void TheWindowOpensAsATrialOnTheTiandituMapWithTheStandInsTiles()
        {
            WithMainForm(form =>
            {
                Assert.Contains("试用版", form.Text);
                MetroTabItem[] tabs = MapTabs(form);
                Assert.Single(tabs);
                Assert.Same(tabs[0], Get<MetroShell>(form, "metroShell").SelectedTab);
                Assert.Equal(GalbeRoProviders.TiandituMap3857.CnName, tabs[0].Text);
                GalbeRoControl map = SelectedMap(form).MapControl;
                Assert.Same(GalbeRoProviders.TiandituMap3857, map.MapProvider);
                Assert.True(ShowsStandInTiles(map), "the start-up map does not show the stand-in's tiles");
                Assert.StartsWith("显示级别：" + map.Zoom, Get<LabelItem>(form, "mapInfoLabelItem").Text);
            });
        }

        [Fact]
        public void ASourceFromTheMenuOpensInANewTabAndTheSwitchReusesTheTab()
        {
            WithMainForm(form =>
            {
                MapTabControl tianditu = SelectedMap(form);

                ClickAndWaitForTiles(form, Get<ButtonItem>(form, "openStreetMapMenuItem"));
                MetroTabItem[] tabs = MapTabs(form);
                Assert.Equal(2, tabs.Length);
                Assert.Equal(GalbeRoProviders.OpenStreetMap.CnName, tabs[0].Text);
                MapTabControl osm = SelectedMap(form);
                Assert.NotSame(tianditu, osm);
                Assert.Same(GalbeRoProviders.OpenStreetMap, osm.MapControl.MapProvider);
                Assert.True(ShowsStandInTiles(osm.MapControl), "OpenStreetMap's tiles did not show");
                Assert.Same(GalbeRoProviders.TiandituMap3857, tianditu.MapControl.MapProvider);

                // With "switch map" on, the next source takes over the first map tab.
                SwitchButtonItem switchMap = Get<SwitchButtonItem>(form, "switchMapButtonItem");
                switchMap.PerformClick();
                Assert.True(switchMap.Value);
                ClickAndWaitForTiles(form, Get<ButtonItem>(form, "tiandituSatelliteMapMenuItem"));
                tabs = MapTabs(form);
                Assert.Equal(2, tabs.Length);
                Assert.Equal(GalbeRoProviders.TiandituSatelliteMap3857.CnName, tabs[0].Text);
                Assert.Same(osm, SelectedMap(form));
                Assert.Same(GalbeRoProviders.TiandituSatelliteMap3857, osm.MapControl.MapProvider);
                Assert.True(ShowsStandInTiles(osm.MapControl), "Tianditu satellite's tiles did not show");

                // A double click on a map tab closes it, as its tooltip says: the mouse's second
                // press comes with two clicks.
                ToolStrip strip = tabs[0].Owner;
                Point middle = new Point(tabs[0].Bounds.X + tabs[0].Width / 2, tabs[0].Bounds.Y + tabs[0].Height / 2);
                Call(strip, typeof(ToolStrip), "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, middle.X, middle.Y, 0));
                foreach (int clicks in new[] { 1, 2 })
                {
                    Call(strip, typeof(ToolStrip), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, clicks, middle.X, middle.Y, 0));
                    Call(strip, typeof(ToolStrip), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, clicks, middle.X, middle.Y, 0));
                }
                Application.DoEvents();
                Assert.Same(tianditu, Assert.Single(MapTabs(form)).Panel.Controls[0]);
                Assert.Same(tianditu, SelectedMap(form));
            });
        }

        private static void AssertSamePixel(GalbeRoControl map, PointLatLng expected, PointLatLng actual)
        {
            int zoom = (int)Math.Floor(map.Zoom);
            GPoint e = map.MapProvider.Projection.FromLatLngToPixel(expected, zoom);
            GPoint a = map.MapProvider.Projection.FromLatLngToPixel(actual, zoom);
            Assert.InRange(a.X, e.X - 1, e.X + 1);
            Assert.InRange(a.Y, e.Y - 1, e.Y + 1);
        }

        [Fact]
        public void TheMapPansAndZoomsUnderTheMouse()
        {
            WithMainForm(form =>
            {
                GalbeRoControl map = SelectedMap(form).MapControl;
                Type control = typeof(Control);
                int x = map.Width / 2, y = map.Height / 2;
                double zoom = map.Zoom;

                // Dragging 100 right and 50 down brings what was up and left of the middle there.
                PointLatLng dragged = map.FromLocalToLatLng(x - 100, y - 50);
                Call(map, control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
                Call(map, control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                Call(map, control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x + 50, y + 25, 0));
                Call(map, control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x + 100, y + 50, 0));
                Call(map, control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x + 100, y + 50, 0));
                AssertSamePixel(map, dragged, map.Position);
                Assert.Equal(map.Position, MapTabControl.CurrentCenter);

                // One wheel notch in: one level deeper, the status bar following.
                Call(map, control, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, x, y, 120));
                Assert.Equal(zoom + 1, map.Zoom);
                Assert.Equal(map.Zoom, MapTabControl.CurrentLevel);
                Assert.StartsWith("显示级别：" + map.Zoom, Get<LabelItem>(form, "mapInfoLabelItem").Text);
                Pump(() => ShowsStandInTiles(map));
                Assert.True(ShowsStandInTiles(map), "the tiles of the new view did not show");
            });
        }

        [Fact]
        public void TheTabsButtonsZoomShowTheWholeMapRefreshAndDrawTheGrid()
        {
            WithMainForm(form =>
            {
                MapTabControl tab = SelectedMap(form);
                GalbeRoControl map = tab.MapControl;
                double zoom = map.Zoom;

                Get<ButtonX>(tab, "zoomInButtonX").PerformClick();
                Assert.Equal(zoom + 1, map.Zoom);
                Get<ButtonX>(tab, "zoomOutButtonX").PerformClick();
                Assert.Equal(zoom, map.Zoom);

                // The whole world at the source's first level.
                Get<ButtonX>(tab, "fullExtentButtonX").PerformClick();
                Assert.Equal(map.MinZoom, map.Zoom);
                Assert.Equal(0, map.Position.Lng, 3);
                Pump(() => ShowsStandInTiles(map));
                Assert.True(ShowsStandInTiles(map), "the whole map's tiles did not show");

                // Refresh reads the tiles anew.
                bool reloaded = false;
                map.OnTileLoadComplete += elapsed => reloaded = true;
                Get<ButtonX>(tab, "refreshButtonX").PerformClick();
                Pump(() => reloaded && ShowsStandInTiles(map));
                Assert.True(reloaded, "refresh loaded no tiles");
                Assert.True(ShowsStandInTiles(map), "the refreshed tiles did not show");

                // The grid switch draws each tile's frame in the grid colour.
                SwitchButtonItem grid = Get<SwitchButtonItem>(tab, "barDrawGrid");
                grid.PerformClick();
                Assert.True(map.ShowTileGridLines);
                Point corner = TileCornerNearMiddle(map);
                using (Bitmap shot = new Bitmap(map.Width, map.Height))
                {
                    map.DrawToBitmap(shot, new Rectangle(0, 0, map.Width, map.Height));
                    Assert.Equal(map.GridBorders.Color.ToArgb(), shot.GetPixel(corner.X + 40, corner.Y).ToArgb());
                }
                grid.PerformClick();
                Assert.False(map.ShowTileGridLines);
            });
        }

        /// <summary>
        /// Where in the map the top left corner of the tile under the middle is.
        /// </summary>
        private static Point TileCornerNearMiddle(GalbeRoControl map)
        {
            int zoom = (int)Math.Floor(map.Zoom);
            PureProjection projection = map.MapProvider.Projection;
            GPoint middle = projection.FromLatLngToPixel(map.FromLocalToLatLng(map.Width / 2, map.Height / 2), zoom);
            return new Point(map.Width / 2 - (int)(middle.X % 256), map.Height / 2 - (int)(middle.Y % 256));
        }

        [Fact]
        public void TheSettingsSwitchesTurnCacheGridAndHistoryOffAndOnForEveryMapTab()
        {
            WithMainForm(form =>
            {
                AZMaps manager = Singleton<AZMaps>.Instance;
                MetroCommands commands = Get<MetroCommands>(form, "_commands");
                MapTabControl tianditu = SelectedMap(form);
                ClickAndWaitForTiles(form, Get<ButtonItem>(form, "googleSatelliteMapMenuItem"));
                MapTabControl google = SelectedMap(form);
                Control googleHistory = Get<Control>(google, "historyMapGroupPanel");
                Assert.True(googleHistory.Visible);

                // The cache switch of the settings panel: off reads from the server only.
                Call(form, typeof(MainForm), "metroShell_SettingsButtonClick", form, EventArgs.Empty);
                SwitchButton cache = Get<SwitchButton>(Get<SettingControl>(form, "_settingControl"), "cacheSwichButton");
                Assert.True(cache.Visible);
                Call(cache, typeof(Control), "OnClick", EventArgs.Empty);
                Assert.False(cache.Value);
                Assert.Equal(AccessMode.ServerOnly, manager.Mode);
                Assert.False(manager.UseMemoryCache);
                Call(cache, typeof(Control), "OnClick", EventArgs.Empty);
                Assert.Equal(AccessMode.ServerAndCache, manager.Mode);
                Assert.True(manager.UseMemoryCache);

                // The grid and history switches, through their commands.
                SwitchButton gridSwitch = new SwitchButton { Command = commands.SettingCommands.GridSwitch };
                SwitchButton historySwitch = new SwitchButton { Command = commands.SettingCommands.HistorySwitch, Value = true };
                Call(gridSwitch, typeof(Control), "OnClick", EventArgs.Empty);
                Assert.True(tianditu.MapControl.ShowTileGridLines);
                Assert.True(google.MapControl.ShowTileGridLines);
                Call(historySwitch, typeof(Control), "OnClick", EventArgs.Empty);
                Assert.False(googleHistory.Visible);
                Call(historySwitch, typeof(Control), "OnClick", EventArgs.Empty);
                Assert.True(googleHistory.Visible);

                // A map opened afterwards starts with the grid.
                ClickAndWaitForTiles(form, Get<ButtonItem>(form, "openStreetMapMenuItem"));
                Assert.True(SelectedMap(form).MapControl.ShowTileGridLines);
                Call(gridSwitch, typeof(Control), "OnClick", EventArgs.Empty);
                Assert.False(tianditu.MapControl.ShowTileGridLines);
                Assert.False(google.MapControl.ShowTileGridLines);
                Assert.False(SelectedMap(form).MapControl.ShowTileGridLines);
                commands.SettingCommands.Cancel.Execute(null);
            });
        }

        [Fact]
        public void TheStartMenuOpensFormatConversionAndElevationExtraction()
        {
            string csv = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            WithMainForm(form =>
            {
                // 图像格式转换: the conversion panel over the window, taken away by its close button.
                Get<ButtonItem>(form, "formatTransformMenuItem").PerformClick();
                FormatTransformControl format = Get<FormatTransformControl>(form, "_formatTransformControl");
                Assert.Same(form, format.Parent);
                Assert.True(format.Visible);
                Get<ButtonX>(format, "cancelButton").PerformClick();
                Assert.Null(Get<FormatTransformControl>(form, "_formatTransformControl"));
                Assert.True(format.IsDisposed);

                // 提取高程数据: its tab, whose button asks for an area and samples it to a file.
                Get<ButtonItem>(form, "exactElevationMenuItem").PerformClick();
                MetroTabItem tab = Get<MetroShell>(form, "metroShell").SelectedTab;
                Assert.Equal("提取高程数据", tab.Text);
                ExtractGoogleElevationControl extract = Assert.IsType<ExtractGoogleElevationControl>(tab.Panel.Controls[0]);
                ButtonX extractButton = Get<ButtonX>(extract, "extractButton");
                Pump(() => extractButton.Enabled);
                RectLatLng area = RectLatLng.FromLTRB(116.39, 39.912, 116.392, 39.91);
                Timer answer = new Timer { Interval = 50 };
                answer.Tick += (s, e) =>
                {
                    InputDownloadParameterForm parameters = Application.OpenForms.OfType<InputDownloadParameterForm>().FirstOrDefault();
                    if (parameters != null && parameters.Visible)
                    {
                        answer.Stop();
                        parameters.LatLngBounds = area;
                        Get<TextBoxX>(parameters, "storagePathTextBox").Text = csv;
                        Get<ButtonX>(parameters, "okButton").PerformClick();
                    }
                };
                GEPlugin.GEOptionsCoClass options = Get<FC.GEPluginCtrls.GEWebBrowser>(extract, "geWebBrowser").Plugin.getOptions();
                try
                {
                    answer.Start();
                    extractButton.PerformClick();
                    // The view is held still for the run and given back to the mouse at its end.
                    Pump(() => options.getMouseNavigationEnabled() == 1);
                    Assert.Equal(1, options.getMouseNavigationEnabled());

                    // The points, in WGS84 (the form's first coordinate system), lie in the area or
                    // less than one 30 m interval (Web Mercator) outside it.
                    double margin = 30 / 111319.49;
                    string[] points = File.ReadAllLines(csv).Skip(1).ToArray();
                    Assert.NotEmpty(points);
                    Assert.All(points, line =>
                    {
                        double[] p = line.Split(',').Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                        Assert.InRange(p[0], area.Left - margin, area.Right + margin);
                        Assert.InRange(p[1], area.Bottom - margin, area.Top + margin);
                    });
                }
                finally
                {
                    answer.Dispose();
                    // The progress form opens on a thread of its own: it is closed once it shows.
                    Pump(() => Application.OpenForms.OfType<ElevationProgress>().Any(f => f.IsHandleCreated), 2000);
                    foreach (Form dialog in Application.OpenForms.OfType<Form>().Where(f => f is InputDownloadParameterForm || f is ElevationProgress).ToList())
                    {
                        dialog.Invoke(new Action(dialog.Close));
                    }
                    File.Delete(csv);
                }
            });
        }

        [Fact]
        public void ANewerVersionOnTheWebsiteIsOfferedWithItsChangesAndTickingStopsTheOffer()
        {
            WithMainForm(form =>
            {
                // The website, reached through the program's proxy setting, knows a newer version.
                TcpListener website = new TcpListener(IPAddress.Loopback, 0);
                website.Start();
                new System.Threading.Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            using (TcpClient client = website.AcceptTcpClient())
                            using (NetworkStream stream = client.GetStream())
                            {
                                string request = new StreamReader(stream).ReadLine();
                                byte[] body = Encoding.UTF8.GetBytes(request.Contains("/version.txt") ? "5.0\n" : "离线地图导出");
                                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                                stream.Write(head, 0, head.Length);
                                stream.Write(body, 0, body.Length);
                            }
                        }
                    }
                    catch (SocketException)
                    {
                        // Stopped.
                    }
                }) { IsBackground = true }.Start();
                IWebProxy proxy = GalbeRoProvider.WebProxy;
                GalbeRoProvider.WebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)website.LocalEndpoint).Port);
                string marker = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\pmpt_update";
                string offer = null;
                Timer answer = new Timer { Interval = 50 };
                answer.Tick += (s, e) =>
                {
                    CheckBoxMsgBox box = Application.OpenForms.OfType<CheckBoxMsgBox>().FirstOrDefault();
                    if (box != null && box.Visible)
                    {
                        offer = box.Text;
                        Get<CheckBoxX>(box, "CheckBox").Checked = true;
                        Get<ButtonX>(box, "btnCancel").PerformClick();
                    }
                };
                try
                {
                    answer.Start();
                    Call(form, typeof(MainForm), "CheckVersion");
                    Assert.Contains("【5.0】", offer);
                    Assert.Contains("离线地图导出", offer);
                    // 不再提示 ticked: the marker that stops the next offer.
                    Assert.True(File.Exists(marker));
                }
                finally
                {
                    answer.Dispose();
                    GalbeRoProvider.WebProxy = proxy;
                    website.Stop();
                    File.Delete(marker);
                }
            });
        }

        [Fact]
        public void TheHistoryPanelShowsAChosenImageryVersionAndGoesBackToTheLatest()
        {
            WithMainForm(form =>
            {
                Assert.False(Get<Control>(SelectedMap(form), "historyMapGroupPanel").Visible);
                ClickAndWaitForTiles(form, Get<ButtonItem>(form, "googleSatelliteMapMenuItem"));
                MapTabControl tab = SelectedMap(form);
                GalbeRoControl map = tab.MapControl;
                Assert.True(Get<Control>(tab, "historyMapGroupPanel").Visible);
                GoogleMapProviderBase google = (GoogleMapProviderBase)GalbeRoProviders.GoogleMap;

                // A version chosen in the list is the one the map's tiles are read at.
                ComboBoxEx versions = Get<ComboBoxEx>(tab, "googleSatVersionComboBoxEx");
                versions.Enabled = true;
                versions.Items.Add(150);
                versions.Items.Add(120);
                bool reloaded = false;
                map.OnTileLoadComplete += elapsed => reloaded = true;
                versions.SelectedIndex = 1;
                Assert.Equal("120", google.GoogleSatelliteVersion);
                Assert.False(google.TryCorrectVersion);
                Pump(() => reloaded && ShowsStandInTiles(map));
                Assert.True(reloaded && ShowsStandInTiles(map), "the chosen version's tiles did not show");

                // Turning the history switch off goes back to the latest imagery.
                SwitchButton history = Get<SwitchButton>(tab, "googleVersionSwitchButton");
                Assert.False(history.Value);
                Call(tab, typeof(MapTabControl), "googleVersionSwitchButton_ValueChanged", history, EventArgs.Empty);
                Assert.Equal(google.GoogleFinalSatelliteVersion, google.GoogleSatelliteVersion);
                Assert.True(google.TryCorrectVersion);
                Assert.False(versions.Enabled);
            });
        }
    }
}
