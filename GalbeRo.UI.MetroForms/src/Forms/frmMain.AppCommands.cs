/*
 * Handles the main ribbon form's application commands. Theme commands switch the global
 * StyleManager style between Metro and non-Metro looks, re-casing the File button and ribbon tab
 * text and resizing switchButtonItem1 to match. The custom colour button previews colours live and
 * reverts them on close, using m_ColorSelected and m_BaseStyle, which its expand handler resets
 * and records before any preview runs. Three commands open one maximized MDI child each, reusing
 * an existing instance. Helpers for the map download panel read its checkboxes and fill its two
 * combo boxes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using GalbeRo.CommonTypes;
using GalbeRo.CommonUtil.Message;
using GalbeRo.UI.MetroForms.frmPublish;
using GalbeRo.UI.MetroForms.Forms.frmPublish;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class frmMain : RibbonForm
    {
        /// <summary>
        /// CommandParameter is either a string naming an eStyle member or a Color; any other sender
        /// or parameter type does nothing. Enum.Parse throws if the string is not a member name.
        /// The Metro branch upper-cases the ribbon text and sets the style last. The other branch
        /// undoes the upper-casing only when the current style is Metro, so a switch between two
        /// non-Metro styles leaves text alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806", MessageId = "System.Activator.CreateInstance")]
        private void AppCommandTheme_Executed(object sender, EventArgs e)
        {
            ICommandSource command = sender as ICommandSource;
            if (command != null && command.CommandParameter is string)
            {
                eStyle style = (eStyle)Enum.Parse(typeof(eStyle), command.CommandParameter.ToString());

                // The style being applied is tested here; the else branch tests the style still
                // current to decide whether Metro casing must be undone.
                if (StyleManager.IsMetro(style))
                {
                    buttonFile.Text = buttonFile.Text.ToUpper();
                    foreach (BaseItem tabItem in RibbonControl.Items)
                    {
                        RibbonTabItem rt = tabItem as RibbonTabItem;
                        if (rt != null)
                            rt.Text = rt.Text.ToUpper();
                    }

                    ((ApplicationButton)buttonFile).BackstageTabEnabled = true;
                    // Builds the ribbon strip font from the Metro default font's family at 9.25
                    // points; the non-Metro branch sets this back to null.
                    ribbonControl.RibbonStripFont = new Font(DevComponents.DotNetBar.Rendering.MetroColors.DefaultFont.FontFamily, 9.25f);

                    // Only plain Metro resets the colour generator to DarkBlue; other Metro
                    // variants keep whatever generator parameters are already set.
                    if (style == eStyle.Metro)
                    {
                        DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters = DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.DarkBlue;
                    }

                    // Metro uses a narrower, lower switch (12/42/19); the non-Metro branch
                    // restores 28/62/20 when leaving Metro.
                    switchButtonItem1.SwitchWidth = 12;
                    switchButtonItem1.ButtonWidth = 42;
                    switchButtonItem1.ButtonHeight = 19;
                    tabStrip1.Style = eTabStripStyle.Metro;
                    StyleManager.Style = style;
                }
                else
                {
                    // Checked against the still-active style, because StyleManager.ChangeStyle
                    // below replaces it.
                    if (StyleManager.IsMetro(StyleManager.Style))
                    {
                        ribbonControl.RibbonStripFont = null;
                        buttonFile.Text = ToTitleCase(buttonFile.Text);
                        foreach (BaseItem tabItem in RibbonControl.Items)
                        {
                            RibbonTabItem rt = tabItem as RibbonTabItem;
                            if (rt != null)
                                rt.Text = ToTitleCase(rt.Text);
                        }
                        switchButtonItem1.SwitchWidth = 28;
                        switchButtonItem1.ButtonWidth = 62;
                        switchButtonItem1.ButtonHeight = 20;
                    }

                    tabStrip1.Style = eTabStripStyle.SimulatedTheme;
                    // Color.Empty applies the style with no tint, dropping any earlier ColorTint.
                    StyleManager.ChangeStyle(style, Color.Empty);

                    // The four Office 2007 styles get the backstage tab disabled; every other
                    // non-Metro style enables it.
                    if (style == eStyle.Office2007Black || style == eStyle.Office2007Blue || style == eStyle.Office2007Silver || style == eStyle.Office2007VistaGlass)
                    {
                        ((ApplicationButton)buttonFile).BackstageTabEnabled = false;
                    }
                    else
                    {
                        ((ApplicationButton)buttonFile).BackstageTabEnabled = true;
                    }
                }
            }
            else if (command != null && command.CommandParameter is Color)
            {
                // A colour command recolours Metro through a white canvas with the colour as base,
                // and tints every other style instead.
                if (StyleManager.IsMetro(StyleManager.Style))
                {
                    DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(Color.White, (Color)command.CommandParameter);
                }
                else
                {
                    StyleManager.ColorTint = (Color)command.CommandParameter;
                }
            }
        }

        /// <summary>
        /// TextInfo.ToTitleCase leaves all-capital words unchanged, so text is lowered first. Text
        /// with "&amp;&amp;" is handled separately. For "SAVE &amp;&amp; EXIT", index is 5,
        /// removing every '&amp;' gives "SAVE  EXIT", title-casing gives "Save  Exit", and
        /// reinserting one '&amp;' at 5 gives "Save &amp; Exit". For "&amp;&amp;FILE", index is 0,
        /// giving "&amp;File". A single '&amp;' without "&amp;&amp;" stays where it is on the plain
        /// path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ToTitleCase(string text)
        {
            if (text.Contains("&&"))
            {
                int index = text.IndexOf('&');
                text = text.Replace("&", "");
                text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
                if (index > 0)
                {
                    text = text.Substring(0, index) +
                        "&" + text.Substring(index);
                }
                else
                {
                    text = "&" + text;
                }
                return text;
            }

            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
        }

        /// <summary>
        /// Expanded takes the old Checked value before Checked flips. Starting from unchecked, a
        /// run collapses the ribbon and checks the command; the next run expands it and unchecks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RibbonStateCommand_Executed(object sender, EventArgs e)
        {
            ribbonControl.Expanded = RibbonStateCommand.Checked;
            RibbonStateCommand.Checked = !RibbonStateCommand.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AppCommandExit_Executed(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opening the picker clears m_ColorSelected and records the current style. Closing it
        /// without a selection undoes the preview. For Metro, the generator goes back to Default
        /// rather than any earlier custom colour. Otherwise the recorded style is reapplied
        /// untinted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonStyleCustom_ExpandChange(object sender, EventArgs e)
        {
            if (buttonStyleCustom.Expanded)
            {
                m_ColorSelected = false;
                m_BaseStyle = StyleManager.Style;
            }
            else if (!m_ColorSelected)
            {
                if (DevComponents.DotNetBar.StyleManager.IsMetro(StyleManager.Style))
                {
                    StyleManager.MetroColorGeneratorParameters = DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Default;
                }
                else
                {
                    DevComponents.DotNetBar.StyleManager.ChangeStyle(this.m_BaseStyle, Color.Empty);
                }
            }
        }

        /// <summary>
        /// Runs while colours are previewed, applying them the same way as the Color branch of
        /// AppCommandTheme_Executed, so closing without a selection must revert them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonStyleCustom_ColorPreview(object sender, ColorPreviewEventArgs e)
        {
            switch (DevComponents.DotNetBar.StyleManager.IsMetro(DevComponents.DotNetBar.StyleManager.Style))
            {
                case true:
                    Color color1 = e.Color; //if metro , color+
                    DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(Color.White, color1);
                    break;
                case false:
                    DevComponents.DotNetBar.StyleManager.ColorTint = e.Color;
                    break;
            }
        }

        /// <summary>
        /// Setting the flag stops buttonStyleCustom_ExpandChange from reverting the preview on
        /// close. Storing the colour as CommandParameter makes a command run from this button take
        /// the Color branch of AppCommandTheme_Executed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonStyleCustom_SelectedColorChanged(object sender, EventArgs e)
        {
            m_ColorSelected = true;// if color selected
            this.buttonStyleCustom.CommandParameter = (Color)this.buttonStyleCustom.SelectedColor;
        }

        /// <summary>
        /// Does nothing if a ProjTransformForm is already the active MDI child. A new form is made
        /// only when the field is null or its MdiParent is null; otherwise the existing instance is
        /// activated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void prj_transform_form_open_Executed(object sender, EventArgs e)
        {
            if (!(this.ActiveMdiChild is ProjTransformForm))
            {
                if (prjTransformForm == null || prjTransformForm.MdiParent == null)
                {
                    prjTransformForm = new ProjTransformForm();
                    prjTransformForm.Text = "地图迁移";
                    prjTransformForm.MdiParent = this;
                    prjTransformForm.WindowState = FormWindowState.Maximized;
                    prjTransformForm.Show();
                    prjTransformForm.Update();
                }
                else
                    prjTransformForm.Activate();
            }
        }

        /// <summary>
        /// Same single-instance pattern as prj_transform_form_open_Executed, for BuildOverviewForm
        /// and the buildOverviewForm field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void build_overview_form_open_Executed(object sender, EventArgs e)
        {
            if (!(this.ActiveMdiChild is BuildOverviewForm))
            {
                if (buildOverviewForm == null || buildOverviewForm.MdiParent == null)
                {
                    buildOverviewForm = new BuildOverviewForm();
                    buildOverviewForm.Text = "地图索引";
                    buildOverviewForm.MdiParent = this;
                    buildOverviewForm.WindowState = FormWindowState.Maximized;
                    buildOverviewForm.Show();
                    buildOverviewForm.Update();
                }
                else
                    buildOverviewForm.Activate();
            }
        }

        /// <summary>
        /// Same single-instance pattern again, for ServicePublishForm and the servicePublishForm
        /// field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void service_publish_form_open_Executed(object sender, EventArgs e)
        {
            if (!(this.ActiveMdiChild is ServicePublishForm))
            {
                if (servicePublishForm == null || servicePublishForm.MdiParent == null)
                {
                    servicePublishForm = new ServicePublishForm();
                    servicePublishForm.Text = "地图转存";
                    servicePublishForm.MdiParent = this;
                    servicePublishForm.WindowState = FormWindowState.Maximized;
                    servicePublishForm.Show();
                    servicePublishForm.Update();
                }
                else
                    servicePublishForm.Activate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_OpenDownloadTaskWindowHandler()
        {
            this.OpenTaskForm();
        }

        /// <summary>
        /// Checkboxes are read in a fixed priority, Map then POI then Elevation. The first checked
        /// one wins, and Map is also returned when none are checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DownloadType MapDownload_GetDownloadType()
        {
            if (this.map_download_map_checkbox.Checked)
            {
                return DownloadType.Map;
            }
            if (this.map_download_poi_checkbox.Checked)
            {
                return DownloadType.POI;
            }
            if (this.map_download_altitude_checkbox.Checked)
            {
                return DownloadType.Elevation;
            }
            return DownloadType.Map;
        }

        /// <summary>
        /// Clears the selection and items first, so stale entries never outlive a new result. Null
        /// or empty input leaves the combo disabled and empty. Items follow the list's order, so a
        /// combo index is also an index into geos.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MapDownload_FillResult(List<Geometry> geos)
        {
            this.map_download_select_kml_combo.SelectedIndex = -1;
            this.map_download_select_kml_combo.Items.Clear();
            if ((geos == null) || (geos.Count <= 0))
            {
                this.map_download_select_kml_combo.Enabled = false;
            }
            else
            {
                this.map_download_select_kml_combo.Enabled = true;
                // The counter rises for every geometry, named or not. With an unnamed line, a
                // named point and an unnamed rectangle, the labels use 1 and 3 with the geometry's
                // name in between.
                int i = 0;
                foreach (Geometry geo in geos)
                {
                    i++;
                    // Any type other than Point or Rectangle is labelled as a line.
                    String data = "线";
                    if (geo.GeoType == GeometryType.Point)
                        data = "点";
                    else if (geo.GeoType == GeometryType.Rectangle)
                        data = "矩形";
                    this.map_download_select_kml_combo.Items.Add((string.IsNullOrEmpty(geo.Name) ? ("第" + i + "个" + data) : (geo.Name)));
                }

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool MapDownload_IsSheetLinesChecked()
        {
            return this.map_download_enable_sheetlines_checkbox.Checked;
        }

        /// <summary>
        /// Higher zoom levels offer finer scales. A level of 10 or more lists all seven from
        /// 1:5000, levels from 7 up to 10 list five from 1:25000, and anything lower lists three
        /// from 1:100000. For example, 8.5 gives the five-entry list. No item is selected after
        /// refilling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MapDownload_InitSheetLinesScale(double currentLevel)
        {
            this.map_download_draw_sheetlines_combo.Items.Clear();
            if (currentLevel >= 10.0)
            {
                this.map_download_draw_sheetlines_combo.Items.Add("1:5000");
                this.map_download_draw_sheetlines_combo.Items.Add("1:10000");
                this.map_download_draw_sheetlines_combo.Items.Add("1:25000");
                this.map_download_draw_sheetlines_combo.Items.Add("1:50000");
                this.map_download_draw_sheetlines_combo.Items.Add("1:100000");
                this.map_download_draw_sheetlines_combo.Items.Add("1:200000");
                this.map_download_draw_sheetlines_combo.Items.Add("1:500000");
            }
            else if (currentLevel >= 7.0)
            {
                this.map_download_draw_sheetlines_combo.Items.Add("1:25000");
                this.map_download_draw_sheetlines_combo.Items.Add("1:50000");
                this.map_download_draw_sheetlines_combo.Items.Add("1:100000");
                this.map_download_draw_sheetlines_combo.Items.Add("1:200000");
                this.map_download_draw_sheetlines_combo.Items.Add("1:500000");
            }
            else
            {
                this.map_download_draw_sheetlines_combo.Items.Add("1:100000");
                this.map_download_draw_sheetlines_combo.Items.Add("1:200000");
                this.map_download_draw_sheetlines_combo.Items.Add("1:500000");
            }
        }
    }
}
