using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GalbeRo.CommonTypes.Services.CommonTypes;
using GalbeRo.UI.MetroForms.Controls;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// The tile-service page's .tpk and ArcGIS-cache tabs as a user drives them: the source's
    /// tiling scheme is shown once it is picked, it is published to GalbeRo.Tiles.exe (started by
    /// the page's switch) and its tile comes back through the Google and TMS addresses listed.
    /// Each source is made here: Web Mercator levels 0 to 5, one tile at level 4, row 6, column 13.
    /// </summary>
    public class TilePackagePublishTests
    {
        private static readonly string ConfXml = "<CacheInfo><TileCacheInfo><SpatialReference><WKID>3857</WKID></SpatialReference>"
            + "<TileOrigin><X>-20037508.342787</X><Y>20037508.342787</Y></TileOrigin><TileCols>256</TileCols><TileRows>256</TileRows><DPI>96</DPI><LODInfos>"
            + string.Concat(Enumerable.Range(0, 6).Select(z => "<LODInfo><LevelID>" + z + "</LevelID><Scale>" + (591657527.591555 / (1 << z)).ToString("R")
                + "</Scale><Resolution>" + (156543.03392800014 / (1 << z)).ToString("R") + "</Resolution></LODInfo>"))
            + "</LODInfos></TileCacheInfo><CacheStorageInfo><PacketSize>128</PacketSize></CacheStorageInfo></CacheInfo>";

        // 113°E 30°N to 120°E 40°N in metres
        private const string ConfCdi = "<EnvelopeN><XMin>12579102.46</XMin><YMin>3503549.84</YMin><XMax>13358338.90</XMax><YMax>4865942.28</YMax></EnvelopeN>";

        private static byte[] Png()
        {
            using (Bitmap bitmap = new Bitmap(8, 8))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.SetPixel(3, 5, Color.Red);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        private static void Add(ZipOutputStream zip, string name, byte[] data, bool stored)
        {
            ZipEntry entry = new ZipEntry(name) { Size = data.Length };
            if (stored)
            {
                Crc32 crc = new Crc32();
                crc.Update(data);
                entry.CompressionMethod = CompressionMethod.Stored;
                entry.Crc = crc.Value;
            }
            zip.PutNextEntry(entry);
            zip.Write(data, 0, data.Length);
        }

        /// <summary>
        /// The package: conf.xml and conf.cdi, the level 4 bundle of the first 128 rows and columns
        /// with its index placing the tile after the bundle's 60-byte header.
        /// </summary>
        private static void MakeTpk(string tpk, byte[] png)
        {
            byte[] index = new byte[16 + 5 * 128 * 128 + 16];
            index[16 + 5 * (13 * 128 + 6)] = 60;
            byte[] bundle = new byte[60].Concat(BitConverter.GetBytes(png.Length)).Concat(png).ToArray();
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(tpk)))
            {
                Add(zip, "conf.xml", Encoding.UTF8.GetBytes(ConfXml), false);
                Add(zip, "conf.cdi", Encoding.UTF8.GetBytes(ConfCdi), false);
                Add(zip, "_alllayers/L04/R0000C0000.bundlx", index, false);
                Add(zip, "_alllayers/L04/R0000C0000.bundle", bundle, true);
            }
        }

        /// <summary>
        /// The cache folder (conf.xml, conf.cdi, _alllayers/L04/R00000006/C0000000d.png) and the
        /// Config.xml naming it; answers the Config.xml.
        /// </summary>
        private static string MakeCache(string folder, byte[] png)
        {
            string layers = Path.Combine(folder, "Layers");
            Directory.CreateDirectory(Path.Combine(layers, "_alllayers", "L04", "R00000006"));
            File.WriteAllText(Path.Combine(layers, "conf.xml"), ConfXml);
            File.WriteAllText(Path.Combine(layers, "conf.cdi"), ConfCdi);
            File.WriteAllBytes(Path.Combine(layers, "_alllayers", "L04", "R00000006", "C0000000d.png"), png);
            string config = Path.Combine(folder, "Config.xml");
            File.WriteAllText(config, "<Config><ServiceUrl>file://" + layers + "/</ServiceUrl><StorageFormat>esriMapCacheStorageModeCompact</StorageFormat></Config>");
            return config;
        }

        /// <summary>
        /// On the page with the server started (ServicePublishControlTests.OnThePage), picks the
        /// source on its tab as the browse button does (the info line and the name), publishes it
        /// and reads its tile back through the services listed.
        /// </summary>
        private static void PublishAndCheck(string tab, string pathBox, string infoMethod, Func<string, byte[], string> make, string expectedName)
        {
            ServicePublishControlTests.OnThePage((control, form, root, folder) =>
            {
                byte[] png = Png();
                string source = make(folder, png);
                UiTest.Field<TabControl>(control, "tabControl_PublishType").SelectedTab = UiTest.Field<TabPage>(control, tab);
                UiTest.Field<TextBoxX>(control, pathBox).Text = source;
                string info = (string)typeof(ServicePublishControl).GetMethod(infoMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { source });
                Assert.Equal("左下(12579102.46,3503549.84);右上(13358338.9,4865942.28);(EPGS:3857);LOD:6", info);
                TextBoxX name = UiTest.Field<TextBoxX>(control, "svcNameTextBox");
                name.Text = (string)typeof(ServicePublishControl).GetMethod("GetServiceName", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, null);
                Assert.Equal(expectedName, name.Text);
                UiTest.Field<ButtonX>(control, "publishButton").PerformClick();

                List<ServiceInstance> services = UiTest.Field<DataGridView>(control, "dataGridView_Services").Rows.Cast<DataGridViewRow>()
                    .Select(row => row.Tag as ServiceInstance).Where(s => s != null).ToList();
                Assert.Equal(new[] { "Google", "MapServer", "TMS", "WMTS" }, services.Select(s => s.Interface).OrderBy(i => i));
                using (WebClient client = new WebClient())
                {
                    Assert.Equal(png, client.DownloadData(services.Single(s => s.Interface == "Google").Url + "/4/13/6.png"));
                    // TMS counts rows from the bottom: row 6 of 16 from the top is row 9.
                    Assert.Equal(png, client.DownloadData(services.Single(s => s.Interface == "TMS").Url + "/4/13/9.png"));
                }
                WebException none = Assert.Throws<WebException>(() => new WebClient().DownloadData(services.Single(s => s.Interface == "Google").Url + "/4/12/6.png"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)none.Response).StatusCode);
            });
        }

        [Fact]
        public void ATilePackagePublishedFromThePageServesItsTiles()
        {
            PublishAndCheck("tabItem_TPKDataSource", "tbx_TPKFilePath", "GetTPKFileInfo", (folder, png) =>
            {
                string tpk = Path.Combine(folder, "北京道路.tpk");
                MakeTpk(tpk, png);
                return tpk;
            }, "bjdl");
        }

        [Fact]
        public void AnArcGISCacheFolderPublishedFromThePageServesItsTiles()
        {
            PublishAndCheck("tabItem_ArcGISCacheDataSource", "tbx_ArcGISCacheConfigXml", "GetArcGISCacheInfo", MakeCache, "arcgiscache");
        }
    }
}
