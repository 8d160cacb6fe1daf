/*
 * Holds the main form's shared map settings and the commands for help, links, license display and
 * update checks. MapParam keeps the current map choice in static fields that start as Tianditu
 * satellite in Mercator with Chinese labels, and other code reads and writes them between provider
 * switches. The license path runs in order: InitLicense reads the registration and RefreshForm
 * shows it in the title, then each device-change message runs DoCheck, which compares the license
 * file with the dongle and calls RefreshForm again. The hosts command replaces the system hosts
 * file with downloaded text, flushes DNS and then reloads the map.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Schedule;
using DevComponents.DotNetBar.Rendering;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using GalbeRo.Core;
using GalbeRo.Business.Util;
using FC.GEPluginCtrls;
using GalbeRo.Business.ADO;
using GalbeRo.Business.Services;
using GalbeRo.CommonUtil;
using GalbeRo.Business;
using GalbeRo.Business.Controls;
using GalbeRo.Util;
using System.Drawing.Drawing2D;

namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// AZMAP主界面
    /// </summary>
    public partial class frmMain : RibbonForm
    {
        /// <summary>
        /// 参数
        /// </summary>
        public class MapParam
        {
            /// <summary>
            /// 地图类型
            /// </summary>
            public static MapType MapType = frmMain.MapType.Satellite;

            /// <summary>
            /// 厂商
            /// </summary>
            public static MapManufacturer MapManufacturer = frmMain.MapManufacturer.TiandituAll;

            /// <summary>
            /// 投影
            /// </summary>
            public static MapProjection MapProjection = frmMain.MapProjection.Mercator;

            /// <summary>
            /// 语言
            /// </summary>
            public static MapLanguage MapLanguage = frmMain.MapLanguage.Cn;

            /// <summary>
            /// 显示注记
            /// </summary>
            public static bool ShowAnnotation = true;

            /// <summary>
            /// 显示偏移
            /// </summary>
            public static bool ShowOffsetMap = true;

            /// <summary>
            /// 大字体
            /// </summary>
            public static bool BigFont = false;

            /// <summary>
            /// 当前城市名称
            /// </summary>
            public static string CityName;
        }

        /// <summary>
        /// Values are set by hand, so a stored or cast integer 0 or 1 maps straight to Cn or En.
        /// </summary>
        public enum MapLanguage
        {
            Cn = 0,
            En = 1,
        }

        /// <summary>
        /// 地图厂商
        /// </summary>
        public enum MapManufacturer
        {
            /// <summary>
            /// 免费区域
            /// </summary>
            FreeMap = 0,

            /// <summary>
            /// 天地图全球
            /// </summary>
            TiandituAll = 1,

            /// <summary>
            /// 天地图省
            /// 天地图-中国
            /// </summary>
            TiandituProvice = 2,

            /// <summary>
            /// Google全球
            /// </summary>
            Google = 3,

            /// <summary>
            /// 百度全球 
            /// 百度-中国
            /// </summary>
            Baidu = 4,

            /// <summary>
            /// 高德-中国
            /// </summary>
            AMap = 5,

            /// <summary>
            /// 腾讯全球
            /// </summary>
            Tencent = 6,

            /// <summary>
            /// Bing
            /// </summary>
            Bing = 7,

            /// <summary>
            /// 图吧全球
            /// 图吧-全球
            /// </summary>
            Here = 8,

            /// <summary>
            /// Each value is numbered by hand, so a new member needs its own unused number, because
            /// C# allows two names to share one value without error.
            /// </summary>
            ArcGIS = 9,

            /// <summary>
            /// 开放街景
            /// </summary>
            OpenStreet = 10,

            /// <summary>
            /// 开放街景海盗版
            /// </summary>
            SeaMap = 11,

            /// <summary>
            /// 搜狗
            /// </summary>
            Sougou = 12,

            /// <summary>
            /// Aliyun keeps the explicit value 13, so its number does not depend on where it sits
            /// in the list.
            /// </summary>
            Aliyun = 13,

            /// <summary>
            /// 太阳能数据
            /// </summary>
            SolarGIS = 14,

        }

        /// <summary>
        /// 投影
        /// </summary>
        public enum MapProjection
        {
            /// <summary>
            /// 谷歌
            /// </summary>
            Mercator = 0,

            /// <summary>
            /// wgs84
            /// </summary>
            WGS84 = 1,
 
        }

        /// <summary>
        /// 地图类型
        /// </summary>
        public enum MapType
        {
            /// <summary>
            /// 卫星图
            /// </summary>
            Satellite = 0,

            /// <summary>
            /// 街道图
            /// </summary>
            Street = 1,

            /// <summary>
            /// 地形图
            /// </summary>
            Terrain = 2,

            /// <summary>
            /// 海洋图
            /// </summary>
            Sea = 3,

            /// <summary>
            /// 海洋船务图
            /// </summary>
            SeaWithShip = 4,

            /// <summary>
            /// AIS基础海陆图
            /// </summary>
            AISBasicSeaLand = 5,

            /// <summary>
            /// AIS高级海洋图
            /// </summary>
            AISSeniorSea = 6,

            /// <summary>
            /// AIS高级海陆图
            /// </summary>
            AISSeniorSeaLand = 7,

            /// <summary>
            /// 三维图
            /// </summary>
            ThreeD = 8,

            /// <summary>
            /// 道路图
            /// </summary>
            Road = 9,

            /// <summary>
            /// 水系图
            /// </summary>
            Water = 10,
  
            /// <summary>
            /// 黑夜图
            /// </summary>
            Night = 11,

            /// <summary>
            /// 太阳能数据-直接法向辐射总量
            /// </summary>
            DirectNormal = 12,

            /// <summary>
            /// 太阳能数据-总水平辐射总量
            /// </summary>
            GlobalHorizontal = 13,

            /// <summary>
            /// 地表覆盖图
            /// </summary>
            Landscape = 14,

            /// <summary>
            /// 人口分布图
            /// </summary>
            Population = 15,
    
            /// <summary>
            /// 气温分布图
            /// </summary>
            Temperature = 16,

            /// <summary>
            /// 专题地形图
            /// </summary>
            ThematicTerrain = 17
        }

        private delegate void LoginWindowCloseDelegate();

        /// <summary>
        /// Matches RefreshForm's signature so that RefreshForm can pass itself to Invoke when it is
        /// called from a thread other than the UI thread.
        /// </summary>
        private delegate void OnRefreshFormCallBack(LicenseType lic);

        #region 帮助菜单

        /// <summary>
        /// Opens the compiled help file in the application's base directory through the shell, so
        /// Windows picks the viewer from the .chm file association.
        /// </summary>
        private void open_help_button_Click(object sender, EventArgs e)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo();

                info.WorkingDirectory = Application.StartupPath;

                info.FileName = AppDomain.CurrentDomain.BaseDirectory + "GalbeRo.chm";

                Process.Start(info);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Only Win32Exception is caught here, which covers a missing file or no viewer for
                // .chm; the error is logged and no message is shown.
                LogUtil.Error(ex);
            }
        }

        /// <summary>
        /// Downloads hosts text, overwrites the system hosts file with it, flushes DNS and reloads
        /// the map, then confirms with a toast.
        /// </summary>
        private void edit_hosts_button_Click(object sender, EventArgs e)
        {
            try
            {
                string url = "https://203.0.113.10/hosts";

                string hostsStr = HttpUtil.SimpleRequest(url);
                
                // A null or empty response changes nothing and shows no message.
                if (!String.IsNullOrEmpty(hostsStr))
                {
                    string hostsFile = System.Environment.SystemDirectory + @"\drivers\etc\hosts";

                    // If the hosts file is missing, it is first created with a single blank line
                    // in UTF-8.
                    if (!File.Exists(hostsFile))
                    {
                        using (StreamWriter sw = new StreamWriter(hostsFile, false, Encoding.UTF8))
                        { sw.WriteLine(); }
                    }

                    // Truncating to zero length must come before the append writer below; without
                    // it the new text would be added after the old entries.
                    using (FileStream fs = new FileStream(hostsFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
                    { fs.SetLength(0); }

                    // 再以续写的方式 写入新的hosts 
                    using (StreamWriter writer = new StreamWriter(hostsFile, true))
                    { writer.Write(hostsStr); }

                    string msg1;
                    // The DNS cache is flushed so that the new host mappings take effect at once.
                    // The output in msg1 is not read.
                    ServiceUtil.Cmd("ipconfig /flushDNS", false, out msg1, 250);

                    // Reloads the map so that tiles are fetched again with the new name
                    // resolution.
                    mapForm.map_operation_refresh_cmd.Execute();

                    PromptUtilX.PromptX(this, "更新Hosts完成。", 5, eToastPosition.MiddleCenter);
                }
            }
            catch (Exception ex)
            {
                // Any failure, for example being denied write access to the hosts file, is shown
                // in a toast that holds the exception message, and is then logged.
                PromptUtilX.ErrorX(this, "更新Hosts失败" + ex.Message, 7,  eToastPosition.MiddleCenter);

                LogUtil.Error(ex);
            }
        }

        #endregion

        #region Link

        /// <summary>
        /// Opens the purchase page in the default browser. Any failure is swallowed, so the click
        /// simply has no effect.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.shop-portal.example/index.php/Home/Index/buyProduct.html");
            }
            catch
            {
            }
        }

        /// <summary>
        /// This handler and the buttonX handlers below repeat the same purchase-page call, so a
        /// change to the link must be made in each of them.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.shop-portal.example/index.php/Home/Index/buyProduct.html");
            }
            catch
            {
            }
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.shop-portal.example/index.php/Home/Index/buyProduct.html");
            }
            catch
            {
            }
        }

        private void buttonX3_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.shop-portal.example/index.php/Home/Index/buyProduct.html");
            }
            catch
            {
            }
        }

        private void buttonX4_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.shop-portal.example/index.php/Home/Index/buyProduct.html");
            }
            catch
            {
            }
        }

        private void buttonX6_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.shop-portal.example/index.php/Home/Index/buyProduct.html");
            }
            catch
            {
            }
        }

        private void buttonX5_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.shop-portal.example/index.php/Home/Index/buyProduct.html");
            }
            catch
            {
            }
        }

        #endregion


        #region 打开网页

        /// <summary>
        /// Collapses the File menu before acting, so the menu closes even when nothing is opened.
        /// </summary>
        private void AppCommandGoToUrl_Executed(object sender, EventArgs e)
        {
            try
            {
                this.buttonFile.Expanded = false;

                ICommandSource commandSource = sender as ICommandSource;

                // Only a string CommandParameter is opened as a URL. If the sender is not an
                // ICommandSource or the launch fails, the exception is swallowed.
                if (commandSource.CommandParameter is string)
                {
                    //调用浏览器
                    string url = (string)commandSource.CommandParameter;

                    Process.Start(url);
                }
            }
            catch (Exception)
            {
               
            }
        }

        #endregion

        #region 定时检查 加密狗

        private void InitLicense()
        {
            // The product code is set before the registration state is read for the same product,
            // and that state is then shown.
            SN.RegisterProductCode = ((int)RegisterProduct.GALBERO).ToString();
            LicenseType license = SN.Registered(RegisterProduct.GALBERO);
            RefreshForm(license);
        }

        /// <summary>
        /// Puts the license state in the window title. Only the Free case touches a control.
        /// </summary>
        private void RefreshForm(LicenseType lic)
        {
            // When the call comes from another thread, the method re-enters itself on the UI
            // thread through a blocking Invoke and returns, since the title and button must be
            // changed on the UI thread.
            if (this.InvokeRequired)
            {
                OnRefreshFormCallBack _delegate = new OnRefreshFormCallBack(RefreshForm);
                base.Invoke(_delegate, lic);
                return;
            }

            string licStr;
            switch (lic)
            {
                case LicenseType.Perpetual:
                    licStr = "永久主版";
                    break;
                case LicenseType.Trial:
                    licStr = "试用主版";
                    break;
                case LicenseType.Extended:
                    licStr = "试用主版(延长)";
                    break;
                case LicenseType.Free:
                    licStr = "免费";

                    // No other case sets Enabled back to false, so once the free-map button is
                    // enabled it stays enabled.
                    map_switch_free_button.Enabled = true;
                    break;
                default:
                    // Every other value, including None and Exception, is shown as unlicensed.
                    licStr = "未授权";
                    break;
            }

            // For example, a Trial license gives the title "AZMap地图管理系统 - 试用主版".
            this.Text = "AZMap地图管理系统 - " + licStr;

            this.Refresh();
        }

        //检测系统加密狗增删
        protected override void WndProc(ref Message m)
        {
            // WM_DEVICECHANGE is sent when hardware is added or removed, so plugging in or pulling
            // out the dongle runs DoCheck on the UI thread.
            if (m.Msg == WM_DEVICECHANGE)
            { //变更事件
                DoCheck();
            }
            // The base handler still runs for every message, including device changes, so normal
            // window processing goes on.
            base.WndProc(ref m);
        }

        //检测标准版 授权文件 都有 有永久授权 临时授权 加密狗授权
        private void DoCheck()
        {
            // Compares the license recorded in the file with the one the dongle reports and
            // updates the title only when the two disagree.
            try
            {
                //检查文件
                LicenseType fileLic = SN.FastGetDogRegisterType();

                //检查 加密狗
                LicenseType dogLic = SN.CheckDog();

                // When both sources agree, nothing changes and no message is shown.
                if (fileLic != dogLic)
                {
                    // The file holds no paid license, so only a dongle that reports Perpetual,
                    // Trial or Extended upgrades the title and shows a prompt. For example, a file
                    // reporting Free with a dongle reporting Trial gives the title "试用主版"; a
                    // dongle reporting None changes nothing.
                    if (fileLic == LicenseType.Exception || fileLic == LicenseType.None || fileLic == LicenseType.Free)
                    {
                        switch (dogLic)
                        {
                            case LicenseType.Perpetual:
                                RefreshForm(dogLic);

                                PromptUtil.Prompt("检测到地图软件锁.", "提示", MessageBoxButtons.OK);
                                break;

                            case LicenseType.Trial:
                                RefreshForm(dogLic);

                                PromptUtil.Prompt("检测到地图软件锁.", "提示", MessageBoxButtons.OK);
                                break;

                            case LicenseType.Extended:
                                RefreshForm(dogLic);

                                PromptUtil.Prompt("检测到地图软件锁.", "提示", MessageBoxButtons.OK);
                                break;

                            default:
                                break;
                        }
                    }
                    else
                    {
                        // The file records a paid license that the dongle no longer confirms, for
                        // example after the dongle is removed, so the file is reset to free.
                        SN.FastSetFree();

                        // Passing Exception shows "未授权" in the title, not "免费", and does not
                        // enable the free-map button.
                        RefreshForm(LicenseType.Exception);

                        PromptUtil.Warn("地图软件锁已失效，返回免费模式.", "提示", MessageBoxButtons.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from either check are logged only, so a failed check leaves the title as
                // it was.
                LogUtil.Error(ex);
            }
        }

        #endregion

        #region 检验更新

        private void CheckVersion()
        {
            try
            {
                    // If the noversion.lic marker file exists, the whole check is skipped.
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "noversion.lic"))
                    {
                        string str = "9.9.9.9";

                        string curVersion = VersionUtil.CheckVersion();

                        // Any result that differs from the literal, including null, shows the
                        // update dialog.
                        if (str != curVersion)
                        {
                            string sContent = VersionUtil.GetUpdateContent();

                            CheckBoxMsgBox cmb = new CheckBoxMsgBox();

                            cmb.CheckBoxText = "不再提示";
                            cmb.Text = String.Format("最新版本号是：{0}\r\n" +
                                                     "更新内容：\r\n{1}" +
                                                     "您现在就去下载最新版本吗？",
                                                     curVersion,
                                                     sContent);

                            // Only a Yes result opens the download page. Any other answer just
                            // goes on to the check-box handling.
                            if (cmb.ShowDialog() == DialogResult.Yes)
                            {
                                Process.Start("http://www.shop-portal.example/index.php/Home/Index/downLoad/id/4.html");
                            }

                            //不再提示
                            String LogicLicensePath = AppDomain.CurrentDomain.BaseDirectory + "noversion.lic";

                            // Ticking the box creates the marker file, so later checks are
                            // skipped. Leaving it clear deletes the file, and File.Delete does not
                            // throw when the file is already absent.
                            if (cmb.Checked)
                            {
                                File.Create(LogicLicensePath);
                            }
                            else
                            {
                                //如果没选中 则删除这个文件
                                File.Delete(LogicLicensePath);
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                // Network, dialog and file errors are logged only, so startup goes on without an
                // update prompt.
                LogUtil.Error(ex);
            }
        }

        #endregion
    }
}
