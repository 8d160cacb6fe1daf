/*
 * Drives the export screen the way a user would, reaching its private controls by field name
 * through reflection. OpenScreen builds a two-level task with MakeTask, shows an ExportForm on it
 * and pumps messages once. It then takes the hosted ExportMap, clicks select-all and points the
 * save path at the test's temp folder. Choose selects the combo entry for one ExportType. The
 * tests then either click export and poll the form until the export ends, or read the settings
 * back with BuildExportParam.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GalbeRo.Business.Download;
using GalbeRo.Business.Export;
using GalbeRo.UI.MetroForms.Controls.Export;
using GalbeRo.UI.MetroForms.Forms;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// The export screen (ExportForm hosting ExportMap) on a small finished task, as the task
    /// list opens it.
    /// </summary>
    public partial class ExportTests
    {
        /// <summary>
        /// Reads a private instance field by name. A misspelled name makes GetField return null and
        /// GetValue then throws, and a wrong T fails the cast, so a renamed designer field breaks
        /// the test here.
        /// </summary>
        private static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Opens the export screen on a two-level task, picks the export type and ticks every level.
        /// </summary>
        private ExportForm OpenScreen(string name, out ExportMap map)
        {
            DownloadTask task = MakeTask(name, RectLatLng.FromLTRB(116.1, 40.1, 116.9, 39.6), new[] { 8, 9 });
            ExportForm form = new ExportForm { Task = task };
            form.Show();
            // Runs pending window messages so the freshly shown form has loaded before its
            // controls are read.
            Application.DoEvents();
            map = Get<ExportMap>(form, "exportMap1");
            Get<ButtonX>(map, "buttonselectall").PerformClick();
            // folder is the per-instance temp directory made by the constructor, so every export
            // lands where Dispose deletes it.
            Get<TextBoxX>(map, "textBoxsavepath").Text = folder;
            return form;
        }

        private static void Choose(ExportMap map, ExportType type)
        {
            ComboBoxEx types = Get<ComboBoxEx>(map, "comboexporttype");
            // Single throws when the combo holds no entry for the type, or more than one, so a
            // type missing from the list fails at this point.
            types.SelectedItem = types.Items.Cast<ExportTypeListItem>().Single(i => i.ExportType == type);
        }

        [Fact]
        public void EachExportTypeTheTrialAllowsExportsThroughTheScreen()
        {
            ExportMap map;
            using (ExportForm form = OpenScreen("screen", out map))
            {
                // Each pair is an export type and the file pattern that must appear somewhere
                // under folder/screen_<type> once it has run.
                foreach (var (type, pattern) in new[] { (ExportType.Tile, "*.png"), (ExportType.Map, "*.png"), (ExportType.SplicedMap, "*.png"),
                    (ExportType.Photo, "*.jpg"), (ExportType.Kmz, "*.kmz"), (ExportType.MtvMap, "*.mbtiles"), (ExportType.Rangeimage, "*.png"),
                    (ExportType.Grid, "*.tif"), (ExportType.Vector, "*.shp") })
                {
                    Choose(map, type);
                    ButtonX export = Get<ButtonX>(map, "buttonexport");
                    export.PerformClick();
                    // Straight after the click the close button is off, which shows the export
                    // keeps running after the click handler returns.
                    Assert.False(form.CloseButtonEnabled);
                    DateTime end = DateTime.Now.AddSeconds(30);
                    // Polls for up to 30 s, pumping messages every 20 ms so callbacks marshalled
                    // to the UI thread can re-enable the close button.
                    while (!form.CloseButtonEnabled && DateTime.Now < end)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    string log = Get<LabelX>(map, "logLabelX").Text;
                    // Both the close button and the export button must be back on; after a timeout
                    // this fails and names the type.
                    Assert.True(form.CloseButtonEnabled && export.Enabled, type + ": the export did not end");
                    Assert.StartsWith("导出完成", log);
                    Assert.NotEmpty(Directory.GetFiles(Path.Combine(folder, "screen_" + type), pattern, SearchOption.AllDirectories));
                }
                form.Close();
            }
        }

        [Fact]
        public void TheAdvancedSettingsOpenOnTheirTitleAndTheWorldFileAndMetadataReachTheExport()
        {
            ExportMap map;
            using (ExportForm form = OpenScreen("advanced", out map))
            {
                Choose(map, ExportType.Map);
                ExpandablePanel advanced = Get<ExpandablePanel>(map, "advancedSettingsPanel");
                Panel metaData = Get<Panel>(map, "metaDataPanel");
                // While folded, the metadata panel's bottom lies past the panel's visible height.
                Assert.True(metaData.Bottom > advanced.Height, "the advanced settings are not folded at first");
                // OnMouseClick is protected, so it is invoked by reflection, with a left click at
                // y = 10 on the horizontal middle to land on the title.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(advanced, new object[] { new MouseEventArgs(MouseButtons.Left, 1, advanced.Width / 2, 10, 0) });
                Assert.True(metaData.Bottom <= advanced.Height, "a click on the title did not open the advanced settings");
                Get<CheckBox>(map, "worldFileCheckBox").Checked = true;
                Get<CheckBox>(map, "createMetaFileCheckBox").Checked = true;
                ExportParam param = map.BuildExportParam();
                Assert.True(param.WorldFile && param.CreateMetaFile);
                form.Close();
            }
        }

        [Fact]
        public void TheTrialRefusesRectifySplitAndReprojection()
        {
            ExportMap map;
            using (ExportForm form = OpenScreen("trial", out map))
            {
                Choose(map, ExportType.SplicedMap);
                // Each box stays enabled, but setting Checked does not stick and it reads
                // unchecked at once, so the refusal comes from the control's change handling and
                // not from disabling the box.
                foreach (string option in new[] { "rectifyCheckBox", "splitCheckBox", "projTransformCheckBox" })
                {
                    CheckBox box = Get<CheckBox>(map, option);
                    Assert.True(box.Enabled, option);
                    box.Checked = true;
                    Assert.False(box.Checked, option);
                }
                ExportParam param = map.BuildExportParam();
                Assert.False(param.Rectify || param.IsSplit);
                // A null target WKT means the export is not reprojected.
                Assert.Null(param.DstProjWkt);
                form.Close();
            }
        }
    }
}
