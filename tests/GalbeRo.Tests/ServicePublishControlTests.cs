using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GalbeRo.CommonTypes.Services.CommonTypes;
using GalbeRo.UI.MetroForms.Controls;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// The tile-service page as a user drives it: its switch starts GalbeRo.Tiles.exe from the
    /// application folder (the test's bin folder has it), an .azdb file is published to it, its
    /// tile is read back through the WMTS and TMS addresses of the page's list, and the page's
    /// delete takes the services off the list and the server.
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

        private static byte[] MakeAzdb(string azdb)
        {
            byte[] png;
            using (Bitmap bitmap = new Bitmap(8, 8))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.SetPixel(3, 5, Color.Red);
                bitmap.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + azdb))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    cmd.CommandText = "CREATE TABLE metadata (name TEXT, value TEXT); CREATE TABLE tiles (zoom_level INTEGER, tile_column INTEGER, tile_row INTEGER, tile_data BLOB);"
                        + "INSERT INTO metadata VALUES ('bounds', '113,40,120,30'), ('MapLevels', '4,5');"
                        + "INSERT INTO tiles VALUES (4, 13, 6, @png);";
                    cmd.Parameters.AddWithValue("@png", png);
                    cmd.ExecuteNonQuery();
                }
            }
            return png;
        }

        private static List<ServiceInstance> Listed(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Tag as ServiceInstance).Where(s => s != null).ToList();
        }

        [Fact]
        public void AnAzdbPublishedFromThePageServesItsTileThroughWmtsAndTmsUntilDeleted()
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
            bool hadOfflineSite = Directory.Exists(offlineSite);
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
                string azdb = Path.Combine(folder, "北京道路.azdb");
                byte[] png = MakeAzdb(azdb);

                using (new UiTest.MessageBoxes())
                using (ServicePublishControl control = new ServicePublishControl())
                using (Form form = UiTest.Show(control))
                {
                    LabelX state = UiTest.Field<LabelX>(control, "labelX11");
                    Assert.Equal("服务目前未运行", state.Text);
                    SwitchButton serviceSwitch = UiTest.Field<SwitchButton>(control, "serviceSwitchButton");
                    typeof(SwitchButton).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(serviceSwitch, new object[] { EventArgs.Empty });
                    Assert.True(UiTest.Pump(() => state.Text == "服务正在运行", 15000), "the server did not start: " + state.Text);

                    // As the browse button does once the file is picked: the name is the pinyin
                    // initials of the file's name.
                    TabControl tabs = UiTest.Field<TabControl>(control, "tabControl_PublishType");
                    tabs.SelectedTab = UiTest.Field<TabPage>(control, "tabItem_AZDBFileSource");
                    UiTest.Field<TextBoxX>(control, "tbx_AZDBFile").Text = azdb;
                    TextBoxX name = UiTest.Field<TextBoxX>(control, "svcNameTextBox");
                    name.Text = (string)typeof(ServicePublishControl).GetMethod("GetServiceName", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, null);
                    Assert.Equal("bjdl", name.Text);
                    UiTest.Field<ButtonX>(control, "publishButton").PerformClick();

                    DataGridView grid = UiTest.Field<DataGridView>(control, "dataGridView_Services");
                    List<ServiceInstance> services = Listed(grid);
                    Assert.Equal(new[] { "Google", "MapServer", "TMS", "WMTS" }, services.Select(s => s.Interface).OrderBy(i => i));
                    Assert.All(services, s => Assert.Equal("bjdl", s.Component));
                    Assert.All(services, s => Assert.Equal("bjdl", s.Provider));
                    string wmts = services.Single(s => s.Interface == "WMTS").Url;
                    string tms = services.Single(s => s.Interface == "TMS").Url;
                    Assert.StartsWith(root + "/", wmts);
                    using (WebClient client = new WebClient())
                    {
                        Assert.Equal(png, client.DownloadData(wmts + "?SERVICE=WMTS&REQUEST=GetTile&LAYER=bjdl&STYLE=default&TILEMATRIXSET=EPSG_3857_2Levels&TILEMATRIX=4&TILEROW=6&TILECOL=13&FORMAT=image/png"));
                        // TMS counts rows from the bottom: row 6 of 16 from the top is row 9.
                        Assert.Equal(png, client.DownloadData(tms + "/4/13/9.png"));
                    }

                    // A click on the delete column (its confirmation box is answered) deletes the
                    // clicked row's service, the last row each time.
                    while (grid.Rows.Count > 0)
                    {
                        int last = grid.Rows.Count - 1;
                        ServiceInstance clicked = (ServiceInstance)grid.Rows[last].Tag;
                        Rectangle cell = grid.GetCellDisplayRectangle(10, last, false);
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
                }
            }
            finally
            {
                // The page's stop looks for the server by process name, which on Mono is mono's.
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
                // The page copies its preview site for the service there.
                if (Directory.Exists(Path.Combine(offlineSite, "bjdl")))
                {
                    Directory.Delete(hadOfflineSite ? Path.Combine(offlineSite, "bjdl") : offlineSite, true);
                }
                Directory.Delete(folder, true);
            }
        }
    }
}
