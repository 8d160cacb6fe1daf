/*
 * Handles the map-source switch menu of the main form and the settings checkboxes beside it. A
 * clicked ribbon button either names a provider directly in its Tag, or its own text and its
 * parents' texts are turned into the shared static MapParam (manufacturer, map type, city and
 * checkbox settings). ChangeMapProviderByMapParam then applies that MapParam.
 * ChangeGoogleLanguageUI and ShowConfigHostsBalloon read MapParam, so they must run after it has
 * been rebuilt. Failures in the click handler are shown as a toast and logged rather than thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Timers;

using DevComponents.DotNetBar;
using DevComponents.WinForms.Drawing;

using GalbeRo.Business.Data.SpatialDatabase;
using GalbeRo.Business.Util;
using GalbeRo.CommonTypes;
using GalbeRo.CommonUtil;
using GalbeRo.CommonTypes.Enums;

using GalbeRo.UI.MetroForms.Controls;
using GalbeRo.UI.MetroForms.Utils;
using GalbeRo.UI.MetroForms.WinformControls;
using GalbeRo.Business.Util.DBQuery;
using GalbeRo.MapProviders;
using GalbeRo.Business.Data;
using GalbeRo.Core.VectorSymbol.Render;
using GalbeRo.UI.MetroForms.Forms.BasicOverlay;
using GalbeRo.Core.GeoAnalysis;
using GalbeRo.Core.Render;
using GalbeRo.UI.MetroForms.Forms.RouteOverlay;
using GalbeRo.UI.MetroForms.Forms.VectorOverlay;
using SharpKml.Engine;
using SharpKml.Dom;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class frmMain : RibbonForm
    {
        #region 显示下载图幅

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool MapDownload_IsShowSheetLinesNameChecked()
        {
            // Reports the current checked state of the sheet-line name option in the download
            // section.
            return map_download_show_sheetlines_name_combo.Checked;
        }

        #endregion

        #region 图幅设置
      
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void map_switch_Click(object sender, EventArgs e)
        {
            try
            {
                // Any sender that is not a ButtonItem is ignored silently.
                ButtonItem m = sender as ButtonItem;
                if (m == null)
                {
                    return;
                }
                // There are three routes. A Tag on the button names a provider directly. Failing
                // that, a Tag on the parent marks the cross-map menu. Otherwise the parent's text
                // is the manufacturer and the button's text is the map type.
                if (m.Tag != null && !string.IsNullOrEmpty(m.Tag.ToString()))
                {
                    string o = m.Tag.ToString();
                    // The Tag text is trimmed before lookup. A null result means no provider is
                    // registered under that name, which leads to the five-second warning toast in
                    // the else branch.
                    GalbeRoProvider p = GalbeRoProviders.GetMapProviderByName(o.Trim());
                    if (p != null)
                    {
                        // The provider is switched first. The switch UI labels below are then
                        // picked from the text of the parent menu, not from the provider itself.
                        ChangeMapProvider(p);
                        if (m.Parent.Text == MapManufacturerTextStyle.GalbeRo_Foreign)
                        {
                            // Under the foreign group, only ArcGISSatelliteMapProvider is labelled
                            // ArcGIS/Satellite. Every other provider in that group is labelled
                            // AMap_Google/Normal.
                            if (p is ArcGISSatelliteMapProvider)
                            {
                                ChangeMapSwitchUI(MapManufacturerTextStyle.ArcGIS, MapTypeTextStyle.Satellite);
                            }
                            else
                            {
                                ChangeMapSwitchUI(MapManufacturerTextStyle.AMap_Google, MapTypeTextStyle.Normal);
                            }
                        }
                        else if (m.Parent.Text == MapManufacturerTextStyle.GalbeRo_TiandituFamily)
                        {
                            ChangeMapSwitchUI(MapManufacturerTextStyle.GalbeRo_TiandituAll, string.Empty);
                        }
                        else if (m.Parent.Text == MapManufacturerTextStyle.GalbeRo_Domestic)
                        {
                            // For the domestic group, the button's own text becomes the
                            // manufacturer label, with an empty map type.
                            ChangeMapSwitchUI(m.Text, string.Empty);
                        }
                        else
                        {
                            // Any parent text not matched above falls back to the SolarGIS label.
                            ChangeMapSwitchUI(MapManufacturerTextStyle.GalbeRo_SolarGIS, string.Empty);
                        }
                    }
                    else
                    {
                        PromptUtilX.WarnX(this, string.Format("请为{0}添加一个相应的解析实现", o), 5, eToastPosition.MiddleCenter);
                    }
                }
                else if (m.Parent.Tag != null && !string.IsNullOrEmpty(m.Parent.Tag.ToString()))
                {
                    // The cross-map menu has three levels. The grandparent text is the
                    // manufacturer, the parent text is the map type, and the button text is passed
                    // as cityName. cityName is only stored when the type is ThreeDimension.
                    if (m.Parent.Tag.ToString() == MenuItemTagStyle.GalbeRo_CrossMapSwitch)
                    {
                        ChangeMapSwitchUI(m.Parent.Parent.Text, m.Parent.Text);
                        BuildMapParam(m.Parent.Parent.Text, m.Parent.Text, m.Text);
                    }
                    // This also runs when the parent Tag is some other value. In that case
                    // MapParam has not been rebuilt, so the current MapParam is simply applied
                    // again.
                    ChangeMapProviderByMapParam();
                }
                else
                {
                    // This is the two-level menu. BuildMapParam here uses its default cityName, so
                    // choosing ThreeDimension from this path sets CityName to "北京".
                    ChangeMapSwitchUI(m.Parent.Text, m.Text);
                    BuildMapParam(m.Parent.Text, m.Text);
                    // Both calls read the freshly built MapParam, so they must stay after
                    // BuildMapParam and before the provider is applied.
                    ChangeGoogleLanguageUI();
                    ShowConfigHostsBalloon();
                    ChangeMapProviderByMapParam();
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, for seven seconds. The full exception goes
                // to the log.
                PromptUtilX.ErrorX(this, ex.Message, 7, eToastPosition.MiddleCenter);
                LogUtil.Error(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowConfigHostsBalloon()
        {
            // The balloon is only relevant for Google normal maps. All other combinations do
            // nothing.
            if (MapParam.MapManufacturer == MapManufacturer.Google && MapParam.MapType == MapType.Normal)
            {
                string p = ApplicationConfig.GetValue(SystemParamterNames.CustomerHelpDocFileName4GFW);
                // A configuration value equal to the disabled marker turns the balloon off.
                if (!string.IsNullOrEmpty(p) && p == SystemParamterNames.HelpDocDisabled4GFW)
                {
                    return;
                }
                if (toolTab.Checked == false)
                {
                    // The tool tab is selected before the balloon is shown, because the balloon is
                    // anchored to edit_hosts_button.
                    toolTab.Checked = true;
                }
                // At most one balloon exists at a time. A new one is created only if none was made
                // yet or the previous one has been disposed.
                if (howToConfigHostsBalloon == null || howToConfigHostsBalloon.IsDisposed)
                {
                    howToConfigHostsBalloon = new HowToConfigHostsBalloon() { Owner = this };
                    howToConfigHostsBalloon.Show(edit_hosts_button, true);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ChangeGoogleLanguageUI()
        {
            // For any other manufacturer or type, the Enabled state of the language checkboxes is
            // left as it was.
            if (MapParam.MapManufacturer == MapManufacturer.Google && MapParam.MapType == MapType.Normal)
            {
                // While the offset map is checked, both language boxes are disabled. Their Checked
                // values are still read by BuildMapParam.
                if (map_switch_setting_offset_checkbox.Checked)
                {
                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
                else
                {
                    map_switch_language_cn_checkbox.Enabled = true;
                    map_switch_language_en_checkbox.Enabled = true;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void map_switch_setting_checkbox_Click(object sender, EventArgs e)
        {
            // Only the settings part of MapParam is rebuilt here, in this order: update the
            // language UI, copy the checkbox states, then apply. Manufacturer and map type keep
            // their current values.
            ChangeGoogleLanguageUI();
            BuildMapParam();
            ChangeMapProviderByMapParam();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildMapParam()
        {
            // The checkbox states are copied into the static MapParam shared across the form.
            frmMain.MapParam.ShowAnnotation = map_switch_setting_annotation_checkbox.Checked;
            frmMain.MapParam.ShowOffsetMap = map_switch_setting_offset_checkbox.Checked;
            frmMain.MapParam.BigFont = map_switch_setting_bigfont_checkbox.Checked;
            // If neither projection box is checked, MapProjection keeps its previous value.
            if (map_switch_projection_mercator_checkbox.Checked)
            {
                frmMain.MapParam.MapProjection = MapProjection.Mercator;
            }
            else if (map_switch_projection_wgs84_checkbox.Checked)
            {
                frmMain.MapParam.MapProjection = MapProjection.WGS84;
            }
            // If both language boxes are checked, Cn wins because of the early return. If neither
            // is checked, MapLanguage keeps its previous value.
            if (map_switch_language_cn_checkbox.Checked)
            {
                frmMain.MapParam.MapLanguage = MapLanguage.Cn;
                return;
            }
            if (map_switch_language_en_checkbox.Checked)
            {
                frmMain.MapParam.MapLanguage = MapLanguage.En;
            }
        }

        /// <summary>
        /// 构建地图参数
        /// </summary>
        /// <param name="mapManufacturer"></param>
        /// <param name="mapType"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildMapParam(string mapManufacturer, string mapType, string cityName = "北京")
        {
            // Menu text is mapped to the manufacturer enum. Both Google and GoogleCn map to
            // Google. Any unmatched text, including an empty string, falls back to TiandituAll.
            switch (mapManufacturer)
            {
                case MapManufacturerTextStyle.Google:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.Google;
                    break;

                case MapManufacturerTextStyle.TiandiTu:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.TiandituAll;
                    break;

                case MapManufacturerTextStyle.TiandituProvince:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.TiandituProvice;
                    break;

                case MapManufacturerTextStyle.GoogleCn:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.Google;
                    break;

                case MapManufacturerTextStyle.Baidu:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.Baidu;
                    break;

                case MapManufacturerTextStyle.AMap_Gaode:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.AMap;
                    break;

                case MapManufacturerTextStyle.TencentMap:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.Tencent;
                    break;

                case MapManufacturerTextStyle.Bing:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.Bing;
                    break;

                case MapManufacturerTextStyle.HereMap:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.Here;
                    break;

                case MapManufacturerTextStyle.ArcGIS:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.ArcGIS;
                    break;

                case MapManufacturerTextStyle.OpenStreetMap:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.OpenStreet;
                    break;

                case MapManufacturerTextStyle.SeaMap:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.SeaMap;
                    break;

                case MapManufacturerTextStyle.Sougo:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.Sougou;
                    break;

                case MapManufacturerTextStyle.AliyunMap:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.Aliyun;
                    break;

                case MapManufacturerTextStyle.SolarGIS:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.SolarGIS;
                    break;

                default:
                    frmMain.MapParam.MapManufacturer = MapManufacturer.TiandituAll;
                    break;
            }

            // Unlike the manufacturer switch, an unmatched map type leaves MapType unchanged.
            switch (mapType)
            {
                case MapTypeTextStyle.Normal:
                    frmMain.MapParam.MapType = MapType.Normal;
                    break;

                case MapTypeTextStyle.Street:
                    frmMain.MapParam.MapType = MapType.Street;
                    break;

                case MapTypeTextStyle.Satellite:
                    frmMain.MapParam.MapType = GalbeRo.CommonTypes.Enums.MapType.Satellite;
                    break;

                case MapTypeTextStyle.Terrain:
                    frmMain.MapParam.MapType = MapType.Terrain;
                    break;

                case MapTypeTextStyle.Road:
                    frmMain.MapParam.MapType = GalbeRo.CommonTypes.Enums.MapType.Road;
                    break;

                case MapTypeTextStyle.Water:
                    frmMain.MapParam.MapType = MapType.Water;
                    break;

                case MapTypeTextStyle.ThreeDimension:
                    frmMain.MapParam.MapType = MapType.ThreeD;
                    // CityName is written only for the 3D type. For every other type it keeps
                    // whatever value it had before.
                    frmMain.MapParam.CityName = cityName;
                    break;

                case MapTypeTextStyle.Sea:
                    frmMain.MapParam.MapType = GalbeRo.CommonTypes.Enums.MapType.Sea;
                    break;

                case MapTypeTextStyle.SeaShip:
                    frmMain.MapParam.MapType = MapType.SeaWithShip;
                    break;

                case MapTypeTextStyle.SeaBasicLand:
                    frmMain.MapParam.MapType = MapType.AISBasicSeaLand;
                    break;

                case MapTypeTextStyle.NightView:
                    frmMain.MapParam.MapType = MapType.Night;
                    break;

                case MapTypeTextStyle.GlobalHorizontal:
                    frmMain.MapParam.MapType = GalbeRo.CommonTypes.Enums.MapType.GlobalHorizontal;
                    break;

                case MapTypeTextStyle.Direct:
                    frmMain.MapParam.MapType = MapType.DirectNormal;
                    break;

                case MapTypeTextStyle.Temperature:
                    frmMain.MapParam.MapType = MapType.Temperature;
                    break;

                case MapTypeTextStyle.ThematicTerrain:
                    frmMain.MapParam.MapType = GalbeRo.CommonTypes.Enums.MapType.ThematicTerrain;
                    break;

                case MapTypeTextStyle.Landscape:
                    frmMain.MapParam.MapType = MapType.Landscape;
                    break;

                case MapTypeTextStyle.Population:
                    frmMain.MapParam.MapType = MapType.Population;
                    break;

                default:
                    break;
            }
            // Each menu-driven rebuild ends by copying the checkbox settings as well, so
            // projection, language, annotation, offset and font are refreshed together with
            // manufacturer and type.
            BuildMapParam();
        }
    }

    #endregion
}
