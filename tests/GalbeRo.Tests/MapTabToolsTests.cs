/*
 * Drives the map tab's tools through reflection. Each test sets private controls by field name and
 * calls the private handler a button would run. It then lets queued window messages run with Pump
 * and checks the map, the layers, the tree and any files written. Modal windows are answered by
 * DialogAnswers, whose timers must be queued before the call that opens the window, since that
 * call blocks until the window closes. The constructor starts tileserver.py on a free local port,
 * routes GalbeRoProvider's proxy and AZMaps' cache to it and a temp folder, and builds a Form
 * holding the tab; Dispose resets that static state and stops the server. Members are reached by
 * name, so renaming a handler or control breaks these tests at run time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GalbeRo.Business.Util;
using GalbeRo.MapProviders;
using GalbeRo.UI.MetroForms;
using GalbeRo.UI.MetroForms.Controls;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// The tools of the map tab (MapTabControl on a Form, under Xvfb) used from their buttons:
    /// each test runs the handler a button runs, answers the dialogs it opens the way a user
    /// would (message boxes, file dialogs, the program's own forms), and reads what the tab
    /// shows. Geocoding and POI searches go to the stand-in server's place list
    /// (stubs/TileServer/places.json) through the program's proxy setting.
    /// </summary>
    [Collection("PlaceSearch")]
    public class MapTabToolsTests : IDisposable
    {
        /// <summary>
        /// Reaches public and private, instance and static members alike; every reflective lookup
        /// here uses it, so handlers and fields may be private.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// The python3 process running tileserver.py, killed in Dispose.
        /// </summary>
        readonly Process server;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder for the tile
        /// cache and the files it writes.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// CurrentCenter and CurrentLevel are static, so they are captured here and put back in
        /// Dispose. That keeps one test's map view from carrying into the next.
        /// </summary>
        readonly PointLatLng savedCenter = MapTabControl.CurrentCenter;
        readonly double savedLevel = MapTabControl.CurrentLevel;
        readonly Form form;
        readonly MapTabControl tab;
        /// <summary>
        /// Disposed first in Dispose, so no pending timer ticks into a form that is being torn
        /// down.
        /// </summary>
        readonly DialogAnswers answers = new DialogAnswers();

        public MapTabToolsTests()
        {
            Directory.CreateDirectory(dir);
            // Port 0 makes the system choose a free port. The listener is stopped at once so the
            // server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Nothing is redirected, so the script's output goes to the test run's console.
            server = Process.Start(new ProcessStartInfo("python3", $"\"{FindStub("tileserver.py")}\" --http-port {port} --https-port 0")
            {
                UseShellExecute = false,
            });
            // Polls up to 100 × 50 ms = 5 s for the port to accept a connection. If the server
            // never listens, the loop simply ends.
            for (int i = 0; i < 100 && !Listening(port); i++)
            {
                Thread.Sleep(50);
            }
            // GalbeRoProvider.WebProxy is static, so Dispose sets it back to
            // EmptyWebProxy.Instance.
            GalbeRoProvider.WebProxy = new WebProxy("http://127.0.0.1:" + port);
            // Cached tiles go inside this test's folder and are removed with it, so no test sees
            // another's cache.
            Singleton<AZMaps>.Instance.CacheLocation = Path.Combine(dir, "cache") + Path.DirectorySeparatorChar;

            // The main window's start: GDAL's drivers and its file options.
            GalbeRo.Business.GridTool.GDALTool.Init();
            form = new Form { Width = 1000, Height = 700 };
            tab = new MapTabControl { Dock = DockStyle.Fill };
            form.Controls.Add(tab);
            // The tab is initialised after it has a parent form and before the form is shown; the
            // three flags are passed as false.
            tab.InitMap(GalbeRoProviders.OpenStreetMap, false, false, false);
            form.Show();
            // Lets the first layout and paint messages run, so the map has its size before a test
            // clicks on it.
            Pump();
        }

        public void Dispose()
        {
            answers.Dispose();
            form.Dispose();
            MapTabControl.CurrentCenter = savedCenter;
            MapTabControl.CurrentLevel = savedLevel;
            GalbeRoProvider.WebProxy = EmptyWebProxy.Instance;
            // Only a running server is killed. WaitForExit lets it release its files and port
            // before the folder is deleted.
            if (!server.HasExited)
            {
                server.Kill();
                server.WaitForExit();
            }
            // A file still held open makes the recursive delete throw IOException. That is ignored
            // so cleanup does not fail the test.
            try
            {
                Directory.Delete(dir, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void LocateByDecimalAndDmsThenAskTheAddressAndFindAPlace()
        {
            // 坐标定位: decimal degrees, then degrees-minutes-seconds.
            Field<TextBoxX>("lngCurrentText").Text = "116.3055";
            Field<TextBoxX>("latCurrentText").Text = "39.9925";
            Click("gotoButton_Click");
            // Compared to 6 decimals, so the typed decimal text must reach the map unrounded.
            Assert.Equal(39.9925, tab.MapControl.Position.Lat, 6);
            Assert.Equal(116.3055, tab.MapControl.Position.Lng, 6);

            // 121°29'24" = 121 + 29/60 + 24/3600 = 121.49, and 31°14'24" = 31 + 14/60 + 24/3600 =
            // 31.24.
            Field<TextBoxX>("lngCurrentText").Text = "121°29'24\"";
            Field<TextBoxX>("latCurrentText").Text = "31°14'24\"";
            Click("gotoButton_Click");
            Assert.Equal(31.24, tab.MapControl.Position.Lat, 6);
            Assert.Equal(121.49, tab.MapControl.Position.Lng, 6);

            // 查询: the point's address, then the places near it.
            Click("queryAddressButtonX_Click");
            TextBoxX address = Field<TextBoxX>("addressTextBoxX");
            // The box holds the address followed by a CRLF and more lines; only the start is
            // checked.
            Assert.StartsWith("上海市黄浦区中山东一路\r\n", address.Text);

            // 地址定位: the first place found is centred and every place gets a marker.
            Field<TextBoxX>("queryText").Text = "火车站";
            // The map is centred on the first result. Both results are checked within a 0.002°
            // window rather than exactly.
            Click("queryBySouSouButton_Click");
            ListBox list = Field<ListBox>("queryResultList");
            Assert.Equal(2, list.Items.Count);
            Assert.InRange(tab.MapControl.Position.Lat, 39.8935, 39.8955);
            Assert.InRange(tab.MapControl.Position.Lng, 116.3209, 116.3229);
            // Setting SelectedIndex raises the list's selection event synchronously, so the map is
            // already recentred on the second place without a Pump.
            list.SelectedIndex = 1;
            Assert.InRange(tab.MapControl.Position.Lat, 31.1935, 31.1955);
            Assert.InRange(tab.MapControl.Position.Lng, 121.3195, 121.3215);
        }

        [Fact]
        public void OnePointIsConvertedBetweenWgs84Gcj02AndBd09()
        {
            // The tab's 坐标纠偏 panel: WGS84 to GCJ-02 and back.
            Field<TextBoxX>("lngText").Text = "116.3975";
            Field<TextBoxX>("latText").Text = "39.9087";
            // This box chooses the direction rectifyButtonX_Click converts in;
            // GCJ02ToWGS84CheckBoxX is checked later for the way back.
            Field<CheckBoxX>("WGS84ToGCJ02CheckBoxX").Checked = true;
            Click("rectifyButtonX_Click");
            // The result box holds "lng,lat" with invariant digits, hence the split and the
            // InvariantCulture parse: gcj[0] is longitude, gcj[1] latitude.
            double[] gcj = Field<TextBoxX>("rectifyResultTextBoxX").Text.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            // Beijing lies about 600 m east and 140 m north of its GCJ-02 position.
            Assert.InRange(gcj[0] - 116.3975, 0.0058, 0.0066);
            Assert.InRange(gcj[1] - 39.9087, 0.0011, 0.0016);
            // Going to the result must put the map on the converted latitude to 9 decimals.
            Click("rectifyRestultGotoButtonX_Click");
            Assert.Equal(gcj[1], tab.MapControl.Position.Lat, 9);

            // The "R" format keeps every digit, so the reverse conversion starts from the very
            // same doubles. The 5-decimal match then measures only the conversion's own round-trip
            // error.
            Field<TextBoxX>("lngText").Text = gcj[0].ToString("R", CultureInfo.InvariantCulture);
            Field<TextBoxX>("latText").Text = gcj[1].ToString("R", CultureInfo.InvariantCulture);
            Field<CheckBoxX>("GCJ02ToWGS84CheckBoxX").Checked = true;
            Click("rectifyButtonX_Click");
            double[] wgs = Field<TextBoxX>("rectifyResultTextBoxX").Text.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(116.3975, wgs[0], 5);
            Assert.Equal(39.9087, wgs[1], 5);

            // The tool bar's 坐标纠偏 opens the main window's converter, which also does BD-09.
            FunctionForm opened = FunctionForm.GE;
            OpenFunctionInMainformDelegate open = f => opened = f;
            // The event is static and reached by reflection through its add accessor. The finally
            // removes it, so later tests never call into this closure.
            AddStatic("OpenFunctionInMainformEvent", open);
            try
            {
                Click("barCordsRectify_Click");
            }
            finally
            {
                RemoveStatic("OpenFunctionInMainformEvent", open);
            }
            Assert.Equal(FunctionForm.CordsRectify, opened);
            using (var rectify = new RectifyControl())
            {
                form.Controls.Add(rectify);
                FieldOf<TextBoxX>(rectify, "inTextBox").Text = string.Format(CultureInfo.InvariantCulture, "{0},{1}", gcj[0], gcj[1]);
                // Combo indices are used as given: input 1 and output 2 are GCJ-02 and BD-09, as
                // the offsets asserted below bear out.
                FieldOf<ComboBoxEx>(rectify, "inTypeComboBox").SelectedIndex = 1;
                FieldOf<ComboBoxEx>(rectify, "outTypeComboBox").SelectedIndex = 2;
                Invoke(rectify, "convertButton_Click", this, EventArgs.Empty);
                double[] bd = FieldOf<TextBoxX>(rectify, "outTextBox").Text.Trim().Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                // BD-09 lies about 0.0065 east and 0.006 north of GCJ-02.
                Assert.InRange(bd[0] - gcj[0], 0.0060, 0.0070);
                Assert.InRange(bd[1] - gcj[1], 0.0055, 0.0065);
                // PointLatLng takes latitude first, so bd[1] comes before bd[0]. Going from BD-09
                // straight to WGS84 must land within 4 decimals of the starting point.
                PointLatLng back = RectifyTool.Instance.BD09ToWGS84(new PointLatLng(bd[1], bd[0]));
                Assert.Equal(39.9087, back.Lat, 4);
                Assert.Equal(116.3975, back.Lng, 4);
            }
        }

        [Fact]
        public void MeasureALineThenAddEditAndDeleteAMarker()
        {
            GalbeRoControl map = tab.MapControl;
            // A fixed zoom and centre make the geographic position of each clicked pixel the same
            // on every run.
            map.Zoom = 14;
            map.Position = new PointLatLng(40.0, 116.32);
            Pump();

            // 测距: three clicks and a right click.
            Click("toolbarDrawLine_Click");
            var clicks = new[] { new System.Drawing.Point(300, 300), new System.Drawing.Point(500, 250), new System.Drawing.Point(600, 400) };
            foreach (System.Drawing.Point p in clicks)
            {
                MouseClick(map, MouseButtons.Left, p);
            }
            // The right click at the last point ends the line, leaving exactly one route on the
            // graphic layer.
            MouseClick(map, MouseButtons.Right, clicks[2]);
            GalbeRoOverlay graphics = Field<GalbeRoOverlay>("graphicLayer");
            GalbeRoRoute line = graphics.Routes.Single();
            // The expected length sums great-circle distances between consecutive clicks, each
            // pixel turned into lat/lng by the map itself. It must match line.Distance to 2
            // decimals.
            double km = 0;
            for (int i = 1; i < clicks.Length; i++)
            {
                km += Haversine(map.FromLocalToLatLng(clicks[i - 1].X, clicks[i - 1].Y), map.FromLocalToLatLng(clicks[i].X, clicks[i].Y));
            }
            Assert.Equal(km, line.Distance, 2);
            // The tooltip shows the same distance with three decimals, between 总长度： and 千米.
            Assert.Equal("总长度：" + line.Distance.ToString("0.000") + "千米", line.ToolTipMarker.ToolTipText);

            // 画地标: a click on the map opens the marker box; a new layer, an attribute and the
            // place's address (Tencent, then AMap) are given there.
            var tsinghua = new PointLatLng(40.004, 116.327);
            map.Position = tsinghua;
            Pump();
            string address = null;
            // Queued before the click that opens the box, because that click shows the box modally
            // and returns only after this answer presses OK. Inside the box, a layer 学校 is made
            // through its own add-layer buttons, the address is fetched, and a 名称 row is added.
            answers.On<MarkerSettingMsgBox>(box =>
            {
                Invoke(box, "addLayerButtonX_Click", box, EventArgs.Empty);
                FieldOf<TextBoxX>(box, "layerNameTextBoxX").Text = "学校";
                Invoke(box, "addLayerOkButtonX_Click", box, EventArgs.Empty);
                Invoke(box, "queryAddressBySouSouButtonX_Click", box, EventArgs.Empty);
                address = FieldOf<TextBoxX>(box, "positionTextBoxX").Text;
                FieldOf<DataGridViewX>(box, "propDataGridViewX").Rows.Add("名称", "清华大学");
                Invoke(box, "btnOK_Click", box, EventArgs.Empty);
            });
            Click("toolbarAddPin_Click");
            System.Drawing.Point centre = new System.Drawing.Point(map.Width / 2, map.Height / 2);
            MouseClick(map, MouseButtons.Left, centre);
            // Pending 0 proves the box appeared and was answered; a box that never opened would
            // leave its timer queued.
            Assert.Equal(0, answers.Pending);
            Assert.Equal("北京市海淀区双清路30号", address);
            // customLayers is keyed by layer id, so the new layer is found by the name typed into
            // the box.
            GalbeRoOverlay school = tab.customLayers.Values.Single(l => l.Name == "学校");
            var marker = (GalbeRoMarkerGoogle)school.Markers.Single();
            Assert.Equal(tsinghua.Lat, marker.Position.Lat, 4);
            Assert.Equal("清华大学", marker.Properties["名称"]);
            Assert.Contains(map.Overlays, o => o == school);
            // The layer's tree node shows its name with the marker count in parentheses.
            Assert.Equal("学校(1)", LayerNode(school).Text);

            // A right click on the marker offers 编辑 and 删除; editing gives it a new value.
            GalbeRoMarker clicked = null;
            // Records which marker the map reports under the right click, to prove the click hit
            // it.
            map.OnMarkerClick += (m, e) => clicked = m;
            map.ToolBar = MapToolBar.Disabled;
            // The click goes half the marker's height above its LocalPosition.
            MouseClick(map, MouseButtons.Right, new System.Drawing.Point(marker.LocalPosition.X, marker.LocalPosition.Y - marker.Size.Height / 2));
            Assert.Same(marker, clicked);
            answers.On<MarkerSettingMsgBox>(box =>
            {
                FieldOf<DataGridViewX>(box, "propDataGridViewX").Rows[0].Cells[1].Value = "清华";
                Invoke(box, "btnOK_Click", box, EventArgs.Empty);
            });
            // EditMarker and DelMarker take the context menu item as sender and read the marker
            // from its Tag.
            Call("EditMarker", new ToolStripButton("编辑") { Tag = marker }, EventArgs.Empty);
            // The marker is read again from the layer rather than reused, and its position must be
            // unchanged by the edit.
            var edited = (GalbeRoMarkerGoogle)school.Markers.Single();
            Assert.Equal("清华", edited.Properties["名称"]);
            Assert.Equal(marker.Position, edited.Position);
            // The edited marker can be right-clicked again, to be deleted.
            Assert.True(edited.EnableRightClick);
            // DelMarker asks for confirmation, so the Yes answer is queued before the call.
            answers.MessageBox(DialogResult.Yes);
            Call("DelMarker", new ToolStripButton("删除") { Tag = edited }, EventArgs.Empty);
            Assert.Empty(school.Markers);
            Assert.Equal("学校(0)", LayerNode(school).Text);
        }

        [Fact]
        public void ImportPointsFromExcelKmlAndShpAndTracksFromGpx()
        {
            var beida = new PointLatLngWithProperty { Point = new PointLatLng(39.9925, 116.3055), Properties = new Dictionary<string, string> { { "名称", "北京大学" } } };
            var bund = new PointLatLngWithProperty { Point = new PointLatLng(31.24, 121.49), Properties = new Dictionary<string, string> { { "名称", "外滩" } } };

            // Excel: a sheet with longitude, latitude and a name column.
            string xlsx = Path.Combine(dir, "大学.xlsx");
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("点");
            // Row 0 is the header whose texts the read form offers as column choices; rows 1 and 2
            // hold longitude, latitude and name.
            NPOI.SS.UserModel.IRow header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("经度");
            header.CreateCell(1).SetCellValue("纬度");
            header.CreateCell(2).SetCellValue("名称");
            int r = 1;
            foreach (PointLatLngWithProperty p in new[] { beida, bund })
            {
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(r++);
                row.CreateCell(0).SetCellValue(p.Point.Lng);
                row.CreateCell(1).SetCellValue(p.Point.Lat);
                row.CreateCell(2).SetCellValue(p.Properties["名称"]);
            }
            ExcelUtil.WriteToFile(book, xlsx);
            // The layer takes the file's name without its extension: 大学.xlsx gives 大学.
            GalbeRoOverlay excel = Import(xlsx, f =>
            {
                FieldOf<ComboBoxEx>(f, "sheetComboBox").SelectedIndex = 0;
                FieldOf<ComboBoxEx>(f, "XComboBox").SelectedItem = "经度";
                FieldOf<ComboBoxEx>(f, "YComboBox").SelectedItem = "纬度";
                // Each column has a check box in propPanelEx; 名称 is ticked so that column is kept
                // as a marker property.
                FieldOf<PanelEx>(f, "propPanelEx").Controls.Cast<CheckBoxX>().Single(c => c.Text == "名称").Checked = true;
            });
            Assert.Equal("大学", excel.Name);
            AssertMarkers(excel, beida, bund);
            Assert.Equal("北京大学", excel.Markers[0].Properties["名称"]);
            // After the import the map is centred exactly on the first point.
            Assert.Equal(beida.Point, tab.MapControl.Position);

            // KML as the program writes it, and a shapefile as the program writes it.
            string kml = Path.Combine(dir, "kml点.kml");
            KmlUtil.SavePoints(new List<PointLatLngWithProperty> { beida, bund }, "学校", kml);
            GalbeRoOverlay kmlLayer = Import(kml, f => { });
            AssertMarkers(kmlLayer, beida, bund);
            // The KML placemarks carry the shared name 学校, which comes back under the property key
            // "name".
            Assert.Equal("学校", kmlLayer.Markers[1].Properties["name"]);

            string shp = Path.Combine(dir, "shp点.shp");
            // Storage() writes the shapefile; the third constructor argument is null.
            new ShapefileUtil(new List<PointLatLngWithProperty> { beida, bund }, shp, null).Storage();
            GalbeRoOverlay shpLayer = Import(shp, f => { });
            AssertMarkers(shpLayer, beida, bund);
            Assert.Equal("外滩", shpLayer.Markers[1].Properties["名称"]);
            // The node text counts the two markers of the shapefile layer.
            Assert.Equal("shp点(2)", LayerNode(shpLayer).Text);

            // GPX: a track of two segments and a route, each drawn as a line.
            string gpx = Path.Combine(dir, "walk.gpx");
            File.WriteAllText(gpx, "<?xml version=\"1.0\"?><gpx version=\"1.1\" creator=\"t\" xmlns=\"http://www.topografix.com/GPX/1/1\">"
                + "<trk><name>walk</name><trkseg><trkpt lat=\"39.9\" lon=\"116.4\"/><trkpt lat=\"39.91\" lon=\"116.41\"/></trkseg>"
                + "<trkseg><trkpt lat=\"39.92\" lon=\"116.42\"/></trkseg></trk>"
                + "<rte><name>way</name><rtept lat=\"30.5\" lon=\"114.3\"/><rtept lat=\"30.6\" lon=\"114.4\"/></rte></gpx>");
            // The file answer is queued before toolbarGpx_Click, which opens a file dialog and
            // then draws what it reads.
            answers.File(gpx);
            Click("toolbarGpx_Click");
            Assert.Equal(0, answers.Pending);
            List<GalbeRoRoute> lines = Field<GalbeRoOverlay>("graphicLayer").Routes.ToList();
            // The track comes before the route, in document order. The track's two segments form
            // one line of three points, so Points[2] is the second segment's only point.
            Assert.Equal(new[] { "walk", "way" }, lines.Select(l => l.Name));
            Assert.Equal(new PointLatLng(39.92, 116.42), lines[0].Points[2]);
            Assert.Equal(2, lines[1].Points.Count);
        }

        [Fact]
        public void AnExcelSheetInDegreesMinutesAndSecondsGivesItsPoints()
        {
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            NPOI.SS.UserModel.IRow row = book.CreateSheet("点").CreateRow(0);
            // Degree, minute and second parts are separated by °., '. and '' and end in a
            // hemisphere letter. This gives 116 + 18/60 + 36/3600 = 116.31 and 39 + 59/60 +
            // 24/3600 = 39.99.
            row.CreateCell(0).SetCellValue("116°.18'.36''E");
            row.CreateCell(1).SetCellValue("39°.59'.24''N");
            // Column 0 is longitude and column 1 latitude. The empty dictionary asks for no
            // property columns, and the sheet's only row, row 0, yields the single point.
            PointLatLngWithProperty point = ExcelUtil.GetPointsFromOneSheet(book.GetSheetAt(0), 0, 1, new Dictionary<short, string>()).Single();
            Assert.Equal(116.31, point.Point.Lng, 9);
            Assert.Equal(39.99, point.Point.Lat, 9);
        }

        [Fact]
        public void TheLayerTreeHidesConvertsShiftsAndDeletesALayer()
        {
            var beida = new PointLatLngWithProperty { Point = new PointLatLng(39.9925, 116.3055), Properties = new Dictionary<string, string>() };
            var bund = new PointLatLngWithProperty { Point = new PointLatLng(31.24, 121.49), Properties = new Dictionary<string, string>() };
            string kml = Path.Combine(dir, "图层.kml");
            KmlUtil.SavePoints(new List<PointLatLngWithProperty> { beida, bund }, "点", kml);
            GalbeRoOverlay layer = Import(kml, f => { });
            Node node = LayerNode(layer);

            // The check box shows and hides the layer.
            node.Checked = false;
            Invoke(node, "OnNodeClick");
            Assert.False(layer.IsVisibile);
            node.Checked = true;
            Invoke(node, "OnNodeClick");
            Assert.True(layer.IsVisibile);

            // The six conversions, each from the layer's own positions.
            var convert = new Func<PointLatLng, PointLatLng>[]
            {
                RectifyTool.Instance.WGS84ToGCJ02, RectifyTool.Instance.WGS84ToBD09, RectifyTool.Instance.GCJ02ToWGS84,
                RectifyTool.Instance.GCJ02ToBD09, RectifyTool.Instance.BD09ToWGS84, RectifyTool.Instance.BD09ToGCJ02,
            };
            // Under a layer node, Nodes[0] holds the export and delete links and Nodes[1] the
            // rectify group. That group's children 0–5 are the six conversions and 6–7 the shift
            // links.
            Node rectify = node.Nodes[1];
            for (int i = 0; i < convert.Length; i++)
            {
                if (!File.Exists(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\pmpt_layer_rectify_readme"))
                {
                    // Until the help has been read, each conversion asks first.
                    answers.MessageBox(DialogResult.Yes);
                }
                rectify.Nodes[i].Checked = true;
                Invoke(rectify.Nodes[i], "OnNodeClick");
                Assert.Equal(0, answers.Pending);
                // Exact equality: the layer must hold RectifyTool's own result for each original
                // point, not a conversion stacked on the previous one.
                Assert.Equal(convert[i](beida.Point), layer.Markers[0].Position);
                Assert.Equal(convert[i](bund.Point), layer.Markers[1].Position);
            }

            // The fine shift moves every marker by 0.0001 degree a click.
            PointLatLng before = layer.Markers[1].Position;
            // The xplus and yminus links on the two shift nodes raise longitude and lower latitude
            // by one step; the layer id names which layer moves.
            Invoke(rectify.Nodes[6], "OnMarkupLinkClick", "xplus", layer.Id);
            Invoke(rectify.Nodes[7], "OnMarkupLinkClick", "yminus", layer.Id);
            // One step each way: 0.0001°, checked to 9 decimals.
            Assert.Equal(before.Lng + 0.0001, layer.Markers[1].Position.Lng, 9);
            Assert.Equal(before.Lat - 0.0001, layer.Markers[1].Position.Lat, 9);

            // 删除 takes the layer off the map, the tree and the list.
            answers.MessageBox(DialogResult.Yes);
            // The delete link asks first; the Yes queued above confirms it.
            Invoke(node.Nodes[0], "OnMarkupLinkClick", "delete", layer.Id);
            Assert.DoesNotContain(layer.Id, tab.customLayers.Keys);
            Assert.DoesNotContain(tab.MapControl.Overlays, o => o == layer);
            Assert.DoesNotContain(Field<AdvTree>("layersControlTree").Nodes.Cast<Node>(), n => n == node);
        }

        [Fact]
        public void ExportPointsToShpExcelAndKmlWithOffsetAndCrsAndALineToKml()
        {
            var beida = new PointLatLngWithProperty { Point = new PointLatLng(39.9925, 116.3055), Properties = new Dictionary<string, string> { { "名称", "北京大学" } } };
            var bund = new PointLatLngWithProperty { Point = new PointLatLng(31.24, 121.49), Properties = new Dictionary<string, string> { { "名称", "外滩" } } };
            string xlsx = Path.Combine(dir, "in.xlsx");
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet("点");
            NPOI.SS.UserModel.IRow header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("x");
            header.CreateCell(1).SetCellValue("y");
            header.CreateCell(2).SetCellValue("名称");
            int r = 1;
            foreach (PointLatLngWithProperty p in new[] { beida, bund })
            {
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(r++);
                row.CreateCell(0).SetCellValue(p.Point.Lng);
                row.CreateCell(1).SetCellValue(p.Point.Lat);
                row.CreateCell(2).SetCellValue(p.Properties["名称"]);
            }
            ExcelUtil.WriteToFile(book, xlsx);
            GalbeRoOverlay layer = Import(xlsx, f =>
            {
                FieldOf<ComboBoxEx>(f, "sheetComboBox").SelectedIndex = 0;
                FieldOf<ComboBoxEx>(f, "XComboBox").SelectedItem = "x";
                FieldOf<ComboBoxEx>(f, "YComboBox").SelectedItem = "y";
                FieldOf<PanelEx>(f, "propPanelEx").Controls.Cast<CheckBoxX>().Single(c => c.Text == "名称").Checked = true;
            });
            // Nodes[0] is the node carrying the layer's export and delete links.
            Node export = LayerNode(layer).Nodes[0];

            // The layer's 导出 to SHP, its points turned from WGS84 to GCJ-02 on the way.
            string shp = Path.Combine(dir, "out.shp");
            Export(export, layer.Id, "shpRadioButton", shp, f =>
            {
                FieldOf<CheckBox>(f, "rectifyCheckBox").Checked = true;
                FieldOf<CheckBoxX>(f, "WGSToGCJ02Radio").Checked = true;
            });
            // Read back through the GDAL shapefile reader, in the order the points were written.
            List<GalbeRo.CommonTypes.Geometry> read = new GalbeRo.DataProviders.Util.ShapefileGDALReader(shp).GetAllPoints();
            Assert.Equal(2, read.Count);
            // The expected value is RectifyTool's own WGS84 to GCJ-02 result for the second point,
            // compared to 9 decimals.
            PointLatLng gcj = RectifyTool.Instance.WGS84ToGCJ02(bund.Point);
            Assert.Equal(gcj.Lat, read[1].ToPointLatLngs()[0].Lat, 9);
            Assert.Equal(gcj.Lng, read[1].ToPointLatLngs()[0].Lng, 9);
            Assert.Equal("外滩", read[1].Properties["名称"]);

            // To SHP in another coordinate system: web Mercator metres.
            string mercator = Path.Combine(dir, "mercator.shp");
            Export(export, layer.Id, "shpRadioButton", mercator, f =>
            {
                FieldOf<CheckBox>(f, "projTransformCheckBox").Checked = true;
                // The menu item read from the form's outPrjGoogleMaps field is passed as the
                // handler's sender.
                Invoke(f, "outPrjGoogleMaps_Click", FieldOf<object>(f, "outPrjGoogleMaps"), EventArgs.Empty);
            });
            var mercatorReader = new GalbeRo.DataProviders.Util.ShapefileGDALReader(mercator);
            Assert.Contains("Pseudo-Mercator", mercatorReader.GetWKT(mercatorReader.GetLayers()[0]));
            GalbeRo.CommonTypes.Point2D metres = mercatorReader.GetAllPoints()[0].Points[0];
            // Mercator x = R·λ in radians: 6378137 × 116.3055 × π/180 ≈ 12947069 m, checked to 1
            // decimal. y at 39.9925° is only bounded.
            Assert.Equal(6378137 * 116.3055 * Math.PI / 180, metres.X, 1);
            Assert.InRange(metres.Y, 4860000, 4870000);

            // To KML, and to Excel: an unregistered copy writes the first 100 points only.
            string kml = Path.Combine(dir, "out.kml");
            Export(export, layer.Id, "KMLRadioButton", kml, f => { });
            List<GalbeRo.CommonTypes.KmlPlaceMark> marks = KmlUtil.GetPlaceMarksFromKmlFile(kml);
            Assert.Equal(new[] { beida.Point, bund.Point }, marks.Select(m => m.Geometry.ToPointLatLngs()[0]));

            // 120 points at latitudes 30.00 to 31.19, each with its index in 序号; point 99 sits at
            // 30 + 99 × 0.01 = 30.99.
            var many = new FileEntity { Points = Enumerable.Range(0, 120).Select(i => new PointLatLngWithProperty { Point = new PointLatLng(30 + i * 0.01, 120), Properties = new Dictionary<string, string> { { "序号", i.ToString() } } }).ToList() };
            string xls = Path.Combine(dir, "out.xls");
            answers.On<ExportFileForm>(f => ExportWith(f, "excelRadioButton", xls, g => { }));
            // The form is opened directly with a FileEntity; the queued answer fills it in and
            // closes it.
            new ExportFileForm(many).ShowDialog();
            Assert.Equal(0, answers.Pending);
            using (var stream = File.OpenRead(xls))
            {
                NPOI.SS.UserModel.ISheet written = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
                // LastRowNum is zero-based. A header in row 0 plus 100 points ends at row 100, so
                // points 100 to 119 are not written.
                Assert.Equal(100, written.LastRowNum);
                // Row 100 holds point 99: its 序号 as text in cell 2 and its latitude 30.99 in cell
                // 1.
                Assert.Equal("99", written.GetRow(100).GetCell(2).StringCellValue);
                Assert.Equal(30.99, written.GetRow(100).GetCell(1).NumericCellValue, 9);
            }

            // A drawn line's 导出Kml.
            var line = new GalbeRoRoute(new List<PointLatLng> { new PointLatLng(39.9, 116.4), new PointLatLng(39.95, 116.45), new PointLatLng(40.0, 116.4) }, "line");
            string lineKml = Path.Combine(dir, "line.kml");
            answers.File(lineKml);
            // ExportKml takes the line from the menu item's Tag, and the path comes from the
            // queued file answer.
            Call("ExportKml", new ToolStripButton("导出Kml") { Tag = line }, EventArgs.Empty);
            Assert.Equal(0, answers.Pending);
            GalbeRo.CommonTypes.KmlPlaceMark lineMark = KmlUtil.GetPlaceMarksFromKmlFile(lineKml).Single();
            Assert.Equal(GalbeRo.CommonTypes.GeometryType.Polyline, lineMark.Geometry.GeoType);
            Assert.Equal(line.Points, lineMark.Geometry.ToPointLatLngs());
        }

        [Fact]
        public void AnExportTakesTheInputCrsFromTheInputButtonsAndWritesPointsWithoutProperties()
        {
            // A factory, so each export gets a fresh FileEntity; the points have no Properties
            // set.
            Func<FileEntity> points = () => new FileEntity { Points = new List<PointLatLngWithProperty> { new PointLatLngWithProperty { Point = new PointLatLng(39.9925, 116.3055) }, new PointLatLngWithProperty { Point = new PointLatLng(31.24, 121.49) } } };

            // The output system picked first stays when the input system is picked after it.
            string shp = Path.Combine(dir, "in-after-out.shp");
            answers.On<ExportFileForm>(f => ExportWith(f, "shpRadioButton", shp, g =>
            {
                FieldOf<CheckBox>(g, "projTransformCheckBox").Checked = true;
                Invoke(g, "outPrjGoogleMaps_Click", FieldOf<object>(g, "outPrjGoogleMaps"), EventArgs.Empty);
                // The input system is picked after the output one, yet the written file must still
                // carry the output's Pseudo-Mercator WKT.
                Invoke(g, "inPrjWGS84_Click", FieldOf<object>(g, "inPrjWGS84"), EventArgs.Empty);
            }));
            new ExportFileForm(points()).ShowDialog();
            var reader = new GalbeRo.DataProviders.Util.ShapefileGDALReader(shp);
            Assert.Contains("Pseudo-Mercator", reader.GetWKT(reader.GetLayers()[0]));

            // Points without properties still get their coordinates in the Excel file.
            string xls = Path.Combine(dir, "bare.xls");
            answers.On<ExportFileForm>(f => ExportWith(f, "excelRadioButton", xls, g => { }));
            new ExportFileForm(points()).ShowDialog();
            using (var stream = File.OpenRead(xls))
            {
                NPOI.SS.UserModel.ISheet written = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
                // A header plus two points gives LastRowNum 2, and row 2 is the second point, with
                // latitude 31.24 in cell 1.
                Assert.Equal(2, written.LastRowNum);
                Assert.Equal(31.24, written.GetRow(2).GetCell(1).NumericCellValue, 9);
            }
        }

        [Fact]
        public void ASouthWesternPointKeepsItsHemispheresInDmsForm()
        {
            Field<TextBoxX>("lngCurrentText").Text = "-73.9857";
            Field<TextBoxX>("latCurrentText").Text = "-33.8688";
            // The format switch runs between typing and going. The position must still be south
            // and west, compared to 3 decimals.
            Click("latlngFormatChange_Click");
            Click("gotoButton_Click");
            Assert.Equal(-33.8688, tab.MapControl.Position.Lat, 3);
            Assert.Equal(-73.9857, tab.MapControl.Position.Lng, 3);
        }

        [Fact]
        public void PoiSearchByRegionRectangleAndPolygonFillsTheGridAndALayer()
        {
            Click("barPOIDownload_Click");
            Field<TextBoxX>("poiKeywordTextBoxX").Text = "大学";
            Label info = Field<Label>("poiInfoLabel");
            DataGridView grid = Field<DataGridViewX>("poiResultDataGridViewX");
            // First-column values of the grid's data rows, skipping the editable new row.
            Func<IEnumerable<object>> names = () => grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Select(row => row.Cells[0].Value);

            // Region: the whole country, Baidu's search.
            Field<CheckBoxX>("useBaiduPoiCheckBoxX").Checked = true;
            // Query type 0 is the region search and 2 the rectangle, as the steps below use them.
            Field<ComboBox>("poiQueryTypeComboBox").SelectedIndex = 0;
            // The search asks for confirmation before it starts, so Yes is queued first.
            answers.MessageBox(DialogResult.Yes);
            Click("poiQueryButtonX_Click");
            // The search runs on a worker, so the test must poll for its end rather than Pump
            // once.
            WaitForPoiQuery(info);
            Assert.Equal("共为您找到：6条POI信息。", info.Text);
            Assert.Equal(6, names().Count());
            // Row 0's cells are name, address, phone and category, in that order.
            Assert.Equal(new[] { "北京大学", "北京市海淀区颐和园路5号", "010-62752114", "高等院校" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            // The results also become a layer named after the keyword and the region, with one
            // marker per row.
            GalbeRoOverlay country = tab.customLayers.Values.Single(l => l.Name == "大学_中国");
            Assert.Equal(6, country.Markers.Count);
            Assert.Equal("大学_中国(6)", LayerNode(country).Text);
            // Selecting a grid row centres the map on that result once messages are pumped.
            grid.Rows[1].Selected = true;
            Pump();
            Assert.Equal(new PointLatLng(40.003, 116.3265), tab.MapControl.Position);

            // Rectangle: drawn on the map and double-clicked; the other search (not Baidu).
            GalbeRoControl map = tab.MapControl;
            map.Zoom = 14;
            map.Position = new PointLatLng(39.998, 116.316);
            Pump();
            Field<CheckBoxX>("useBaiduPoiCheckBoxX").Checked = false;
            Field<CheckBoxX>("useTencentPoiCheckBoxX").Checked = true;
            Field<ComboBox>("poiQueryTypeComboBox").SelectedIndex = 2;
            var centre = new System.Drawing.Point(map.Width / 2, map.Height / 2);
            // At zoom 14 and 40° N a pixel is about 156543 × cos 40° / 2^14 ≈ 7.3 m. The 400 × 300
            // px drag is therefore about 2.9 km by 2.2 km, some 6.4 km², which fits the asserted
            // range of 1 to 100.
            Drag(map, new System.Drawing.Point(centre.X - 200, centre.Y - 150), new System.Drawing.Point(centre.X + 200, centre.Y + 150));
            var rectangle = (GalbeRoRectangle)Field<GalbeRoOverlay>("graphicLayer").Polygons.Single();
            Assert.InRange(rectangle.Area, 1, 100);
            answers.MessageBox(DialogResult.Yes);
            // OnMouseDoubleClick is called directly, with a click count of 2 at the rectangle's
            // centre, to start the search over it.
            Invoke(map, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, centre.X, centre.Y, 0));
            WaitForPoiQuery(info);
            Assert.Equal(new[] { "北京大学", "清华大学" }, names());

            // Polygon: drawn for download, double-clicked and given to a POI search. (The map
            // went to the first place found; it is brought back.)
            Assert.Equal(new PointLatLng(39.9925, 116.3055), map.Position);

            // 搜索 in the results selects the last row; searching on reaches the end and asks.
            Field<TextBoxX>("poiResultSearchTextBoxX").Text = "清华";
            // At the end of the results the search opens a CheckBoxMsgBox, which is just closed.
            answers.On<CheckBoxMsgBox>(f => f.Close());
            Click("poiResultSearchButtonX_Click");
            // The first search lands on row 1, the 清华 row; the second finds nothing more and asks.
            Assert.True(grid.Rows[1].Selected);
            Click("poiResultSearchButtonX_Click");
            Assert.Equal(0, answers.Pending);

            map.Position = new PointLatLng(39.998, 116.316);
            Pump();
            // Starts drawing a download polygon: three left clicks place a triangle, and the right
            // click closes it.
            Click("polyDownloadButtonX_Click");
            foreach (var p in new[] { new System.Drawing.Point(centre.X - 200, centre.Y - 150), new System.Drawing.Point(centre.X + 200, centre.Y - 150), new System.Drawing.Point(centre.X, centre.Y + 150) })
            {
                MouseClick(map, MouseButtons.Left, p);
            }
            MouseClick(map, MouseButtons.Right, centre);
            // The double-click opens ChooseDownloadTypeForm first and the confirmation after it,
            // so both answers are queued in that order.
            answers.On<ChooseDownloadTypeForm>(f =>
            {
                FieldOf<CheckBoxX>(f, "poiRadioButton").Checked = true;
                FieldOf<TextBoxX>(f, "poiKeywordTextBoxX").Text = "清华";
                Invoke(f, "btnOK_Click", f, EventArgs.Empty);
            });
            answers.MessageBox(DialogResult.Yes);
            // The point 100 px above the centre lies inside the triangle, whose top edge is 150 px
            // above.
            Invoke(map, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, centre.X, centre.Y - 100, 0));
            WaitForPoiQuery(info);
            Assert.Equal(new object[] { "清华大学" }, names());
            // A polygon search names its layer after the keyword with 多边形.
            Assert.Contains(tab.customLayers.Values, l => l.Name == "清华_多边形");
        }

        // ---- helpers ----

        /// <summary>
        /// Waits for the POI search's worker to finish and its result to be shown.
        /// </summary>
        void WaitForPoiQuery(Label info)
        {
            // Waits until the export button is enabled again and the label shows a count (共为您找到)
            // or a no-result text (抱歉). After 10 s it stops and lets the asserts below fail.
            var watch = Stopwatch.StartNew();
            while ((!Field<DevComponents.DotNetBar.ButtonX>("poiExportButtonX").Enabled || !(info.Text.StartsWith("共为您找到") || info.Text.StartsWith("抱歉"))) && watch.Elapsed.TotalSeconds < 10)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // Every queued answer must have been used by the time the search ends.
            Assert.Equal(0, answers.Pending);
            Assert.True(Field<DevComponents.DotNetBar.ButtonX>("poiExportButtonX").Enabled);
        }

        static void Drag(Control control, System.Drawing.Point from, System.Drawing.Point to)
        {
            // A move with no button, a press, a move with the left button held and a release, in
            // the order a real drag produces them.
            Invoke(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, from.X, from.Y, 0));
            Invoke(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            Invoke(control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            Invoke(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            Pump();
        }

        /// <summary>
        /// A layer's 导出 link opens the export form; the type is chosen, the path picked in the
        /// save dialog, options set and 确定 pressed, then the form is closed.
        /// </summary>
        void Export(Node exportNode, string layerId, string type, string path, Action<ExportFileForm> options)
        {
            // Queued before the link, which opens the export form modally.
            answers.On<ExportFileForm>(f => ExportWith(f, type, path, options));
            Invoke(exportNode, "OnMarkupLinkClick", "export", layerId);
            Assert.Equal(0, answers.Pending);
            Assert.True(File.Exists(path));
        }

        void ExportWith(ExportFileForm f, string type, string path, Action<ExportFileForm> options)
        {
            // The format's radio check box is set first. The file answer is then queued just
            // before outPathButton_Click opens the save dialog. After the options, OK writes the
            // file and Cancel closes the form so ShowDialog returns.
            FieldOf<CheckBoxX>(f, type).Checked = true;
            answers.File(path);
            Invoke(f, "outPathButton_Click", f, EventArgs.Empty);
            options(f);
            Invoke(f, "btnOK_Click", f, EventArgs.Empty);
            Invoke(f, "btnCancel_Click", f, EventArgs.Empty);
        }

        /// <summary>
        /// 读取地标: the file is picked in the read form's file dialog, choose sets the form's
        /// options, and 确定 draws the points as a new layer, which is returned.
        /// </summary>
        GalbeRoOverlay Import(string path, Action<ReadFileForm> choose)
        {
            // Snapshot of layer ids, so the layer this import adds is the single new one.
            var before = new HashSet<string>(tab.customLayers.Keys);
            answers.On<ReadFileForm>(f =>
            {
                // Queued inside the form's answer, since the file dialog opens only when
                // inExcelButton_Click runs.
                answers.File(path);
                Invoke(f, "inExcelButton_Click", f, EventArgs.Empty);
                choose(f);
                Invoke(f, "btnOK_Click", f, EventArgs.Empty);
            });
            Click("barReadFile_Click");
            Assert.Equal(0, answers.Pending);
            return tab.customLayers.Values.Single(l => !before.Contains(l.Id));
        }

        static void AssertMarkers(GalbeRoOverlay layer, params PointLatLngWithProperty[] points)
        {
            Assert.Equal(points.Length, layer.Markers.Count);
            for (int i = 0; i < points.Length; i++)
            {
                // Compared to 6 decimals, about 0.1 m of latitude.
                Assert.Equal(points[i].Point.Lat, layer.Markers[i].Position.Lat, 6);
                Assert.Equal(points[i].Point.Lng, layer.Markers[i].Position.Lng, 6);
            }
        }

        Node LayerNode(GalbeRoOverlay layer)
        {
            // Top-level tree nodes carry their layer's id in Tag; Single fails if the layer has no
            // node or several.
            return Field<AdvTree>("layersControlTree").Nodes.Cast<Node>().Single(n => (n.Tag as string) == layer.Id);
        }

        static void MouseClick(Control control, MouseButtons button, System.Drawing.Point p)
        {
            var args = new MouseEventArgs(button, 1, p.X, p.Y, 0);
            // A move with no button first brings the pointer over the point; then down and up with
            // the same arguments make the click.
            Invoke(control, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
            Invoke(control, "OnMouseDown", args);
            Invoke(control, "OnMouseUp", args);
            Pump();
        }

        static double Haversine(PointLatLng a, PointLatLng b)
        {
            // r turns degrees into radians. With h = sin²(Δφ/2) + cos φ1·cos φ2·sin²(Δλ/2), the
            // distance is 2R·asin(√h), R = 6378.137 km. For example, 1° of longitude on the
            // equator gives 6378.137 × π/180 ≈ 111.32 km.
            double r = Math.PI / 180;
            double h = Math.Pow(Math.Sin((b.Lat - a.Lat) * r / 2), 2) + Math.Cos(a.Lat * r) * Math.Cos(b.Lat * r) * Math.Pow(Math.Sin((b.Lng - a.Lng) * r / 2), 2);
            return 2 * 6378.137 * Math.Asin(Math.Sqrt(h));
        }

        static void AddStatic(string name, Delegate handler)
        {
            // GetAddMethod(true) also returns a non-public accessor; the target is null because
            // the event is static.
            typeof(MapTabControl).GetEvent(name, Any).GetAddMethod(true).Invoke(null, new object[] { handler });
        }

        static void RemoveStatic(string name, Delegate handler)
        {
            typeof(MapTabControl).GetEvent(name, Any).GetRemoveMethod(true).Invoke(null, new object[] { handler });
        }

        T Field<T>(string name)
        {
            // Reads the field from this test's tab; a wrong name makes GetField return null and
            // GetValue throw.
            return (T)typeof(MapTabControl).GetField(name, Any).GetValue(tab);
        }

        static T FieldOf<T>(object owner, string name)
        {
            // Private fields of a base class (the file dialogs') are found on that class.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            // No class in the chain declares the field.
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        object Call(string name, params object[] args)
        {
            return Invoke(tab, name, args);
        }

        void Click(string handler)
        {
            // The test object is passed as sender, and messages the handler posts are pumped
            // afterwards.
            Invoke(tab, handler, this, EventArgs.Empty);
            Pump();
        }

        static object Invoke(object owner, string name, params object[] args)
        {
            try
            {
                // Takes the first method with that name and parameter count, private or static
                // included; overloads with the same count are not told apart.
                return owner.GetType().GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(owner, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception with its stack trace, so a failing handler
                // shows its real error instead of TargetInvocationException. The throw after it is
                // never reached.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        static void Pump()
        {
            // Five DoEvents passes let messages a handler posts, and those they post in turn, run
            // before the test looks at the result.
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
            }
        }

        static bool Listening(int port)
        {
            try
            {
                // A connection that succeeds means the server is accepting; it is closed at once.
                using (new TcpClient("127.0.0.1", port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        static string FindStub(string name)
        {
            // Walks up from the test binaries' folder, parent by parent, until one holds the
            // TileServer folder with the named script.
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
            {
                string path = Path.Combine(d.FullName, "stubs", "TileServer", name);
                if (File.Exists(path))
                {
                    return path;
                }
            }
            throw new FileNotFoundException(name);
        }

        /// <summary>
        /// Answers the modal windows the tools open, as a user would: each answer waits for a
        /// window it can handle (polled by a timer, which also ticks inside a modal loop) and is
        /// used once.
        /// </summary>
        internal sealed class DialogAnswers : IDisposable
        {
            /// <summary>
            /// One timer for each answer: a timer does not tick again while its own tick runs,
            /// and an answer may open the next modal window.
            /// </summary>
            readonly List<System.Windows.Forms.Timer> pending = new List<System.Windows.Forms.Timer>();

            /// <summary>
            /// Answers still waiting for their window. Tests assert 0 to prove that every expected
            /// window opened and was answered.
            /// </summary>
            public int Pending
            {
                get { return pending.Count; }
            }

            /// <summary>The next window of type T is handed to answer.</summary>
            public void On<T>(Action<T> answer) where T : Form
            {
                // Matches by type, so subclasses of T are answered as well.
                Add(f => f is T, f => answer((T)f));
            }

            /// <summary>The next message box is closed with result.</summary>
            public void MessageBox(DialogResult result)
            {
                // Matched by the class name MessageBoxForm. Setting DialogResult on a modal form
                // closes it with that result.
                Add(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = result);
            }

            /// <summary>
            /// The next open or save file dialog goes to path's folder, gets path typed in and Open
            /// pressed. (Mono's dialog opens in the folder it last showed, or a desktop, and answers
            /// Open with a message box when that folder does not exist.)
            /// </summary>
            public void File(string path)
            {
                Add(f => f.GetType().Name == "DialogForm", f =>
                {
                    object dialog = FieldOf<object>(f, "owner");
                    object view = FieldOf<object>(dialog, "mwfFileView");
                    // ChangeDirectory is found by its exact (object, string) signature and called
                    // with a null sender.
                    view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, Path.GetDirectoryName(path) });
                    FieldOf<ComboBox>(dialog, "fileNameComboBox").Text = path;
                    FieldOf<Button>(dialog, "openSaveButton").PerformClick();
                });
            }

            void Add(Predicate<Form> match, Action<Form> answer)
            {
                // WinForms timers tick on the UI thread, so each answer touches forms on the
                // thread that owns them.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    // Only visible windows count, so a form created but not yet shown is skipped
                    // until a later tick.
                    Form window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                    if (window != null)
                    {
                        // Stopped and removed before the answer runs, so Pending already counts it
                        // as done while the answer's own modal windows are open.
                        timer.Stop();
                        pending.Remove(timer);
                        answer(window);
                        timer.Dispose();
                    }
                };
                pending.Add(timer);
                timer.Start();
            }

            public void Dispose()
            {
                // Timers whose window never came are disposed so they do not tick into later
                // tests.
                foreach (System.Windows.Forms.Timer timer in pending)
                {
                    timer.Dispose();
                }
            }
        }
    }
}
