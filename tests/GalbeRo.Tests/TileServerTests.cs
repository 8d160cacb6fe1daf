/*
 * Builds a SQLite .azdb file holding one PNG tile at level 4, column 13, row 6, starts a
 * ServicesManager on a free loopback port and publishes the file over the web API, first as a
 * provider and then as a component with WMTS and TMS interfaces. The published-instance list
 * supplies each interface's URL, and the tile is fetched through three of them. Every instance is
 * then deleted, after which the list must be empty and the TMS URL must answer 404.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GalbeRo.CommonTypes.Services.CommonTypes;
using GalbeRo.CommonTypes.Services.Components;
using GalbeRo.CommonTypes.Services.MapProviders;
using GalbeRo.MapProviders;
using GalbeRo.Services;
using GalbeRo.Services.Hosting;
using GalbeRo.Util;
using Newtonsoft.Json;
using Xunit;

namespace GalbeRo.Tests
{
    public class TileServerTests
    {
        /// <summary>
        /// Publishes an offline file through the UI's tile-service requests (HttpUtil.RequestByJSON,
        /// JSON by Newtonsoft standing in for the page's JSONUtil): provider and component with
        /// their JSON in the query (the page puts it in the body of its GET, which HttpWebRequest
        /// refuses to send), the list and deletion with the page's own verbs. Reads the stored tile
        /// back through WMTS (key-value and RESTful) and TMS, then deletes the services.
        /// </summary>
        [Fact]
        public void APublishedAzdbFileServesItsTileThroughWmtsAndTmsUntilDeleted()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string azdb = Path.Combine(folder, "roads.azdb");
            byte[] png;
            // The bitmap is 4×4 with one red pixel. Its PNG bytes are compared byte for byte with
            // each download, so the services must return the stored blob unchanged.
            using (var bitmap = new Bitmap(4, 4))
            using (var stream = new MemoryStream())
            {
                bitmap.SetPixel(1, 2, Color.Red);
                bitmap.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            using (var conn = new SQLiteConnection("Data Source=" + azdb))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(conn))
                {
                    // Level 4 is a 16×16 grid, so column 13 and row 6 lie inside it. MapLevels
                    // lists two levels, which matches the two-level matrix set named in the WMTS
                    // requests.
                    cmd.CommandText = "CREATE TABLE metadata (name TEXT, value TEXT); CREATE TABLE tiles (zoom_level INTEGER, tile_column INTEGER, tile_row INTEGER, tile_data BLOB);"
                        + "INSERT INTO metadata VALUES ('bounds', '113,40,120,30'), ('MapLevels', '4,5');"
                        + "INSERT INTO tiles VALUES (4, 13, 6, @png);";
                    // Binding the bytes as a parameter stores them as a BLOB in tile_data.
                    cmd.Parameters.AddWithValue("@png", png);
                    cmd.ExecuteNonQuery();
                }
            }

            // This is set before the manager is created, so the configuration path points inside
            // this run's temp folder.
            GalbeRoCoreWSConfig.ConfigFile = Path.Combine(folder, "Config", "GalbeRoCoreWS.xml");
            // Port 0 lets the OS pick a free port. The listener is stopped right away so the
            // server can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string root = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Listing and deleting go to this one address, with GetPublishedServices and
            // DeleteService sent as the HTTP method.
            string instanceUrl = root + "/webapi/instance";

            using (var manager = new ServicesManager(new RestServiceHost(root)))
            {
                // The server must be loaded before the first request below.
                manager.LoadServer();

                var provider = new ProviderJSONObject { Name = "roads", Type = "Local", ConfigType = "AZDBMapProvider" };
                // The provider JSON and its setting JSON, which names the .azdb path, both travel
                // in the query. The answer echoes the provider back.
                string answer = HttpUtil.RequestByJSON(root + "/webapi/provider/addProvider?provider=" + JsonConvert.SerializeObject(provider)
                    + "&settingjson=" + JsonConvert.SerializeObject(new AZDBMapProviderSetting { AZDBFile = azdb }), "GET");
                Assert.Equal("roads", JsonConvert.DeserializeObject<ProviderJSONObject>(answer).Name);

                var component = new ComponentJSONObject { Name = "roads", Interfaces = "wmts;tms", Provider = "roads", ConfigType = "AZDBMapService", Type = "Customize" };
                // The component binds the provider by the name "roads" and asks for the interfaces
                // "wmts;tms".
                answer = HttpUtil.RequestByJSON(root + "/webapi/service/addComponent?component=" + JsonConvert.SerializeObject(component)
                    + "&settingjson={\"Origin\":\"\",\"STYLE\":\"\",\"CropSizeMetersDpi\":96,\"DefaultLastModifiedOffsetHours\":96}", "GET");
                Assert.Equal("wmts;tms", JsonConvert.DeserializeObject<ComponentJSONObject>(answer).Interfaces);

                List<ServiceInstance> services = JsonConvert.DeserializeObject<List<ServiceInstance>>(HttpUtil.RequestByJSON(instanceUrl, "GetPublishedServices"));
                // Single throws unless exactly one instance has each interface.
                string wmts = services.Single(s => s.Interface == "WMTS").Url;
                string tms = services.Single(s => s.Interface == "TMS").Url;
                using (var client = new WebClient())
                {
                    // In the key-value form, TILEROW and TILECOL are the stored row 6 and column
                    // 13 with no conversion.
                    Assert.Equal(png, client.DownloadData(wmts + "?SERVICE=WMTS&REQUEST=GetTile&LAYER=roads&STYLE=default&TILEMATRIXSET=EPSG_3857_2Levels&TILEMATRIX=4&TILEROW=6&TILECOL=13&FORMAT=image/png"));
                    // In the RESTful form, the path runs layer/style/matrix set/matrix/row/column.
                    Assert.Equal(png, client.DownloadData(wmts + "/roads/default/EPSG_3857_2Levels/4/6/13.png"));
                    // TMS counts rows from the bottom: row 6 of 16 from the top is row 9.
                    Assert.Equal(png, client.DownloadData(tms + "/4/13/9.png"));
                }

                foreach (ServiceInstance service in services)
                {
                    // Each listed instance is serialized back as the request body, and Succed must
                    // be true.
                    var result = JsonConvert.DeserializeObject<RequestResult>(HttpUtil.RequestByJSON(instanceUrl, "DeleteService", JsonConvert.SerializeObject(service)));
                    Assert.True(result.Succed);
                }
                Assert.Empty(JsonConvert.DeserializeObject<List<ServiceInstance>>(HttpUtil.RequestByJSON(instanceUrl, "GetPublishedServices")));
                // WebClient turns the 404 into a WebException whose Response carries the status
                // code.
                var gone = Assert.Throws<WebException>(() => new WebClient().DownloadData(tms + "/4/13/9.png"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)gone.Response).StatusCode);
            }
        }
    }
}
