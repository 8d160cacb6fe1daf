/*
 * Extends the main ribbon window with map switching, region pickers, location tools and window
 * lifecycle handling. Most actions look up the active MDI child as a MapForm, put their argument
 * into a ribbon button's CommandParameter and then run one of that form's commands with the button
 * as source. The province, city and zone combos cascade: FillProvices loads the first level, and
 * the shared SelectedIndexChanged handler refills the lower levels from BaiduDBHelper. The three
 * location balloons are kept in fields, created lazily on click and closed when the window moves.
 * Closing the window asks for confirmation and then releases download tasks, tile caching and the
 * license session.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GalbeRo.MapProviders;
using GalbeRo.GeoProviders;
using GalbeRo.Business.Geo.Elevation;
using GalbeRo.Business;
using GalbeRo.Business.Util;
using GalbeRo.Business.Download;
using DevComponents.DotNetBar;
using GalbeRo.CommonTypes.AdministrativeDivision;
using GalbeRo.DB;
using GalbeRo.UI.MetroForms.Dialogs;
using GalbeRo.Business.Service;
using GalbeRo.UI.MetroForms.UserControls;

namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class frmMain:RibbonForm
    {
        #region 改变地图

        /// <summary>
        /// 改变地图
        /// </summary>
        /// <param name="mapProvider"></param>
        void ChangeMapProvider(GalbeRoProvider mapProvider)
        {
            // Each do { } while (false) block in this file is a single pass, and a continue inside
            // it jumps to the false condition, so it leaves the block just as break would.
            do
            {
                // Runs before the switch because the next two lines use the mapForm field rather
                // than ActiveMdiChild.
                this.CheckMapFormAcitive();

                this.mapForm.ChangeMapProvider(mapProvider);
                // The map window's caption follows the provider, taking its CnName.
                this.mapForm.Text = mapProvider.CnName;
            } while (false);
        }
        #endregion

        #region 清除缓存数据
        /// <summary>
        /// 清除数据
        /// </summary>
        void ClearCurrentCache()
        {
            do
            {
                // Only a MapForm child has a cache to clear; with no active child, or a child of
                // another type, nothing happens.
                MapForm form = this.ActiveMdiChild as MapForm;
                if (form == null) continue;
                form.ClearCurrentCache();

            } while (false);
        }
        #endregion

        #region 填充省



        /// <summary>
        /// 从数据库获取省集合信息,并加入
        /// </summary>
        void FillProvices()
        {
            // Rebuilds the province combo from scratch, so calling it again does not duplicate
            // entries.
            do
            {
                List<Province> provinceList = BaiduDBHelper.GeProvinces();
                map_download_select_province_combo.Items.Clear();

                // A blank Province comes first, giving the list an empty entry at index 0.
                map_download_select_province_combo.Items.Add(new Province()
                {
                    Name = ""

                });

                // Municipality cities are listed before the provinces, in the same combo, so the
                // combo holds both City and Province objects and the selection handler must test
                // the type.
                foreach (City city in BaiduDBHelper.GetMunicipalities())
                {
                    map_download_select_province_combo.Items.Add(city);

                }
                foreach (Province province in provinceList)
                {
                    do
                    {
                        map_download_select_province_combo.Items.Add(province);
                    } while (false);
                }

                // The DisplayMember "Name" makes the combo show each item's Name property, which
                // works for the mixed City and Province items.
                this.map_download_select_province_combo.DisplayMember = "Name";

            } while (false);
        }
        #endregion

        #region 根据省选择 重新填充市

        /// <summary>
        /// 当选择不同的省的时候，填充不同的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void map_download_select_pcz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Serves both the province combo and the city combo; the sender tells which level
            // changed.
            do
            {
                if (sender == null)
                    continue;

                ComboBoxItem combo = sender as ComboBoxItem;
                if (null == combo)
                    continue;

                object selectItem = combo.SelectedItem;
                // With no selection this returns without touching the lower combos.
                if (null == selectItem)
                    return;

                if (sender == this.map_download_select_province_combo)
                {
                    // A new province choice clears both lower levels first, so no city or zone
                    // from the earlier choice stays behind.
                    this.map_download_select_city_combo.Items.Clear();
                    this.map_download_select_zone_combo.Items.Clear();
                    if (selectItem is Province)
                    {

                        Province province = selectItem as Province;

                        FillCities(this.map_download_select_city_combo, province);


                    }
                    else if (selectItem is City)
                    {
                        City city = selectItem as City;
                        // A City picked here comes from the municipality entries, and its zones go
                        // into the city combo, not the zone combo.
                        FillZones(this.map_download_select_city_combo, city);

                    }
                }
                else if (sender == this.map_download_select_city_combo)
                {
                    // A new city choice clears only the zone level.
                    this.map_download_select_zone_combo.Items.Clear();
                    // The blank entry that FillCities adds is also a City, so picking it still
                    // calls FillZones with that empty city.
                    if (selectItem is City)
                    {
                        City city = selectItem as City;
                        FillZones(this.map_download_select_zone_combo, city);

                    }
                }


            } while (false);
        }
        #endregion

        #region 填充市

        /// <summary>
        /// 为市ComboBox填充相应省的数据
        /// </summary>
        /// <param name="combo">城市下拉框</param>
        /// <param name="province">省</param>
        void FillCities(ComboBoxItem combo, Province province)
        {
            do
            {
                // Loads the cities before clearing, so an exception from the database call leaves
                // the old items in place.
                List<City> ListCity = BaiduDBHelper.GetCities(province);

                combo.Items.Clear();
                // Same layout as the province list: a blank City first, then the cities of the
                // given province.
                combo.Items.Add(new City()
                {
                    Name = ""

                });
                foreach (City city in ListCity)
                {
                    do
                    {
                        combo.Items.Add(city);
                    } while (false);
                }

                combo.DisplayMember = "Name";

            } while (false);
        }
        #endregion

        #region 填充地区

        /// <summary>
        /// 为地区ComboBox填充相应城市的数据
        /// </summary>
        /// <param name="city">城市</param>
        /// <param name="combo">地区下拉框</param>
        void FillZones(ComboBoxItem combo, City city)
        {
            do
            {
                // Loaded before the combo is cleared, as in FillCities.
                List<Zone> listZone = BaiduDBHelper.GetZones(city);

                combo.Items.Clear();
                // The blank Zone at index 0 lets the user leave the zone unselected.
                combo.Items.Add(new Zone()
                {
                    Name = ""

                });
                foreach (Zone c in listZone)
                {
                    do
                    {
                        combo.Items.Add(c);

                    } while (false);
                }


                combo.DisplayMember = "Name";


            } while (false);
        }
        #endregion

        #region 按名称定位相关

        /// <summary>
        /// 显示地标定位导航
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void location_address_button_Click(object sender, EventArgs e)
        {
            do
            {
                // The balloon is created only when none exists or the old one was disposed, for
                // example by frmMain_Move, so repeated clicks do not stack balloons.
                if (null == this.locationByAddressBolloon || this.locationByAddressBolloon.IsDisposed)
                {
                    // Owner is this form; the balloon calls back into LocationByAddress with the
                    // address the user enters.
                    locationByAddressBolloon = new LocationByAddressBalloon() { Owner = this };
                    locationByAddressBolloon.Show(sender as BaseItem, true);
                }

                CheckMapFormAcitive();

            } while (false);
        }

        /// <summary>
        /// 按名称定位
        /// </summary>
        /// <param name="address">地址</param>
        public void LocationByAddress(string address)
        {
            do
            {
                MapForm form = this.ActiveMdiChild as MapForm;
                if (null == form)
                    continue;

                // The command gets the button as its source, so the parameter must be set before
                // Execute runs.
                this.location_by_address_button.CommandParameter = address;
                form.location_by_address_cmd.Execute(this.location_by_address_button);
            } while (false);
        }

        #endregion

        #region 按坐标定位相关

        /// <summary>
        /// 按坐标定位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void location_by_latlng_button_Click(object sender, EventArgs e)
        {
            do
            {
                // Same lazy creation as the address balloon, using its own field.
                if (null == this.locationByLatlngBolloon || this.locationByLatlngBolloon.IsDisposed)
                {
                    locationByLatlngBolloon = new LocationByLatlngBalloon() { Owner = this };


                    locationByLatlngBolloon.Show(sender as BaseItem, true);

                }
                CheckMapFormAcitive();


            } while (false);
        }

        /// <summary>
        /// 得到当前位置
        /// </summary>
        public PointLatLng GetCurrentLatlng()
        {
            do
            {
                MapForm form = this.ActiveMdiChild as MapForm;

                if (null == form)
                    continue;

                return form.CurrentCenter;


            } while (false);

            return new PointLatLng();

        }

        /// <summary>
        /// 按坐标定位
        /// </summary>
        /// <param name="latlng">位置</param>
        public void LocationByLatlng(PointLatLng latlng)
        {
            do
            {
                MapForm form = this.ActiveMdiChild as MapForm;
                if (null == form)
                    continue;

                // Passes the coordinate through the button's CommandParameter, in the same pattern
                // as LocationByAddress.
                this.location_by_latlng_button.CommandParameter = latlng;
                form.location_by_latlng_cmd.Execute(this.location_by_latlng_button);
            } while (false);
        }
        #endregion

        #region 坐标纠偏相关

        /// <summary>
        /// 显示坐标纠偏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void rectify_latlng_button_Click(object sender, EventArgs e)
        {
            do
            {
                // Unlike the other two balloon handlers, this one does not call
                // CheckMapFormAcitive, so it can open without an active map.
                if (null == this.rectifyLatlngBolloon || this.rectifyLatlngBolloon.IsDisposed)
                {
                    rectifyLatlngBolloon = new RectifyLatlngBalloon() { Owner = this };

                    rectifyLatlngBolloon.Show(sender as BaseItem, true);

                }

            } while (false);
        }

        /// <summary>
        /// 在地图上做坐标并移动到该点
        /// </summary>
        /// <param name="latlng"></param>
        /// <param name="tooltip"></param>
        public void LocationAndMarkByLatlng(PointLatLng latlng, string tooltip)
        {
            // Wraps the coordinate and tooltip in a Placemark, so the map form gets both through
            // one CommandParameter.
            do
            {
                MapForm form = this.ActiveMdiChild as MapForm;
                if (null == form)
                    continue;

                Placemark placemark = new Placemark();
                placemark.Point = latlng;
                placemark.Name = tooltip;

                // Reuses rectify_latlng_button as the command source, which ties this method to
                // the rectify balloon's button.
                this.rectify_latlng_button.CommandParameter = placemark;
                form.location_and_mark_by_latlng_cmd.Execute(this.rectify_latlng_button);
            } while (false);
        }
        #endregion

        #region 按IP地址定位

        /// <summary>
        /// 按IP地址定位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void location_by_ip_button_Click_Click(object sender, EventArgs e)
        {
            do
            {
                // Any exception from the check or from the IP lookup is swallowed, so a failed
                // lookup leaves the UI as it was, with no message.
                try
                {
                    // Runs before the cast, so the form read on the next line is the active child
                    // after this check.
                    this.CheckMapFormAcitive();
                    MapForm form = this.ActiveMdiChild as MapForm;

                    if (null == form)
                        continue;

                    form.IPLocation();
                }
                catch
                {
                }
            } while (false);
        }
        #endregion

        #region 主窗口事件

        #region 主窗口移动
        /// <summary>
        /// 主窗口移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void frmMain_Move(object sender, EventArgs e)
        {
            // The balloons are placed against ribbon items, so they are closed when the main
            // window moves rather than left in their old screen spots.
            do
            {

                if (null != this.locationByAddressBolloon)
                {
                    // Each balloon is closed, disposed and set to null, so the next button click
                    // builds a new one at the current position.
                    this.locationByAddressBolloon.Close();
                    this.locationByAddressBolloon.Dispose();
                    this.locationByAddressBolloon = null;
                }

                if (null != this.locationByLatlngBolloon)
                {
                    this.locationByLatlngBolloon.Close();
                    this.locationByLatlngBolloon.Dispose();
                    this.locationByLatlngBolloon = null;
                }

                if (null != this.rectifyLatlngBolloon)
                {
                    this.rectifyLatlngBolloon.Close();
                    this.rectifyLatlngBolloon.Dispose();
                    this.rectifyLatlngBolloon = null;
                }

                // The two help balloons are handled the same way, though this file never shows
                // them being created.
                if (null != this.howToConfigEleDownloadBalloon)
                {
                    this.howToConfigEleDownloadBalloon.Close();
                    this.howToConfigEleDownloadBalloon.Dispose();
                    this.howToConfigEleDownloadBalloon = null;
                }

                if (null != this.howToConfigHostsBalloon)
                {
                    this.howToConfigHostsBalloon.Close();
                    this.howToConfigHostsBalloon.Dispose();
                    this.howToConfigHostsBalloon = null;
                }

            } while (false);
        }
        #endregion

        /// <summary>
        /// 窗口关闭时做处理,先停止所有任务,如果有正在下载的任务，则提示用户选择何时关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any exception in the prompts or the cleanup is only logged, and e.Cancel keeps
            // whatever value it had, so the window still closes unless cancel was already set.
            try
            {

                // The count is read once, and it picks which of the two blocks below asks the
                // user.
                int count = DownloadTaskFactory.GetRunningTasksCount();
                do
                {
                    if (count <= 0)
                        break;


                    // With tasks running, the warning shows the running count; any answer other
                    // than Yes cancels the close.
                    if (PromptUtil.Warn(string.Format(MapResx.MapMessage_BackgroundDownloadNotComplete_CloseMapNow,
                          count), MapResx.SystemPrompt_Prompt, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                        break;
                    }



                    // Cleanup runs only after the user agrees, so a cancelled close leaves
                    // downloads running.
                    DisposeArcTiler();
                } while (false);


                // The second block runs only when no tasks are running; it uses a separate prompt,
                // and Yes again leads to DisposeArcTiler.
                do
                {
                    if (count > 0)
                        break;

                    if (PromptUtil.Prompt(MapResx.MapMessage_BackgroundDownloadNotComplete_CancelAndCloseMapNow,
                        MapResx.SystemPrompt_Cavet, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                        break;
                    }

                    DisposeArcTiler();
                } while (false);


            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
            }
        }

        #region 关闭时清理瓦片资源
        /// <summary>
        /// 关闭时清理瓦片资源
        /// </summary>
        void DisposeArcTiler()
        {
            // Called only from frmMain_FormClosing after the user has confirmed.
            do
            {

                // Download tasks are disposed before the active map's tile caching is cancelled,
                // and the license logout comes last.
                DownloadTaskFactory.Dispose();

                do
                {

                    // Caching is cancelled only on the active MapForm; with no active map that
                    // step is skipped and the other steps still run.
                    MapForm form = this.ActiveMdiChild as MapForm;
                    if (null == form)
                        continue;

                    form.MapControl.Manager.CancelTileCaching();
                } while (false);

                SN.LicenseLogout();
            } while (false);
        }
        #endregion

        #region 窗口出现后提示版本更新信息
        /// <summary>
        /// After the window is first shown, a modal FreeForm opens for the enterprise and personal
        /// trial license types only, and it blocks until the user closes it.
        /// </summary>
        void frmMain_Shown(object sender, EventArgs e)
        {
            do
            {
                // FastGetRegisterType is called once for each comparison rather than cached.
                if (SN.FastGetRegisterType() == LicenseType.ENTERPRISE_TRIAL ||
                    SN.FastGetRegisterType() == LicenseType.PERSONAL_TRIAL)
                {
                    FreeForm frm = new FreeForm();
                    frm.ShowDialog();
                }

            } while (false);

        }
        #endregion

        #endregion

        #region 超链接事件

        /// <summary>
        /// Opens the site in the default handler through Process.Start; any failure, such as having
        /// no handler, is swallowed.
        /// </summary>
        void qq_button_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.mapsite.example");

            }
            catch
            {
            }
        }

        /// <summary>
        /// 打开网站
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void open_site_button_Click(object sender, EventArgs e)
        {
            // Does the same as qq_button_Click, opening the same address.
            try
            {
                System.Diagnostics.Process.Start("http://www.mapsite.example");

            }
            catch
            {
            }
        }
        #endregion
    }
}
