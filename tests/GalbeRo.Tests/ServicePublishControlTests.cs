using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using GalbeRo.Business.DB;
using GalbeRo.Business.Download;
using GalbeRo.CommonTypes.Services.CommonTypes;
using GalbeRo.Internals;
using GalbeRo.MapProviders;
using GalbeRo.UI.MetroForms.Controls;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// The tile-service page as a user drives it: its switch starts GalbeRo.Tiles.exe from the
    /// application folder (the test's bin folder has it), a source is published to it, its tiles
    /// are read back through the addresses of the page's list, and the switch stops the server.
    /// </summary>
    public class ServicePublishControlTests
    {
        /// <summary>
        /// The ids of the running GalbeRo.Tiles.exe processes started from this test's folder (on
        /// Mono their name is mono's, so they are found by their command line).
        /// </summary>
        private static HashSet<int> TileServers()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GalbeRo.Tiles.exe");
            HashSet<int> ids = new HashSet<int>();
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int id;
                if (!int.TryParse(Path.GetFileName(dir), out id))
                {
                    continue;
                }
                try
                {
                    if (File.ReadAllText(Path.Combine(dir, "cmdline")).Contains(exe))
                    {
                        ids.Add(id);
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            return ids;
        }

        /// <summary>
        /// A download task of Google China's tiles (from the stand-in tile server) over a small
        /// area at levels 4 and 5, added and run as the download screen does: its tile file.
        /// </summary>
        private static string DownloadAzdb(string folder)
        {
            string savedTaskDB = DownloadTaskFactory.TaskDBFile;
            DownloadTaskFactory.TaskDBFile = Path.Combine(folder, "DownloadTasks.db");
            GalbeRoProvider.TileImageProxy = DefaultImageProxy.Instance;
            DownloadTask task = new DownloadTask(GalbeRoProviders.GoogleChinaMap, "北京道路", RectLatLng.FromLTRB(115.5, 41, 117.5, 39.5),
                new List<int> { 4, 5 }, Path.Combine(folder, "北京道路.azdb"), new List<Marker>(), null);
            try
            {
                using (ManualResetEvent calculated = new ManualResetEvent(false))
                using (ManualResetEvent stopped = new ManualResetEvent(false))
                {
                    GridTilesCalculator calculator = new GridTilesCalculator();
                    calculator.CaculateTilesCompleteEvent += t => calculated.Set();
                    calculator.StartCaculate(task);
                    Assert.True(calculated.WaitOne(10000), "the tiles were not calculated");
                    task.DisplayStatus = DownloadDisplayStatus.SELECTED;
                    Assert.True(DownloadTaskFactory.Add(task, true));
                    DownloadTaskDelegate handler = t => stopped.Set();
                    DownloadTask.DownloadStopedEvent += handler;
                    DownloadTaskFactory.StartDownload(task);
                    Assert.True(stopped.WaitOne(30000), "the download did not stop");
                    DownloadTask.DownloadStopedEvent -= handler;
                }
                Assert.Equal(0, task.FailedCount);
            }
            finally
            {
                DownloadTaskFactory.StopDownload(task);
                DownloadTaskFactory.Remove(task, false);
                DownloadTaskFactory.TaskDBFile = savedTaskDB;
            }
            return task.dbPath;
        }

        private static List<ServiceInstance> Listed(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Tag as ServiceInstance).Where(s => s != null).ToList();
        }

        private static void ClickSwitch(ServicePublishControl control)
        {
            SwitchButton serviceSwitch = UiTest.Field<SwitchButton>(control, "serviceSwitchButton");
            typeof(SwitchButton).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(serviceSwitch, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Shows the page with the server's address on a free port, switches the server on, runs
        /// the job (page, its window, server root, temporary folder), then switches the server off
        /// and checks that its process has ended and its address no longer answers. What the
        /// server and the page write beside the program is put back afterwards.
        /// </summary>
        internal static void OnThePage(Action<ServicePublishControl, Form, string, string> job)
        {
            // The program's folder ends with a separator (the page adds "GalbeRo.Tiles.exe" to
            // it); under Mono the test runner's domain gets its folder without one: given one while
            // the test runs.
            AppDomainSetup domain = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain);
            string savedBase = domain.ApplicationBase;
            domain.ApplicationBase = savedBase.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string config = Path.Combine(bin, "Config");
            string settings = Path.Combine(config, "service.xml");
            string store = Path.Combine(config, "GalbeRoCoreWS.xml");
            string documents = Path.Combine(config, "Documents");
            string offlineSite = Path.Combine(bin, "OfflineSite");
            string folder = Path.Combine(Path.GetTempPath(), "publish" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string savedSettings = File.ReadAllText(settings);
            byte[] savedStore = File.Exists(store) ? File.ReadAllBytes(store) : null;
            bool hadDocuments = Directory.Exists(documents);
            string[] sites = Directory.Exists(offlineSite) ? Directory.GetDirectories(offlineSite) : null;
            string savedDirectory = Environment.CurrentDirectory;
            HashSet<int> before = TileServers();
            try
            {
                // The server and the page share Config/service.xml: a free port, and the page
                // reads the file from the working directory.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                string root = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                File.WriteAllText(settings, savedSettings.Replace("http://localhost:8089", root));
                File.Delete(store);
                Environment.CurrentDirectory = bin;

                using (new UiTest.MessageBoxes())
                using (ServicePublishControl control = new ServicePublishControl())
                using (Form form = UiTest.Show(control))
                {
                    LabelX state = UiTest.Field<LabelX>(control, "labelX11");
                    Assert.Equal("服务目前未运行", state.Text);
                    ClickSwitch(control);
                    // (The page waits 6 s after starting it, then up to 11 tries a second apart.)
                    Assert.True(UiTest.Pump(() => state.Text == "服务正在运行", 30000), "the server did not start: " + string.Join("|", UiTest.Toasts(form)));

                    job(control, form, root, folder);

                    // 停止 ends the server the page started (on Mono its process is mono's).
                    ClickSwitch(control);
                    Assert.True(UiTest.Pump(() => state.Text == "服务目前未运行", 15000), "the server did not stop: " + state.Text);
                    Assert.Empty(TileServers().Except(before));
                    Assert.Throws<WebException>(() => new WebClient().DownloadString(root + "/webapi/instance"));
                }
            }
            finally
            {
                foreach (int id in TileServers().Except(before))
                {
                    using (Process server = Process.GetProcessById(id))
                    {
                        server.Kill();
                        server.WaitForExit(5000);
                    }
                }
                Environment.CurrentDirectory = savedDirectory;
                domain.ApplicationBase = savedBase;
                File.WriteAllText(settings, savedSettings);
                File.Delete(store);
                if (savedStore != null)
                {
                    File.WriteAllBytes(store, savedStore);
                }
                if (!hadDocuments && Directory.Exists(documents))
                {
                    Directory.Delete(documents, true);
                }
                // The page copies its preview site for each service there.
                if (Directory.Exists(offlineSite))
                {
                    foreach (string site in Directory.GetDirectories(offlineSite).Except(sites ?? new string[0]))
                    {
                        Directory.Delete(site, true);
                    }
                    if (sites == null)
                    {
                        Directory.Delete(offlineSite, true);
                    }
                }
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ADownloadedAzdbPublishedFromThePageServesItsTilesAndPreviewUntilDeleted()
        {
            OnThePage((control, form, root, folder) =>
            {
                // In a folder whose name holds characters with a meaning in a URL.
                string azdb = DownloadAzdb(Directory.CreateDirectory(Path.Combine(folder, "a&b+c#d%e")).FullName);
                byte[] png;
                using (SQLiteConnection conn = AZDBSQLiteHelper.GetConnection(azdb))
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT tile_data FROM tiles WHERE zoom_level = 4 AND tile_column = 13 AND tile_row = 6", conn))
                {
                    png = (byte[])cmd.ExecuteScalar();
                }

                // 浏览: the file is picked in the dialog; the page shows the task's area, levels and
                // source (the metadata the download wrote), and names the service by the pinyin
                // initials of the file's name.
                TabControl tabs = UiTest.Field<TabControl>(control, "tabControl_PublishType");
                tabs.SelectedTab = UiTest.Field<TabPage>(control, "tabItem_AZDBFileSource");
                using (MapTabToolsTests.DialogAnswers answers = new MapTabToolsTests.DialogAnswers())
                {
                    answers.File(azdb);
                    UiTest.Field<ButtonX>(control, "buttonX_BrowserAZDBFile").PerformClick();
                }
                Assert.Equal("左下右上坐标:115.5,39.5,117.5,41,，总计层级数4,5，地图数据类型：谷歌地图(中国)", UiTest.Field<LabelX>(control, "labelX_AZDBInfo").Text);
                Assert.Equal("bjdl", UiTest.Field<TextBoxX>(control, "svcNameTextBox").Text);
                // WMTS at the source's own DPI (96), which the preview metadata reads back from the
                // capabilities.
                ComboBoxEx dpi = UiTest.Field<ComboBoxEx>(control, "cmbx_WMTSDPIType");
                dpi.SelectedItem = UiTest.Field<ComboItem>(control, "comboItem_OriginDPI");
                UiTest.Field<ButtonX>(control, "publishButton").PerformClick();

                DataGridView grid = UiTest.Field<DataGridView>(control, "dataGridView_Services");
                List<ServiceInstance> services = Listed(grid);
                Assert.Equal(new[] { "Google", "MapServer", "TMS", "WMTS" }, services.Select(s => s.Interface).OrderBy(i => i));
                Assert.All(services, s => Assert.Equal("bjdl", s.Component));
                Assert.All(services, s => Assert.Equal("bjdl", s.Provider));
                // Each link names what a click on it does: 浏览 (column 9) opens the address.
                Assert.Equal("参看", grid.Rows[0].Cells[9].Value);
                string wmts = services.Single(s => s.Interface == "WMTS").Url;
                string tms = services.Single(s => s.Interface == "TMS").Url;
                Assert.StartsWith(root + "/", wmts);
                using (WebClient client = new WebClient())
                {
                    Assert.Equal(png, client.DownloadData(wmts + "?SERVICE=WMTS&REQUEST=GetTile&LAYER=bjdl&STYLE=default&TILEMATRIXSET=EPSG_3857_2Levels&TILEMATRIX=4&TILEROW=6&TILECOL=13&FORMAT=image/png"));
                    // TMS counts rows from the bottom: row 6 of 16 from the top is row 9.
                    Assert.Equal(png, client.DownloadData(tms + "/4/13/9.png"));
                }
                // The offline preview's metadata, read from the WMTS capabilities, without an error
                // note on the page.
                Assert.DoesNotContain(UiTest.Toasts(form), t => t.Contains("Object reference"));
                string metadata = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OfflineSite", "bjdl", "OpenLayers", "data", "metadata.js"));
                Assert.StartsWith("capaUrl: " + wmts + ",", metadata);
                Assert.Contains(",cID: EPSG_3857_2Levels,srid: 3857,epsg: 3857,dpi: 96,Format: image/png,", metadata);
                Assert.Contains(",LOD1: ", metadata);
                // It opens on the middle of the area, which the capabilities give as a WGS84 box.
                Assert.Contains(",defaultLng: 116.5,defaultLat: 40.254", metadata);

                // A click on the delete column (its confirmation box is answered) deletes the
                // clicked row's service, the last row each time.
                while (grid.Rows.Count > 0)
                {
                    int last = grid.Rows.Count - 1;
                    ServiceInstance clicked = (ServiceInstance)grid.Rows[last].Tag;
                    System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(10, last, false);
                    MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                    foreach (string what in new[] { "OnMouseDown", "OnMouseUp" })
                    {
                        typeof(DataGridView).GetMethod(what, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { click });
                    }
                    Application.DoEvents();
                    Assert.DoesNotContain(clicked.Url, Listed(grid).Select(s => s.Url));
                    Assert.Equal(last, Listed(grid).Count);
                }
                WebException gone = Assert.Throws<WebException>(() => new WebClient().DownloadData(tms + "/4/13/9.png"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)gone.Response).StatusCode);
            });
        }

        [Fact]
        public void AnOnlineSourceChosenFromTheMenuIsPublishedAndServesItsServersTiles()
        {
            OnThePage((control, form, root, folder) =>
            {
                TabControl tabs = UiTest.Field<TabControl>(control, "tabControl_PublishType");
                tabs.SelectedTab = UiTest.Field<TabPage>(control, "tabItem_OnlineDataSource");
                ButtonX sources = UiTest.Field<ButtonX>(control, "buttonX_MapProvider");
                List<ButtonItem> items = sources.SubItems.Cast<ButtonItem>().SelectMany(group => group.SubItems.Cast<ButtonItem>()).ToList();
                // Each item names its source; none is blank.
                Assert.All(items, item => Assert.False(string.IsNullOrEmpty(item.Text) || item.Tag == null));
                items.Single(item => item.Text == GalbeRoProviders.GoogleChinaMap.CnName).PerformClick();
                Assert.Equal("GoogleChina", UiTest.Field<TextBoxX>(control, "svcNameTextBox").Text);
                TextBoxX levels = UiTest.Field<TextBoxX>(control, "tbx_Levels");
                Assert.StartsWith("4;5;6;", levels.Text);
                levels.Text = "4;5";
                // 纠偏 from the top-left corner (the first choice) starts at the area's west and north.
                PointLatLng start = (PointLatLng)typeof(ServicePublishControl).GetMethod("GetRectifyPoint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, null);
                Assert.Equal(double.Parse(UiTest.Field<TextBoxX>(control, "tbx_LeftBottomX").Text), start.Lng);
                Assert.Equal(double.Parse(UiTest.Field<TextBoxX>(control, "tbx_RightTopY").Text), start.Lat);
                UiTest.Field<ButtonX>(control, "publishButton").PerformClick();

                List<ServiceInstance> services = Listed(UiTest.Field<DataGridView>(control, "dataGridView_Services"));
                Assert.Equal(4, services.Count(s => s.Component == "GoogleChina"));
                GalbeRoProvider.TileImageProxy = DefaultImageProxy.Instance;
                using (PureImage tile = GalbeRoProviders.GoogleChinaMap.GetTileImage(new GPoint(13, 6), 4))
                using (WebClient client = new WebClient())
                {
                    byte[] png = tile.Data.ToArray();
                    Assert.Equal(png, client.DownloadData(services.Single(s => s.Interface == "Google").Url + "/4/13/6.png"));
                    Assert.Equal(png, client.DownloadData(services.Single(s => s.Interface == "TMS").Url + "/4/13/9.png"));
                    // The WMTS preview page, opened from a file, reads the tile matrix set from here.
                    client.DownloadString(services.Single(s => s.Interface == "WMTS").Url + "?SERVICE=WMTS&REQUEST=GetCapabilities");
                    Assert.Equal("*", client.ResponseHeaders["Access-Control-Allow-Origin"]);
                }
                Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OfflineSite", "GoogleChina", "OpenLayers", "data", "metadata.js")));
            });
        }
    }
}
