/*
 * Covers the settings panel's proxy switches and the raster panels for format conversion and
 * overview building, each shown in a form through UiTest and driven by setting its private fields
 * and clicking its buttons. xUnit builds a new instance for each test, so every test gets its own
 * temporary folder and its own GDALTool.Init call first, and Dispose deletes the folder
 * afterwards. The two raster tests make their input with MakePng. They then check the results on
 * disk: the converted image's pixel size, or the unchanged bytes of an image whose overviews were
 * refused.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GalbeRo.Business.GridTool;
using GalbeRo.MapProviders;
using GalbeRo.UI.MetroForms.Controls;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// The settings panel's proxy switch, and the raster tools (format conversion, overviews)
    /// driven through their panels' own buttons.
    /// </summary>
    public class SettingsAndRasterToolsTests : IDisposable
    {
        /// <summary>
        /// The random name keeps each test's folder separate, and Dispose deletes it together with
        /// everything the panels wrote into it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "rastertools" + Path.GetRandomFileName());

        public SettingsAndRasterToolsTests()
        {
            Directory.CreateDirectory(folder);
            // This runs before every test body, so the panels and the direct GDALTool calls below
            // always come after it.
            GDALTool.Init();
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A 64 x 48 PNG of two colours.
        /// </summary>
        private string MakePng(string name)
        {
            string file = Path.Combine(folder, name);
            // The FillRectangle covers columns 0 to 31, so the left half is blue and columns 32 to
            // 63 keep the cleared colour; the 64 by 48 size is what the conversion test reads
            // back.
            using (Bitmap bitmap = new Bitmap(64, 48, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.FromArgb(200, 40, 10));
                    g.FillRectangle(Brushes.Blue, 0, 0, 32, 48);
                }
                bitmap.Save(file, ImageFormat.Png);
            }
            return file;
        }

        [Fact]
        public void TickingAProxyMakesItTheSourcesProxyAndTheSwitchOffDropsIt()
        {
            // WebProxy is static and shared with every provider, so the value is put back in the
            // finally block whatever the assertions do.
            IWebProxy before = GalbeRoProvider.WebProxy;
            // Each settings write fails on the hidden store and pops a message box (as coded).
            using (new UiTest.MessageBoxes())
            using (SettingControl control = new SettingControl())
            using (Form form = UiTest.Show(control))
            {
                try
                {
                    SwitchButton enabled = UiTest.Field<SwitchButton>(control, "CBXWebProxyEnabled");
                    CheckBoxX proxy1 = UiTest.Field<CheckBoxX>(control, "webProxyCheckBoxX1");
                    enabled.Value = true;
                    UiTest.Field<TextBoxX>(control, "TBXWebProxyUrl1").Text = "127.0.0.1";
                    UiTest.Field<TextBoxX>(control, "TBXWebProxyPort1").Text = "8123";
                    proxy1.Checked = true;
                    // This lets the queued UI messages run before the checks.
                    Application.DoEvents();

                    Uri tile = new Uri("http://mt1.google.cn/vt/lyrs=m&x=1&y=1&z=1");
                    Assert.True(proxy1.Checked);
                    Assert.Equal(new Uri("http://127.0.0.1:8123/"), GalbeRoProvider.WebProxy.GetProxy(tile));

                    // No port: the tick is refused and no proxy is used.
                    UiTest.Field<TextBoxX>(control, "TBXWebProxyUrl2").Text = "127.0.0.2";
                    CheckBoxX proxy2 = UiTest.Field<CheckBoxX>(control, "webProxyCheckBoxX2");
                    proxy2.Checked = true;
                    Assert.False(proxy2.Checked);
                    Assert.IsType<EmptyWebProxy>(GalbeRoProvider.WebProxy);

                    // Setting false first makes the following true a real change, so the first
                    // proxy is applied again after the refused second one left no proxy in use.
                    proxy1.Checked = false;
                    proxy1.Checked = true;
                    Assert.Equal(new Uri("http://127.0.0.1:8123/"), GalbeRoProvider.WebProxy.GetProxy(tile));
                    enabled.Value = false;
                    Assert.False(proxy1.Checked);
                    Assert.IsType<EmptyWebProxy>(GalbeRoProvider.WebProxy);
                }
                finally
                {
                    GalbeRoProvider.WebProxy = before;
                }
            }
        }

        [Fact]
        public void AFormatConversionWritesTheImageInTheOutputFolder()
        {
            string png = MakePng("in.png");
            string output = Path.Combine(folder, "fmtout");
            using (FormatTransformControl control = new FormatTransformControl())
            using (Form form = UiTest.Show(control))
            {
                UiTest.Field<ListBox>(control, "inFileListBox").Items.Add(png);
                ComboBox format = UiTest.Field<ComboBox>(control, "outFormatComboBox");
                // This picks the first listed format whose text contains ".img"; the output is
                // then expected as in.img, the input's name with that extension.
                format.SelectedItem = format.Items.Cast<string>().First(f => f.Contains(".img"));
                UiTest.Field<TextBox>(control, "outPathTextBox").Text = output;
                ButtonX ok = UiTest.Field<ButtonX>(control, "okbutton");
                ok.PerformClick();
                TextBox log = UiTest.Field<TextBox>(control, "logTextBox");
                // The conversion ends on its own schedule, so the test pumps messages until the
                // button is enabled again and the log has text.
                Assert.True(UiTest.Pump(() => ok.Enabled && log.Text.Length > 0), "the conversion did not end");

                Assert.Contains("成功转换", log.Text);
                string img = Path.Combine(output, "in.img");
                Assert.True(File.Exists(img), "no " + img + "; the folder has " + string.Join(", ", Directory.GetFileSystemEntries(folder)));
                string msg = string.Empty;
                // A read-back of 64 by 48 shows that the written file is an image GDAL can open,
                // with the source's size.
                Assert.Equal(new[] { 64, 48 }, new GDALTool().GetImagePixelSize(img, ref msg));
            }
        }

        [Fact]
        public void BuildingOverviewsIsRefusedInTheTrial()
        {
            string img = Path.Combine(folder, "photo.img");
            string msg = string.Empty;
            // The .img is made directly with GDALTool, and msg explains any failure in the
            // assertion.
            Assert.True(new GDALTool().CreateCopyFromFile(MakePng("photo.png"), img, GridFormat.Img, string.Empty, false, false, null, ref msg), msg);
            // These bytes are compared after the click, to show the button left the file
            // unchanged.
            byte[] before = File.ReadAllBytes(img);

            using (BuildOverviewControl control = new BuildOverviewControl())
            using (Form form = UiTest.Show(control))
            {
                UiTest.Field<ListBox>(control, "inFileListBox").Items.Add(img);
                UiTest.Field<ButtonX>(control, "okbutton").PerformClick();
                // The condition is never true, so this just runs the message loop for 300 ms, long
                // enough for any note to appear.
                UiTest.Pump(() => false, 300);

                Assert.Contains(UiTest.Toasts(form), text => text.Contains("注册授权"));
                Assert.Equal(before, File.ReadAllBytes(img));
                // An empty log shows that no processing began.
                Assert.Empty(UiTest.Field<TextBox>(control, "logTextBox").Text);
            }
        }
    }
}
