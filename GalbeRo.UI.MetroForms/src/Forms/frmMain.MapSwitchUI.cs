/*
 * Sets the enabled and checked state of the map-switch panel's option checkboxes to match a chosen
 * manufacturer and map type. The options are annotation, offset, big font, Mercator and WGS84
 * projection, and Chinese and English language. ChangeMapSwitchUI first writes a fixed baseline to
 * all seven boxes, then runs a long run of independent if tests, each keyed on the manufacturer
 * string and usually a set of map-type values, and each overwriting only what differs from the
 * baseline. The tests are not joined with else, so every matching block runs in source order and a
 * later write wins, while a few blocks return early and skip all tests after them. The checkboxes
 * are fields of frmMain; the method only writes to them and returns nothing.
 */
#region

using System.Windows.Forms;
using GalbeRo.CommonTypes;
using GalbeRo.CommonUtil;
using DevComponents.DotNetBar;

#endregion

namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// Description of frmMain.
    /// </summary>
    public partial class frmMain : RibbonForm
    {
        #region Methods

        /// <summary>
        /// Because each branch writes only the properties that differ from the baseline, the reset
        /// at the top must come first; without it, ticks and enabled states left by the previously
        /// chosen map would carry over. A manufacturer and map type pair that matches no test keeps
        /// the baseline: every option is greyed out, Mercator and Chinese are checked, and the rest
        /// are unchecked. The language icon label is not part of the reset, so only the Here
        /// branches change it, and they only disable it. Example: ESRI with ESRIWorld ends with
        /// offset checked but greyed, Mercator checked and clickable, and everything else at the
        /// baseline.
        /// </summary>
        void ChangeMapSwitchUI(string mapManufacturer, string mapType)
        {
            // The annotation option is cleared and disabled here like the other settings. The ESRI
            // road types, Yandex-HybridMap, VBing, Tencent and Amap enable it without setting its
            // value, so it starts unchecked.
            map_switch_setting_annotation_checkbox.Checked = false;
            map_switch_setting_annotation_checkbox.Enabled = false;

            // Offset starts unchecked and greyed out. Several branches, such as Baidu, Grid3,
            // NavtechHD and GoogleSLat, tick it without enabling it, so the user sees it on but
            // cannot change it. Only VBing, CloudMadeLite and Amap make it editable.
            map_switch_setting_offset_checkbox.Checked = false;
            map_switch_setting_offset_checkbox.Enabled = false;

            map_switch_setting_bigfont_checkbox.Checked = false;
            map_switch_setting_bigfont_checkbox.Enabled = false;

            // Mercator is the default projection, checked but locked. Only ESRIWorld, NavtechHD,
            // MaptilerSatellite and MaptilerRoad make it clickable; every other case leaves it
            // greyed out.
            map_switch_projection_mercator_checkbox.Checked = true;
            map_switch_projection_mercator_checkbox.Enabled = false;

            // WGS84 starts unchecked and locked. Only ESRIChina and ESRITaiwan tick it, and only
            // TomTomSatellite makes it clickable.
            map_switch_projection_wgs84_checkbox.Checked = false;
            map_switch_projection_wgs84_checkbox.Enabled = false;

            // Chinese is the default language, checked and locked. Only three cases unlock the
            // language boxes: VBing unlocks Chinese only, and AutoNaviTraffic and CloudMadeLite
            // unlock both.
            map_switch_language_cn_checkbox.Checked = true;
            map_switch_language_cn_checkbox.Enabled = false;

            map_switch_language_en_checkbox.Checked = false;
            map_switch_language_en_checkbox.Enabled = false;

            // The ESRI inner tests are separate ifs as well, so each map type is checked against
            // all four groups. An ESRI type named in none of them keeps the baseline.
            if (mapManufacturer == EMManufacturers.ESRI)
            {
                // Net change from the baseline: WGS84 becomes checked while Mercator keeps its
                // baseline tick, so both projection boxes end up checked and both stay greyed out.
                // The other writes in this block repeat baseline values.
                if (mapType == EMMapTypes.ESRIChina || mapType == EMMapTypes.ESRITaiwan)
                {
                    map_switch_projection_wgs84_checkbox.Checked = true;

                    map_switch_setting_offset_checkbox.Checked = false;
                    map_switch_setting_annotation_checkbox.Checked = false;
                    map_switch_setting_bigfont_checkbox.Checked = false;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
                // ESRIWorld is one of the few cases that lets the user toggle Mercator. Offset is
                // ticked but stays greyed out, because nothing in this block enables it.
                if (mapType == EMMapTypes.ESRIWorld)
                {
                    map_switch_projection_mercator_checkbox.Checked = true;

                    map_switch_setting_offset_checkbox.Checked = true;
                    map_switch_setting_annotation_checkbox.Checked = false;
                    map_switch_setting_bigfont_checkbox.Checked = false;

                    map_switch_projection_wgs84_checkbox.Enabled = false;
                    map_switch_projection_mercator_checkbox.Enabled = true;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
                // Both writes here equal the baseline, so this map type ends exactly at the reset
                // state.
                if (mapType == EMMapTypes.ESRIRoadAndroad)
                {
                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
                // These five road and hybrid types unlock big font and annotation. Both start
                // unchecked from the reset, so the user has to opt in.
                if (mapType == EMMapTypes.ESRIRoad || mapType == EMMapTypes.ESRIRoadChina ||
                    mapType == EMMapTypes.ESRIRoadTaiwan || mapType == EMMapTypes.ESRIHybrid ||
                    mapType == EMMapTypes.ESRIHybridChina)
                {
                    map_switch_setting_bigfont_checkbox.Enabled = true;
                    map_switch_setting_annotation_checkbox.Enabled = true;
                }
            }
            // Every write in the Azure block equals a baseline value, so all three Azure types
            // show the baseline panel.
            if (mapManufacturer == EMManufacturers.Azure)
            {
                if (mapType == EMMapTypes.AzureSatellite || mapType == EMMapTypes.AzureRoad ||
                    mapType == EMMapTypes.AzureHybrid)
                {
                    map_switch_setting_bigfont_checkbox.Enabled = false;
                    map_switch_setting_annotation_checkbox.Enabled = false;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
            }
            // This manufacturer is compared with a string literal rather than a named constant.
            // String == is an ordinal, case-sensitive value test, so only the exact spelling
            // "Baidu" reaches this block.
            if (mapManufacturer == "Baidu")
            {
                // For the four Baidu types, the only change from the baseline is that offset is
                // ticked; it stays locked along with everything else.
                if (mapType == EMMapTypes.BaiduSatellite || mapType == EMMapTypes.BaiduRoad ||
                    mapType == EMMapTypes.BaiduHybrid ||
                    mapType == EMMapTypes.BaiduRoadDark)
                {
                    map_switch_setting_offset_checkbox.Checked = true;
                    map_switch_setting_annotation_checkbox.Checked = false;

                    map_switch_setting_offset_checkbox.Enabled = false;
                    map_switch_setting_annotation_checkbox.Enabled = false;

                    map_switch_language_cn_checkbox.Checked = true;
                    map_switch_language_en_checkbox.Checked = false;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
            }

            // The five VBing regional types make offset and annotation editable, with offset
            // ticked and annotation unticked. Chinese stays ticked but becomes clickable, while
            // English stays locked and unticked.
            if (mapManufacturer == EMManufacturers.VBing)
            {
                if (mapType == EMMapTypes.VBingChina ||
                    mapType == EMMapTypes.VBingKorea ||
                    mapType == EMMapTypes.VBingTaiwan ||
                    mapType == EMMapTypes.VBingOkinawa ||
                    mapType == EMMapTypes.VBingHongkong)
                {
                    map_switch_setting_offset_checkbox.Checked = true;
                    map_switch_setting_annotation_checkbox.Enabled = true;

                    map_switch_setting_offset_checkbox.Enabled = true;

                    map_switch_language_cn_checkbox.Checked = true;
                    map_switch_language_cn_checkbox.Enabled = true;

                    map_switch_language_en_checkbox.Enabled = false;
                }
            }

            // The manufacturer and all three map types here are string literals and are matched
            // exactly. A map type can satisfy at most one of the three inner tests.
            if (mapManufacturer == "Akhnovosti")
            {
                // Picture ends with offset ticked and locked; every other write repeats the
                // baseline.
                if (mapType == "Yandex-Map-Picture")
                {
                    map_switch_setting_offset_checkbox.Checked = true;

                    map_switch_setting_offset_checkbox.Enabled = false;
                    map_switch_setting_bigfont_checkbox.Enabled = false;
                    map_switch_setting_annotation_checkbox.Enabled = false;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
                // Tag-Mercator ticks and locks offset and unlocks big font, which starts unticked.
                // Annotation is not touched here, so it stays greyed out from the reset.
                if (mapType == "Yandex-Map-Tag-Mercator")
                {
                    map_switch_setting_offset_checkbox.Checked = true;

                    map_switch_setting_offset_checkbox.Enabled = false;
                    map_switch_setting_bigfont_checkbox.Enabled = true;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
                // HybridMap leaves offset unticked and locked, and opens both big font and
                // annotation for the user.
                if (mapType == "Yandex-HybridMap")
                {
                    map_switch_setting_bigfont_checkbox.Enabled = true;
                    map_switch_setting_annotation_checkbox.Enabled = true;
                }
            }
            // Every write in this block equals a baseline value, so these five types, including
            // Google3DTile, show the baseline panel.
            if (mapManufacturer == EMManufacturers.GoogleChina)
            {
                if (mapType == EMMapTypes.GMapChinaSatellite || mapType == EMMapTypes.GMapChinaRoad ||
                    mapType == EMMapTypes.GMapChinaHybrid || mapType == EMMapTypes.GMapChinaTerrain ||
                    mapType == EMMapTypes.Google3DTile)
                {
                    map_switch_setting_offset_checkbox.Checked = false;

                    map_switch_setting_bigfont_checkbox.Checked = false;
                    map_switch_setting_annotation_checkbox.Checked = false;
                    map_switch_setting_annotation_checkbox.Enabled = false;
                    map_switch_setting_bigfont_checkbox.Enabled = false;

                    map_switch_language_cn_checkbox.Checked = true;
                    map_switch_language_en_checkbox.Checked = false;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
            }
            if (mapManufacturer == EMManufacturers.NAVINFO)
            {
                // The four AutoNavi types end exactly at the baseline. The separate
                // AutoNaviTraffic test below is the only NAVINFO case that changes anything.
                if (mapType == EMMapTypes.AutoNaviSatellite || mapType == EMMapTypes.AutoNaviRoad ||
                    mapType == EMMapTypes.AutoNaviRoadDark || mapType == EMMapTypes.AutoNaviHybrid)
                {
                    map_switch_setting_offset_checkbox.Checked = false;
                    map_switch_setting_bigfont_checkbox.Checked = false;
                    map_switch_setting_annotation_checkbox.Checked = false;

                    map_switch_setting_offset_checkbox.Enabled = false;
                    map_switch_setting_bigfont_checkbox.Enabled = false;
                    map_switch_setting_annotation_checkbox.Enabled = false;

                    map_switch_language_cn_checkbox.Checked = true;
                    map_switch_language_en_checkbox.Checked = false;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }

                // Traffic ticks offset but leaves it greyed out. It makes both language boxes
                // clickable, with Chinese ticked and English unticked as the reset left them.
                if (mapType == EMMapTypes.AutoNaviTraffic)
                {
                    map_switch_setting_offset_checkbox.Checked = true;
                    map_switch_setting_bigfont_checkbox.Checked = false;
                    map_switch_setting_annotation_checkbox.Checked = false;

                    map_switch_language_cn_checkbox.Enabled = true;
                    map_switch_language_en_checkbox.Enabled = true;
                }
            }
            // Besides AutoNaviTraffic, CloudMadeLite is the only case that unlocks both language
            // boxes. It also makes the ticked offset box editable, while big font and annotation
            // stay locked and unticked.
            if (mapManufacturer == EMManufacturers.CloudMade)
            {
                if (mapType == EMMapTypes.CloudMadeLite)
                {
                    map_switch_setting_offset_checkbox.Checked = true;
                    map_switch_setting_bigfont_checkbox.Checked = false;
                    map_switch_setting_annotation_checkbox.Checked = false;

                    map_switch_setting_offset_checkbox.Enabled = true;
                    map_switch_setting_bigfont_checkbox.Enabled = false;
                    map_switch_setting_annotation_checkbox.Enabled = false;
                    map_switch_language_cn_checkbox.Enabled = true;
                    map_switch_language_en_checkbox.Enabled = true;
                }
            }
            // The three Grid3 PB types end with offset ticked and locked. All other writes here
            // repeat the baseline.
            if (mapManufacturer == EMManufacturers.Grid3)
            {
                if (mapType == EMMapTypes.PBSatellite || mapType == EMMapTypes.PBRoad ||
                    mapType == EMMapTypes.PBOffline)
                {
                    map_switch_setting_offset_checkbox.Checked = true;
                    map_switch_setting_annotation_checkbox.Checked = false;

                    map_switch_setting_offset_checkbox.Enabled = false;
                    map_switch_setting_annotation_checkbox.Enabled = false;

                    map_switch_language_cn_checkbox.Checked = true;
                    map_switch_language_en_checkbox.Checked = false;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
            }
            // The PBing block only disables big font and annotation, which the reset already did,
            // so these four types show the baseline panel.
            if (mapManufacturer == EMManufacturers.PBing)
            {
                if (mapType == EMMapTypes.PBingSatellite || mapType == EMMapTypes.PBingRoad ||
                    mapType == EMMapTypes.PBingHybrid ||
                    mapType == EMMapTypes.PBingNight)
                {
                    map_switch_setting_bigfont_checkbox.Enabled = false;
                    map_switch_setting_annotation_checkbox.Enabled = false;
                }
            }
            // The GoogleMap block likewise writes only baseline values for its four types.
            if (mapManufacturer == EMManufacturers.GoogleMap)
            {
                if (mapType == EMMapTypes.GMapSatellite || mapType == EMMapTypes.GMapRoad ||
                    mapType == EMMapTypes.GMapTerrain || mapType == EMMapTypes.GMapHybrid)
                {
                    map_switch_setting_bigfont_checkbox.Enabled = false;
                    map_switch_setting_annotation_checkbox.Enabled = false;
                }
            }
            // Tencent changes only annotation. The big font write repeats the baseline.
            if (mapManufacturer == EMManufacturers.Tencent)
            {
                if (mapType == EMMapTypes.TencentSatellite || mapType == EMMapTypes.TencentRoad ||
                    mapType == EMMapTypes.TencentRoadNight ||
                    mapType == EMMapTypes.TencentHybrid)
                {
                    map_switch_setting_bigfont_checkbox.Enabled = false;
                    // Annotation becomes available and starts unchecked from the reset.
                    map_switch_setting_annotation_checkbox.Enabled = true;
                }
            }
            // Soso makes big font clickable and leaves it unticked. Annotation is written twice
            // but ends greyed out and unticked, as at the baseline.
            if (mapManufacturer == EMManufacturers.Soso)
            {
                if (mapType == EMMapTypes.SosoSatellite || mapType == EMMapTypes.SosoRoad)
                {
                    map_switch_setting_bigfont_checkbox.Enabled = true;
                    map_switch_setting_annotation_checkbox.Enabled = false;
                    map_switch_setting_bigfont_checkbox.Checked = false;

                    map_switch_setting_annotation_checkbox.Enabled = false;
                    map_switch_setting_annotation_checkbox.Checked = false;
                }
            }
            // For the Amap types, offset is ticked and editable, and annotation is editable and
            // unticked. Annotation's Enabled is set to true twice, and the second write gives the
            // same result.
            if (mapManufacturer == EMManufacturers.Amap)
            {
                if (mapType == EMMapTypes.AmapSatellite || mapType == EMMapTypes.AmapRoad ||
                    mapType == EMMapTypes.AppnHybrid)
                {
                    map_switch_setting_offset_checkbox.Checked = true;
                    map_switch_setting_annotation_checkbox.Enabled = true;

                    map_switch_setting_offset_checkbox.Enabled = true;
                    map_switch_setting_annotation_checkbox.Enabled = true;
                }
            }
            // Sogou writes only baseline values for big font and Mercator, so SogouMap shows the
            // baseline panel.
            if (mapManufacturer == EMManufacturers.Sogou)
            {
                if (mapType == EMMapTypes.SogouMap)
                {
                    map_switch_setting_bigfont_checkbox.Checked = false;
                    map_switch_setting_bigfont_checkbox.Enabled = false;
                    map_switch_projection_mercator_checkbox.Checked = true;

                    map_switch_projection_mercator_checkbox.Enabled = false;
                }
            }
            // Mapbox returns at once, so none of the later tests run. The panel keeps what the
            // reset and the earlier tests wrote, which is the baseline unless an earlier test also
            // matched.
            if (mapManufacturer == EMManufacturers.Mapbox && mapType == EMMapTypes.Mapbox)
            {
                return;
            }

            // NavtechHD ticks and locks offset. Mercator, ticked at the baseline, becomes
            // clickable, while WGS84 stays unticked and locked.
            if (mapManufacturer == EMManufacturers.Navtech && mapType == EMMapTypes.NavtechHD)
            {
                map_switch_setting_offset_checkbox.Enabled = false;
                map_switch_setting_offset_checkbox.Checked = true;
                map_switch_projection_wgs84_checkbox.Enabled = false;
                map_switch_projection_mercator_checkbox.Enabled = true;

                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;
            }

            // Each Here block returns after its writes, so the Maptiler and later tests never run
            // for these types. Satellite and Road differ from the baseline only in disabling the
            // language icon label.
            if (mapManufacturer == EMManufacturers.Here && mapType == EMMapTypes.HereAerisSatellite)
            {
                map_switch_language_icon_label.Enabled = false;
                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;

                return;
            }

            // HereAerisRoad matches HereAerisSatellite exactly.
            if (mapManufacturer == EMManufacturers.Here && mapType == EMMapTypes.HereAerisRoad)
            {
                map_switch_language_icon_label.Enabled = false;
                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;

                return;
            }

            // Hybrid and the three Day variants below share one state: big font ticked and locked,
            // and the language icon label disabled on top of the baseline.
            if (mapManufacturer == EMManufacturers.Here && mapType == EMMapTypes.HereAerisHybrid)
            {
                map_switch_setting_bigfont_checkbox.Checked = true;

                map_switch_setting_bigfont_checkbox.Enabled = false;
                map_switch_setting_annotation_checkbox.Enabled = false;
                map_switch_language_icon_label.Enabled = false;
                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;

                return;
            }

            if (mapManufacturer == EMManufacturers.Here && mapType == EMMapTypes.HereAerisSatelliteDay)
            {
                map_switch_setting_bigfont_checkbox.Checked = true;

                map_switch_setting_bigfont_checkbox.Enabled = false;
                map_switch_setting_annotation_checkbox.Enabled = false;
                map_switch_language_icon_label.Enabled = false;
                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;

                return;
            }

            if (mapManufacturer == EMManufacturers.Here && mapType == EMMapTypes.HereAerisRoadDay)
            {
                map_switch_setting_bigfont_checkbox.Checked = true;

                map_switch_setting_bigfont_checkbox.Enabled = false;
                map_switch_setting_annotation_checkbox.Enabled = false;
                map_switch_language_icon_label.Enabled = false;
                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;

                return;
            }

            if (mapManufacturer == EMManufacturers.Here && mapType == EMMapTypes.HereAerisHybridDay)
            {
                map_switch_setting_bigfont_checkbox.Checked = true;

                map_switch_setting_bigfont_checkbox.Enabled = false;
                map_switch_setting_annotation_checkbox.Enabled = false;
                map_switch_language_icon_label.Enabled = false;
                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;

                return;
            }


            // MaptilerSatellite and MaptilerRoad produce identical states: offset ticked and
            // locked, Mercator ticked and clickable, and WGS84 unticked and locked.
            if (mapManufacturer == EMManufacturers.Maptiler && mapType == EMMapTypes.MaptilerSatellite)
            {
                map_switch_setting_offset_checkbox.Enabled = false;
                map_switch_setting_offset_checkbox.Checked = true;
                map_switch_projection_wgs84_checkbox.Checked = false;
                map_switch_projection_wgs84_checkbox.Enabled = false;
                map_switch_projection_mercator_checkbox.Enabled = true;
                map_switch_projection_mercator_checkbox.Checked = true;

                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;
            }

            if (mapManufacturer == EMManufacturers.Maptiler && mapType == EMMapTypes.MaptilerRoad)
            {
                map_switch_setting_offset_checkbox.Enabled = false;
                map_switch_setting_offset_checkbox.Checked = true;
                map_switch_projection_wgs84_checkbox.Checked = false;
                map_switch_projection_wgs84_checkbox.Enabled = false;
                map_switch_projection_mercator_checkbox.Enabled = true;
                map_switch_projection_mercator_checkbox.Checked = true;

                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;
            }

            // Unlike Satellite and Road, Hybrid does not enable Mercator, so Mercator stays ticked
            // but greyed out from the reset. Offset is again ticked and locked.
            if (mapManufacturer == EMManufacturers.Maptiler && mapType == EMMapTypes.MaptilerHybrid)
            {
                map_switch_setting_offset_checkbox.Enabled = false;
                map_switch_setting_offset_checkbox.Checked = true;

                map_switch_projection_wgs84_checkbox.Enabled = false;
                map_switch_projection_mercator_checkbox.Checked = true;

                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;
            }

            // TomTomSatellite ticks and locks offset. WGS84 becomes clickable but starts unticked,
            // while Mercator stays ticked and locked.
            if (mapManufacturer == EMManufacturers.TomTom && mapType == EMMapTypes.TomTomSatellite)
            {
                map_switch_setting_offset_checkbox.Enabled = false;
                map_switch_setting_offset_checkbox.Checked = true;

                map_switch_projection_mercator_checkbox.Checked = true;
                map_switch_projection_wgs84_checkbox.Enabled = true;

                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;
            }

            // TomTomRoad only rewrites baseline values, so it shows the baseline panel.
            if (mapManufacturer == EMManufacturers.TomTom && mapType == EMMapTypes.TomTomRoad)
            {
                map_switch_setting_bigfont_checkbox.Checked = false;
                map_switch_setting_annotation_checkbox.Checked = false;
            }

            // TomTomHybrid likewise ends at the baseline.
            if (mapManufacturer == EMManufacturers.TomTom && mapType == EMMapTypes.TomTomHybrid)
            {
                map_switch_setting_bigfont_checkbox.Checked = false;
                map_switch_setting_annotation_checkbox.Checked = false;
            }

            // This block tests the manufacturer alone, so it runs for every SVView map type, known
            // or not. All of its writes equal the baseline.
            if (mapManufacturer == EMManufacturers.SVView)
            {
                map_switch_setting_offset_checkbox.Enabled = false;
                map_switch_setting_bigfont_checkbox.Enabled = false;
                map_switch_setting_annotation_checkbox.Enabled = false;

                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;
            }

            // PMap writes only baseline values.
            if (mapManufacturer == EMManufacturers.PMap && mapType == EMMapTypes.PMap)
            {
                map_switch_setting_offset_checkbox.Enabled = false;
                map_switch_setting_bigfont_checkbox.Enabled = false;
                map_switch_setting_annotation_checkbox.Enabled = false;

                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;
            }
            // The OSM block ends at the baseline as well, since every property it touches is
            // already disabled by the reset.
            if (mapManufacturer == EMManufacturers.OSM && mapType == EMMapTypes.OSM)
            {
                map_switch_setting_annotation_checkbox.Enabled = false;

                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;
            }
            // This block also tests the manufacturer alone. Any Zhongchou map type ends with
            // offset and big font ticked, and both stay locked because nothing here enables them.
            if (mapManufacturer == EMManufacturers.Zhongchou)
            {
                map_switch_setting_offset_checkbox.Checked = true;
                map_switch_setting_bigfont_checkbox.Checked = true;
                map_switch_setting_annotation_checkbox.Enabled = false;

                map_switch_language_cn_checkbox.Enabled = false;
                map_switch_language_en_checkbox.Enabled = false;
            }

            // The four Ovi types end with big font ticked and locked. The Mercator write repeats
            // the baseline tick.
            if (mapManufacturer == EMManufacturers.Ovi)
            {
                if (mapType == EMMapTypes.OviSatellite || mapType == EMMapTypes.OviRoad ||
                    mapType == EMMapTypes.OviTerrain || mapType == EMMapTypes.OviHybrid)
                {
                    map_switch_projection_mercator_checkbox.Checked = true;
                    map_switch_setting_bigfont_checkbox.Checked = true;
                    map_switch_setting_annotation_checkbox.Enabled = false;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
            }

            // OviChina mirrors Ovi: big font is ticked and locked, and everything else stays at
            // the baseline.
            if (mapManufacturer == EMManufacturers.OviChina)
            {
                if (mapType == EMMapTypes.OviChinaSatellite || mapType == EMMapTypes.OviChinaRoad ||
                    mapType == EMMapTypes.OviChinaTerrain || mapType == EMMapTypes.OviChinaHybrid)
                {
                    map_switch_setting_bigfont_checkbox.Checked = true;
                    map_switch_setting_annotation_checkbox.Enabled = false;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
            }

            // The three MapQuest types write only baseline values.
            if (mapManufacturer == EMManufacturers.MapQuest)
            {
                if (mapType == EMMapTypes.MapQuestRoad || mapType == EMMapTypes.MapQuestSatellite ||
                    mapType == EMMapTypes.MapQuestHybrid)
                {
                    map_switch_setting_offset_checkbox.Checked = false;
                    map_switch_setting_bigfont_checkbox.Checked = false;
                    map_switch_setting_annotation_checkbox.Checked = false;

                    map_switch_setting_offset_checkbox.Enabled = false;
                    map_switch_setting_bigfont_checkbox.Enabled = false;
                    map_switch_setting_annotation_checkbox.Enabled = false;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
            }

            // MapQuestChina repeats the MapQuest block word for word, so its three types also end
            // at the baseline.
            if (mapManufacturer == EMManufacturers.MapQuestChina)
            {
                if (mapType == EMMapTypes.MapQuestChinaRoad || mapType == EMMapTypes.MapQuestChinaSatellite ||
                    mapType == EMMapTypes.MapQuestChinaHybrid)
                {
                    map_switch_setting_offset_checkbox.Checked = false;
                    map_switch_setting_bigfont_checkbox.Checked = false;
                    map_switch_setting_annotation_checkbox.Checked = false;

                    map_switch_setting_offset_checkbox.Enabled = false;
                    map_switch_setting_bigfont_checkbox.Enabled = false;
                    map_switch_setting_annotation_checkbox.Enabled = false;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
            }

            // The HuTong writes all equal baseline values, so its three types show the baseline
            // panel.
            if (mapManufacturer == EMManufacturers.HuTong)
            {
                if (mapType == EMMapTypes.HuTongRoad || mapType == EMMapTypes.HuTongSatellite ||
                    mapType == EMMapTypes.HuTongTerrain)
                {
                    map_switch_setting_offset_checkbox.Enabled = false;
                    map_switch_setting_offset_checkbox.Checked = false;
                    map_switch_setting_bigfont_checkbox.Enabled = false;
                    map_switch_setting_annotation_checkbox.Enabled = false;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
            }
            // GoogleSLatCurrentData ticks and locks offset. Any other GoogleSLat map type falls
            // through and keeps the baseline.
            if (mapManufacturer == EMManufacturers.GoogleSLat)
            {
                if (mapType == EMMapTypes.GoogleSLatCurrentData)
                {
                    map_switch_setting_offset_checkbox.Enabled = false;
                    map_switch_setting_offset_checkbox.Checked = true;
                    map_switch_setting_bigfont_checkbox.Enabled = false;
                    map_switch_setting_annotation_checkbox.Enabled = false;

                    map_switch_language_cn_checkbox.Enabled = false;
                    map_switch_language_en_checkbox.Enabled = false;
                }
            }
        }

        #endregion Methods
    }
}
