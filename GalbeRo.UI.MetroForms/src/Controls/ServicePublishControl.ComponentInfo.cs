/*
 * Publishes a map service by turning the state of the publish form into provider and component
 * JSON, then sending each to the server's web API as an escaped GET query. The selected tab of
 * tabControl_PublishType decides every branch. Online sources reuse an existing provider name,
 * while AZDB, TPK and ArcGIS cache sources get a provider registered through BuildProviderInfo and
 * AddProvider. BuildComponentInfo takes a service name and a provider name, such as those from
 * GetServiceName and AddProvider, and produces the component and setting JSON that AddComponent
 * submits. Both senders return false on a failed request or an unreadable reply, showing the
 * server's error message or the exception text.
 */
using GalbeRo.Business.DB;
using GalbeRo.Business.Util;
using GalbeRo.CommonTypes;
using GalbeRo.CommonTypes.Services.Components;
using GalbeRo.CommonTypes.Services.MapProviders;
using GalbeRo.MapProviders;
using GalbeRo.Util;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System;
using System.Windows.Forms;
using GalbeRo.UI.MetroForms.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class ServicePublishControl
    {
        /// <summary>
        /// 构建组件相关信息
        /// </summary>
        private void BuildComponentInfo(string serviceName, string providerName, out ComponentJSONObject component, out string settingJson)
        {
            // Interface names are joined with semicolons in the fixed order wmts, ags, tms,
            // google, with no leading separator. Checking WMTS and TMS gives "wmts;tms", and
            // checking no boxes gives an empty string.
            string interfaces = string.Empty;
            if (wmtsCheckBox.Checked)
            {
                interfaces += "wmts";
            }

            if (agsRestCheckBox.Checked)
            {
                if (!string.IsNullOrEmpty(interfaces)) interfaces += ";ags";
                else interfaces += "ags";
            }

            if (tmsCheckBox.Checked)
            {
                if (!string.IsNullOrEmpty(interfaces)) interfaces += ";tms";
                else interfaces += "tms";
            }

            if (googleCheckBox.Checked)
            {
                if (!string.IsNullOrEmpty(interfaces)) interfaces += ";google";
                else interfaces += "google";
            }

            component = new ComponentJSONObject()
            {
                Name = serviceName,
                Interfaces = interfaces,
                Provider = providerName,
                ConfigType = "AZDBMapService",
                Type = "Customize"
            };

            // The WMTS crop DPI comes from WmtsDpi unless the origin-DPI item is selected, in
            // which case the stored _originDpi is used instead.
            double cropSizeMetersDpi = WmtsDpi;
            if (cmbx_WMTSDPIType.SelectedItem == comboItem_OriginDPI)
            {
                cropSizeMetersDpi = _originDpi;
            }

            // The AGS DPI choice is 96 by default or 90.7 for comboItem_907, and it is written
            // under the DefaultLastModifiedOffsetHours key of the setting JSON.
            double last = 96;
            if (cmbx_AgsDPIType.SelectedItem == comboItem_907)
            {
                last = 90.7;
            }

            string visualStyle = GetVisualStyleString();
            // Only online sources add Boundary and Levels; every other tab falls through to the
            // shorter setting object below.
            if (tabControl_PublishType.SelectedTab == tabItem_OnlineDataSource)
            {
                string bounds = OnlineMapBounds;
                string levels = tbx_Levels.Text;

                // The doubled braces are literal JSON braces. Origin is "lng;lat" from
                // GetRectifyPoint when rectification is checked and empty otherwise. The two
                // numeric fields are emitted unquoted, and any single quote in the finished string
                // becomes a double quote.
                settingJson = string.Format(
@"{{""Boundary"":""{0}"",""Origin"":""{2}"",""Levels"":""{1}"",""STYLE"":""{5}"",""CropSizeMetersDpi"":{3},""DefaultLastModifiedOffsetHours"":{4}}}", bounds, levels, cbx_RectifyMigration.Checked ? GetRectifyPoint().Lng + ";" + GetRectifyPoint().Lat : "", cropSizeMetersDpi, last, visualStyle).Replace("\'", "\"");
                return;
            }

            // The layout is the same but without Boundary and Levels, so the placeholders are
            // renumbered: {1} is the crop DPI, {2} is the AGS DPI and {3} is the style.
            settingJson = string.Format(
  @"{{""Origin"":""{0}"",""STYLE"":""{3}"",""CropSizeMetersDpi"":{1},""DefaultLastModifiedOffsetHours"":{2}}}", cbx_RectifyMigration.Checked ? GetRectifyPoint().Lng + ";" + GetRectifyPoint().Lat : "", cropSizeMetersDpi, last, visualStyle).Replace("\'", "\"");

        }

        /// <summary>
        /// 添加组件
        /// </summary>
        private bool AddComponent(string serviceName, string providerName, ComponentJSONObject component, string settingJson)
        {
            try
            {
                string url = string.Format("{0}/webapi/service/addComponent", ServerRoot);

                // The component JSON and the setting JSON are URL-encoded into a GET query.
                string paramdata = string.Format("component={0}&settingjson={1}", Uri.EscapeDataString(JSONUtil.ToJSON(component)), Uri.EscapeDataString(settingJson));

                // The server answers with either the stored component or an error object in the
                // same JSON body, so the reply is tried as a component first.
                string json = HttpUtil.RequestByJSON(url + "?" + paramdata, "get");

                component = JSONUtil.JSONToObject(json, typeof(ComponentJSONObject)) as ComponentJSONObject;
                if (component == null)
                {
                    // A reply that parses as neither shape fails without a message. One that
                    // parses as RequestResult shows its error message before failing.
                    CommonTypes.Services.CommonTypes.RequestResult requestResult = JSONUtil.JSONToObject(json, typeof(CommonTypes.Services.CommonTypes.RequestResult)) as CommonTypes.Services.CommonTypes.RequestResult;
                    if (requestResult == null)
                    {
                        return false;
                    }
                    else
                    {
                        PromptUtilX.ErrorX(this, requestResult.Error.ErrorMsg);
                    }

                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from the request or from parsing are shown on labelX11, logged and
                // prompted to the user, and the call ends with false.
                labelX11.Text = ex.Message;
                LogUtil.Error(ex);
                PromptUtilX.ErrorX(this, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 添加提供程序
        /// </summary>
        private bool AddProvider(out string resultProviderName)
        {
            resultProviderName = null;

            // Online sources register no provider. The name from GetOnlineProviderName is returned
            // as it is, and an empty name counts as failure.
            if (tabControl_PublishType.SelectedTab == tabItem_OnlineDataSource)
            {
                resultProviderName = GetOnlineProviderName();
                if (string.IsNullOrEmpty(resultProviderName))
                {
                    return false;
                }

                return true;
            }

            string url = string.Format("{0}/webapi/provider/addProvider", ServerRoot);

            ProviderJSONObject provider;
            string setting;
            BuildProviderInfo(out provider, out setting);

            // The same encoded GET format as AddComponent. BuildProviderInfo returns a null
            // provider and null setting for any tab it does not handle.
            string paramdata = string.Format("provider={0}&settingjson={1}", Uri.EscapeDataString(JSONUtil.ToJSON(provider)), Uri.EscapeDataString(setting));

            try
            {
                string json = HttpUtil.RequestByJSON(url + "?" + paramdata, "get");

                ProviderJSONObject returnProvider = JSONUtil.JSONToObject(json, typeof(ProviderJSONObject)) as ProviderJSONObject;

                // This uses the same two-shape parsing as AddComponent: only a reply that
                // deserializes to a provider yields success.
                if (returnProvider == null )
                {
                    CommonTypes.Services.CommonTypes.RequestResult requestResult = JSONUtil.JSONToObject(json, typeof(CommonTypes.Services.CommonTypes.RequestResult)) as CommonTypes.Services.CommonTypes.RequestResult;
                    if (requestResult == null)
                    {
                        return false;
                    }
                    else
                    {
                        PromptUtilX.ErrorX(this, requestResult.Error.ErrorMsg);
                    }

                    return false;
                }

                // The name echoed back by the server is reported, not the locally built one.
                resultProviderName = returnProvider.Name;
            }
            catch (Exception ex)
            {
                labelX11.Text = ex.Message;
                LogUtil.Error(ex);
                PromptUtilX.ErrorX(this, ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取纠偏起始点
        /// </summary>
        private PointLatLng GetRectifyPoint()
        {
            // The bounds stay RectLatLng.Empty when none of the handled tabs is selected.
            RectLatLng bounds = RectLatLng.Empty;

            if (tabControl_PublishType.SelectedTab == tabItem_AZDBFileSource)
            {
                string azdbFilePath = tbx_AZDBFile.Text;
                // For AZDB files, the bounds are read from the "bounds" metadata item stored in
                // the file itself.
                bounds = RectLatLng.FromString(GalbeRo.Business.DB.AZDBSQLiteHelper.GetMetadataItemFromDB(azdbFilePath, "bounds"));
            }
            else if (tabControl_PublishType.SelectedTab == tabItem_OnlineDataSource)
            {
                // FromLTRB takes left, top, right and bottom. The text boxes therefore map as left
                // = left-bottom X, top = right-top Y, right = right-top X and bottom = left-bottom
                // Y. double.Parse throws on empty or non-numeric text.
                bounds = RectLatLng.FromLTRB(double.Parse(tbx_LeftBottomX.Text), double.Parse(tbx_RightTopY.Text), double.Parse(tbx_RightTopX.Text), double.Parse(tbx_LeftBottomY.Text));
            }
            else if (tabControl_PublishType.SelectedTab == tabItem_TPKDataSource)
            {
                // The tiling scheme's full extent is projected to WGS84 using the scheme's WKT.
                // The lower corner supplies left and bottom, and the upper corner supplies right
                // and top.
                GalbeRo.CommonTypes.AGS.ArcGISTilingSchema schema = ArcGISTileUtil.ReadTilingSchemeFromTPK(tbx_TPKFilePath.Text);

                string inputWkid = schema.WKT;

                PointLatLng lt = GalbeRo.Util.CoordinateTransformUtil.TransformToWGS84(schema.FullExtent.LowerCorner, inputWkid);
                PointLatLng rb = GalbeRo.Util.CoordinateTransformUtil.TransformToWGS84(schema.FullExtent.UpperCorner, inputWkid);

                bounds = RectLatLng.FromLTRB(lt.Lng, rb.Lat, rb.Lng, lt.Lat); ;
            }
            else if (tabControl_PublishType.SelectedTab == tabItem_ArcGISCacheDataSource)
            {
                GalbeRo.CommonTypes.AGS.ArcGISTilingSchema schema = ArcGISTileUtil.ReadTilingSchemeFromCache(tbx_ArcGISCacheConfigXml.Text);

                string inputWkid = schema.WKT;

                PointLatLng lt = GalbeRo.Util.CoordinateTransformUtil.TransformToWGS84(schema.FullExtent.LowerCorner, inputWkid);
                PointLatLng rb = GalbeRo.Util.CoordinateTransformUtil.TransformToWGS84(schema.FullExtent.UpperCorner, inputWkid);

                bounds = RectLatLng.FromLTRB(lt.Lng, rb.Lat, rb.Lng, lt.Lat); ;
            }

            // The rectify point is the centre of the bounds when rectify-by-center is chosen, and
            // the top-left corner otherwise.
            if (cmbox_RectifyMigrationType.SelectedItem == comboItem_RectifyByCenter)
            {
                return bounds.LocationMiddle;
            }
            return bounds.LocationTopLeft;
        }

        /// <summary>
        /// 获取服务名称
        /// </summary>
        private string GetServiceName()
        {
            string serviceName;
            // Names for file sources are the file name without its extension, passed through
            // PingyinUtil.GetPinyin. This matches how BuildProviderInfo names the provider for the
            // same tabs.
            if (tabControl_PublishType.SelectedTab == tabItem_AZDBFileSource)
            {
                string azdbFilePath = System.IO.Path.GetFullPath(tbx_AZDBFile.Text);
                serviceName = FileUtil.GetFileNameNoSuffix(azdbFilePath);
                serviceName = PingyinUtil.GetPinyin(serviceName);
            }
            else if (tabControl_PublishType.SelectedTab == tabItem_TPKDataSource)
            {
                string tpkFilePath = System.IO.Path.GetFullPath(tbx_TPKFilePath.Text);
                serviceName = PingyinUtil.GetPinyin(FileUtil.GetFileNameNoSuffix(tpkFilePath));
            }
            else if (tabControl_PublishType.SelectedTab == tabItem_ArcGISCacheDataSource)
            {
                // ArcGIS cache sources use the fixed name "arcgiscache", which is also the name of
                // the provider they register.
                serviceName = "arcgiscache";
            }
            else
            {
                // Online sources and any other tab yield an empty service name.
                serviceName = string.Empty;
            }

            return serviceName;
        }

        /// <summary>
        /// 创建提供程序信息
        /// </summary>
        private void BuildProviderInfo(out ProviderJSONObject provider, out string settingJson)
        {
            // Each handled tab returns a Local provider whose ConfigType names the provider kind.
            // It is paired with a serialized setting object that holds the source path.
            if (tabControl_PublishType.SelectedTab == tabItem_TPKDataSource)
            {
                // Each backslash in the path is doubled before the base name is taken and before
                // the path is stored in the setting.
                string tpkPath = tbx_TPKFilePath.Text.Replace(@"\","\\\\");
                string tpkBaseName = PingyinUtil.GetPinyin(FileUtil.GetFileNameNoSuffix(tpkPath ));

                provider = new ProviderJSONObject()
                {
                    Name = tpkBaseName,
                    Type = "Local",
                    ConfigType = "ESRIMapCacheProvider"
                };

                TPKMapProviderSetting setting = new TPKMapProviderSetting();
                setting.TPKPath = tpkPath;
                settingJson = GalbeRo.Business.Util.JSONUtil.ToJSON(setting).Replace("'", "\'");


                return;
            }

            if (tabControl_PublishType.SelectedTab == tabItem_AZDBFileSource)
            {
                string azdbFilePath = tbx_AZDBFile.Text.Replace(@"\", "\\\\");

                string azdbBaseName = PingyinUtil.GetPinyin(FileUtil.GetFileNameNoSuffix(azdbFilePath));

                provider = new ProviderJSONObject()
                {
                    Name = azdbBaseName,
                    Type = "Local",
                    ConfigType = "AZDBMapProvider"
                };

                AZDBMapProviderSetting setting = new AZDBMapProviderSetting();
                setting.AZDBFile = azdbFilePath;
                settingJson = GalbeRo.Business.Util.JSONUtil.ToJSON(setting).Replace("'", "\'");


                return;
            }

            // The ArcGIS cache setting holds the path to the cache configuration XML, with its
            // backslashes doubled in the same way.
            if (tabControl_PublishType.SelectedTab == tabItem_ArcGISCacheDataSource)
            {
                string cacheConfigXml = tbx_ArcGISCacheConfigXml.Text.Replace(@"\", "\\\\");

                provider = new ProviderJSONObject()
                {
                    Name = "arcgiscache",
                    Type = "Local",
                    ConfigType = "ESRILocalCacheMapProvider"
                };


                GalbeRo.MapProviders.ArcGISCacheMapProviderSetting setting = new MapProviders.ArcGISCacheMapProviderSetting()
                {
                    ConfigXML = cacheConfigXml
                };

                settingJson = GalbeRo.Business.Util.JSONUtil.ToJSON(setting).Replace("'", "\'");
                return;
            }

            // Unhandled tabs, including the online source, leave both outputs null.
            provider = null;
            settingJson = null;
        }
    }
}
