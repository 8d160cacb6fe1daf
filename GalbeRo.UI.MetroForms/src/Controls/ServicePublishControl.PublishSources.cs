/*
 * Handles choosing a tile source and publishing it as a service from this control. Each file
 * browse handler (.azdb database, .tpk package, ArcGIS cache Config.xml) fills its path box, shows
 * a summary of extent, levels and DPI, then suggests a service name and copies it into
 * _initSerciceName. Online providers are picked from a nested menu: the chosen name is kept in
 * buttonX_MapProvider.Tag, and RefreshOnLineMapInfo reads it back to fill bounds, levels and DPI.
 * Publishing validates the name, then runs AddProvider, BuildComponentInfo and AddComponent in
 * that order.
 */
using DevComponents.DotNetBar.Validator;
using System;
using System.Text;
using System.Windows.Forms;
using GalbeRo.CommonTypes.AGS;
using GalbeRo.MapProviders;
using DevComponents.DotNetBar;
using GalbeRo.CommonTypes.Services.CommonTypes;
using System.Globalization;
using GalbeRo.Business.Util;
using DevComponents.Editors;
using GalbeRo.CommonTypes.Services.Components;
using GalbeRo.Util;
using GalbeRo.UI.MetroForms.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class ServicePublishControl : UserControl
    {
        /// <summary>
        /// The path box is set before the summary and name are computed, so if one of those throws,
        /// the new path stays while the label shows the error in labelX11, the log and a toast.
        /// </summary>
        private void buttonX_BrowserAZDBFile_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog dialog;
                var openFileDialog = new OpenFileDialog()
                {
                    InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + GalbeRoPathConstant.DB_PATH,
                    Title = @"请选择AZMapDb文件",
                    Multiselect = false,
                    Filter = @"GalbeRoDb文件(*.azdb)|*.azdb"
                };
                dialog = openFileDialog;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    tbx_AZDBFile.Text = dialog.FileName;
                    labelX_AZDBInfo.Text = string.Format("左下右上坐标:{0},，总计层级数{1}，地图数据类型：{2}",
                                                              GetBoundsFromAZDBFile(), GetLevelsFromAZDBFile(),GetMapNameFromAZDBFile());
                    svcNameTextBox.Text = GetServiceName();
                    // Each source selection in this file updates the name box and _initSerciceName
                    // together, so the two hold the same suggested name.
                    _initSerciceName = svcNameTextBox.Text;
                }
            }
            catch (Exception ex)
            {
                this.labelX11.Text = ex.Message;
                LogUtil.Error(ex, null);
                PromptUtilX.ErrorX(this, ex.Message, 7, eToastPosition.BottomCenter);
            }
        }

        /// <summary>
        /// MapProviderItem_Click stores the provider name in the menu button's Tag. Until a
        /// provider is picked the Tag is null and this returns an empty string.
        /// </summary>
        private string GetOnlineProviderName()
        {
            if (buttonX_MapProvider.Tag == null)
            {
                return "";
            }
            return buttonX_MapProvider.Tag.ToString();
        }
        /// <summary>
        /// Fills the bounds, level list and origin DPI from the selected provider. It returns
        /// without changing anything when no provider has been picked.
        /// </summary>
        private void RefreshOnLineMapInfo()
        {
            var providerName = GetOnlineProviderName();

            if (string.IsNullOrEmpty(providerName))return;
            var provider = GalbeRoProviders.GetMapProviderByName(providerName);

            // The text is written as "(left,bottom),(right,top)", which is lower-left followed by
            // upper-right.
            OnlineMapBounds = string.Format("({0},{1}),({2},{3})", provider.Projection.Bounds.Left, provider.Projection.Bounds.Bottom,
                                            provider.Projection.Bounds.Right, provider.Projection.Bounds.Top);

            var stringBuilder = new StringBuilder();
            int minZoom;
            // Levels start no lower than 4. For example, MinZoom 1 and MaxZoom 6 give "4;5;6". If
            // MaxZoom is below 4, the loop never runs and tbx_Levels becomes empty.
            if (provider.MinZoom < 4)
            {
                minZoom = 4;
            }
            else
            {
                minZoom = provider.MinZoom;
            }
            int i;
            for (i = minZoom; i <= provider.MaxZoom; i++)
            {
                stringBuilder.Append(i.ToString(CultureInfo.InvariantCulture));
                // The separator is added only between levels, so the list has no trailing
                // semicolon.
                if (i < provider.MaxZoom)
                {
                    stringBuilder.Append(@";");
                }
            }

            tbx_Levels.Text = stringBuilder.ToString();
            // The origin DPI is stored and the combo item is relabelled. The combo is refreshed so
            // its new text is redrawn.
            _originDpi = provider.Projection.DPI;
            comboItem_OriginDPI.Text = string.Format("{0}dpi", provider.Projection.DPI);
            cmbx_WMTSDPIType.Refresh();
        }
        /// <summary>
        /// Walks up to three menu levels below each top-level type item and attaches
        /// MapProviderItem_Click to items with no children. Items at the deepest level get the
        /// handler even if they have children. Each foreach casts items to ButtonItem, so the menu
        /// must hold only ButtonItems. A second call would subscribe the handler again, and each
        /// click would then run it twice.
        /// </summary>
        private void InitOnlineMapProviders()
        {
            ButtonItem mapProvinderType;
            foreach (ButtonItem buttonItem in buttonX_MapProvider.SubItems)
            {
                mapProvinderType = buttonItem;//Provider类型
                foreach (ButtonItem subItem in mapProvinderType.SubItems)
                {
                    if (subItem.SubItems != null && subItem.SubItems.Count > 0)
                    {
                        foreach (ButtonItem subSubItem in subItem.SubItems)
                        {
                            if (subSubItem.SubItems != null && subSubItem.SubItems.Count > 0)
                            {
                                foreach (ButtonItem buttonItem1 in subSubItem.SubItems)
                                {
                                    buttonItem1.Click += MapProviderItem_Click;
                                }
                            }
                            else
                            {
                                subSubItem.Click += MapProviderItem_Click;
                            }
                        }
                    }
                    else
                    {
                        subItem.Click += MapProviderItem_Click;
                    }
                }
            }
        }

        /// <summary>
        /// The sender must be a ButtonItem whose Tag holds a provider name. Senders that are not
        /// ButtonItems, and names the provider registry does not return, are ignored with no
        /// change.
        /// </summary>
        private void MapProviderItem_Click(object obj, EventArgs eventArgs)
        {
            var menuItem = obj as ButtonItem;
            if (menuItem == null)
                return;
            var providerName = menuItem.Tag.ToString();
            var provider = GalbeRoProviders.GetMapProviderByName(providerName);
            if (provider == null)
                return;
            buttonX_MapProvider.Text = provider.CnName;
            // The Tag must be set before RefreshOnLineMapInfo, because that method reads the
            // provider name back from it.
            buttonX_MapProvider.Tag = providerName;

            RefreshOnLineMapInfo();

            // For online sources the provider name itself becomes the service name, unlike the
            // file sources, which call GetServiceName.
            svcNameTextBox.Text = providerName;
            _initSerciceName = providerName;
        }

        /// <summary>
        /// Works like the .azdb handler, but the summary comes from the tiling scheme read out of
        /// the chosen .tpk package.
        /// </summary>
        private void btn_SelectTPK_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog openFileDialog;
                var openFileDialog1 = new OpenFileDialog()
                {
                    Title = @"请选择arcgis膜瓦片(tpk)",
                    Multiselect = false,
                    Filter = "Arc*膜瓦片包(*.tpk)|*.tpk"
                };
                openFileDialog = openFileDialog1;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    tbx_TPKFilePath.Text = openFileDialog.FileName;
                    label_TPKInfo.Text = GetTPKFileInfo(tbx_TPKFilePath.Text);
                    svcNameTextBox.Text = GetServiceName();
                    _initSerciceName = svcNameTextBox.Text;
                }
            }
            catch (Exception ex)
            {
                this.labelX11.Text = ex.Message;
                LogUtil.Error(ex, null);
                PromptUtilX.ErrorX(this, ex.Message, 7, eToastPosition.BottomCenter);
            }
        }

        /// <summary>
        /// Returns a summary of the lower-left and upper-right corners, WKID and number of LODs. As
        /// a side effect it sets the origin DPI combo item and _originDpi. On failure it shows a
        /// toast and returns the error text instead of throwing, so the caller still puts that text
        /// in the label and goes on to suggest a service name.
        /// </summary>
        private string GetTPKFileInfo(string tpkFilePath)
        {
            var info = "";
            try
            {
                var tilingSchema = ArcGISTileUtil.ReadTilingSchemeFromTPK(tpkFilePath);
                StringBuilder sb= new StringBuilder();
                sb.Append(string.Format("左下({0},{1});右上({2},{3});(EPGS:{4});LOD:{5}",
                    tilingSchema.FullExtent.LowerCorner.X, tilingSchema.FullExtent.LowerCorner.Y, tilingSchema.FullExtent.UpperCorner.X,
                    tilingSchema.FullExtent.UpperCorner.Y, tilingSchema.WKID, tilingSchema.LODs.Length));
                comboItem_OriginDPI.Text = string.Format("{0}dpi", tilingSchema.DPI);
                _originDpi = tilingSchema.DPI;
                cmbx_WMTSDPIType.Refresh();
                info = sb.ToString();
            }
            catch (Exception ex)
            {
                this.labelX11.Text = ex.Message;
                var err = string.Format("获取tpk文件的ArcGIS切片配置信息Service失败:{0}", ex.Message);
                PromptUtilX.ErrorX(this, err, 7, eToastPosition.BottomCenter);
                info = err;
            }
            return info;
        }
        /// <summary>
        /// The filter only matches files named exactly Config.xml, the cache index file read by
        /// GetArcGISCacheInfo.
        /// </summary>
        private void btn_BroswerArcGISCacheConfigXml_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog openFileDialog;
                var openFileDialog1 = new OpenFileDialog()
                {
                    Title = @"请选择ArcGIS离线缓存索引文件Config.xml",
                    Multiselect = false,
                    Filter = "Config.xml文件|Config.xml"
                };
                openFileDialog = openFileDialog1;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    tbx_ArcGISCacheConfigXml.Text = openFileDialog.FileName;
                    labelX_ArcGISCacheInfo.Text = GetArcGISCacheInfo(tbx_ArcGISCacheConfigXml.Text);
                    svcNameTextBox.Text = GetServiceName();
                    _initSerciceName = svcNameTextBox.Text;
                }
            }
            catch (Exception ex)
            {
                this.labelX11.Text = ex.Message;
                LogUtil.Error(ex, null);
                PromptUtilX.ErrorX(this, ex.Message, 7, eToastPosition.BottomCenter);
            }
        }
        /// <summary>
        /// Works the same way as GetTPKFileInfo, using the same summary format and DPI side
        /// effects, but reads the tiling scheme from the cache Config.xml. Like that method, it
        /// does not log failures.
        /// </summary>
        private string GetArcGISCacheInfo(string configXml)
        {
            string info;
            try
            {
                var tm = ArcGISTileUtil.ReadTilingSchemeFromCache(configXml);
                StringBuilder sb= new StringBuilder();
                sb.Append(string.Format("左下({0},{1});右上({2},{3});(EPGS:{4});LOD:{5}",
                    tm.FullExtent.LowerCorner.X, tm.FullExtent.LowerCorner.Y, tm.FullExtent.UpperCorner.X,
                    tm.FullExtent.UpperCorner.Y, tm.WKID, tm.LODs.Length));
                comboItem_OriginDPI.Text = string.Format("{0}dpi", tm.DPI);
                _originDpi = tm.DPI;
                cmbx_WMTSDPIType.Refresh();
                info = sb.ToString();
            }
            catch (Exception ex)
            {
                this.labelX11.Text = ex.Message;
                var err = string.Format("获取arcgis离线瓦片配置文件失败:{0}", ex.Message);
                PromptUtilX.ErrorX(this, err, 7, eToastPosition.BottomCenter);
                info = err;
            }

            return info;
        }

        private void publishButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A failed registration check only shows a warning. Publishing still continues.
                if (!SN.Registered(Function.TileService, Function.ServicePublish))
                {
                    PromptUtilX.WarnX(this, "GalbeRoTile试用版已过期,升级授权后继续使用", 5, eToastPosition.TopCenter);
                }
                var svrName = this.svcNameTextBox.Text;
                if (String.IsNullOrEmpty(svrName))
                {
                    PromptUtilX.WarnX(this, "服务名不能为空!", 5, eToastPosition.TopCenter);
                    highlighter.SetHighlightColor(svcNameTextBox, eHighlightColor.Red);
                    return;
                }
                // The name is trimmed only after the empty check, and the trimmed form is used for
                // the duplicate check and for publishing.
                svrName = svrName.Trim();
                var serviceInstances = GetServiceInstances();
                // A name is rejected if it exactly matches an existing instance's Component value,
                // using ordinal, case-sensitive string equality.
                foreach (var serviceInstance in serviceInstances)
                {
                    if (serviceInstance.Component == svrName)
                    {
                        PromptUtilX.WarnX(this, "服务名已存在，请修改为其他名字!", 5, eToastPosition.TopCenter);
                        highlighter.SetHighlightColor(svcNameTextBox, eHighlightColor.Red);
                        return;
                    }
                }
                // Clears any red highlight left by an earlier failed attempt once the name passes
                // both checks.
                highlighter.SetHighlightColor(svcNameTextBox, eHighlightColor.None);

                string provider;

                // AddProvider outputs the provider identifier that the next two steps need. A
                // false result stops publishing before any component is built.
                if (!AddProvider(out provider))
                {
                    PromptUtilX.ErrorX(this, "服务发布失败:服务内容分析失败!", 5, eToastPosition.BottomCenter);
                    return;
                }

                ComponentJSONObject availServiceProtocols;
                string configFile;
                // Builds the protocol description and config file path for this name and provider.
                // Both are passed on to AddComponent, and the protocols are also used to build the
                // offline site.
                BuildComponentInfo(svrName, provider, out availServiceProtocols, out configFile);

                // When AddComponent returns false, nothing here refreshes the grid or shows a
                // message.
                if (AddComponent(svrName, provider, availServiceProtocols, configFile))
                {
                    RefreshServicesDataGrid();
                    BuildOfflineSite(availServiceProtocols);
                    // The success prompt shows only when AddComponent returns true.
                    PromptUtilX.PromptX(this, "服务发布成功!", 5, eToastPosition.MiddleCenter);
                }
            }
            catch (Exception ex)
            {
                // The toast shows a generic failure message, while the exception text goes to
                // labelX11 and the log.
                this.labelX11.Text = ex.Message;
                LogUtil.Error(ex, null);
                PromptUtilX.ErrorX(this, "服务发布失败!", 7, eToastPosition.BottomCenter);
            }
        }
    }
}
