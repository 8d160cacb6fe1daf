/*
 * Builds an offline website for one map service by copying the application's OpenLayers and ArcGIS
 * template folders into OfflineSite\<component name>\ and writing a metadata.js into each copy,
 * then opens those copies in Explorer or a browser. BuildOfflineSite drives the build: it creates
 * both roots, copies the templates recursively with CopyDir, and hands the matching
 * ServiceInstance to the two metadata writers. The Browse methods rebuild the same paths from the
 * two root getters, so their pages exist only after a build for that component has run. OpenHtml
 * is the shared step that checks for a page and launches it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

#region

using GalbeRo.Business.Util;
using GalbeRo.CommonTypes.Services.CommonTypes;
using GalbeRo.CommonTypes.Services.Components;
using DevComponents.DotNetBar;
using GalbeRo.UI.MetroForms.Controls;
using GalbeRo.UI.MetroForms.Forms;

#endregion

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class ServicePublishControl
    {

        /// <summary>
        /// 发布离线站点
        /// </summary>
        private void BuildOfflineSite(ComponentJSONObject component)
        {
            ServiceInstance serviceInstance;

            if (component == null)
            {
                PromptUtilX.WarnX(this, "请选择地图服务!", 5, eToastPosition.MiddleCenter);
                return;
            }

            try
            {
                string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                string openLayersDirctory = baseDirectory + @"OpenLayers\" + Path.DirectorySeparatorChar;
                string arcGISDirctory = baseDirectory + @"ArcGIS\" + Path.DirectorySeparatorChar;

                string serviceOpenLayersRoot = this.GetServiceOpenLayersRootPath(component.Name);
                string serviceArcGISRoot = this.GetServiceArcGISRootPath(component.Name);

                if (!Directory.Exists(serviceOpenLayersRoot))
                {
                    Directory.CreateDirectory(serviceOpenLayersRoot);
                }

                if (!Directory.Exists(serviceArcGISRoot))
                {
                    Directory.CreateDirectory(serviceArcGISRoot);
                }

                this.CopyDir(openLayersDirctory, serviceOpenLayersRoot);
                this.CopyDir(arcGISDirctory, serviceArcGISRoot);

                // Only the first instance whose Component equals the selected component's name
                // gets metadata; if none matches, the templates are still copied but no
                // metadata.js is written for it.
                List<ServiceInstance> list = this.GetServiceInstances();

                foreach (ServiceInstance inst in list)
                {
                    serviceInstance = inst;

                    if (serviceInstance.Component == component.Name)
                    {

                        String metadataJs = serviceOpenLayersRoot + "data" + Path.DirectorySeparatorChar + "metadata.js";
                        this.Write_OpenLayers_MetaData(metadataJs, serviceInstance);

                        string metadataAGSJs = serviceArcGISRoot + @"scripts\metadata.js";
                        this.Write_ArcGIS_MetaData(metadataAGSJs, serviceInstance);
                        // Returning here stops the loop, so later instances with the same
                        // component name are ignored.
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from creating folders or copying templates end up here, for example a
                // missing template folder. Metadata write failures are handled inside the writers
                // and never reach this catch.
                PromptUtilX.ErrorX(this, "发布离线站点出错!" + ex.Message, 7, eToastPosition.BottomCenter);
                LogUtil.Error(ex);
            }
        }

        private string GetServiceOpenLayersRootPath(string seriviceName)
        {

            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Example: a base directory of C:\App\ and a service name of roads give
            // C:\App\OfflineSite\roads\OpenLayers\. The result always ends with a separator.
            string path = baseDirectory + @"OfflineSite" + Path.DirectorySeparatorChar + seriviceName + Path.DirectorySeparatorChar;

            return path + @"OpenLayers" + Path.DirectorySeparatorChar;
        }

        private string GetServiceArcGISRootPath(string seriviceName)
        {

            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string path = baseDirectory + @"OfflineSite" + Path.DirectorySeparatorChar + seriviceName + Path.DirectorySeparatorChar;

            return path + @"ArcGIS" + Path.DirectorySeparatorChar;
        }

        private void BrowseOpenlayersRoot(string seriviceName)
        {
            // The path ends with a separator, so the FileInfo has an empty file name and its
            // Directory is the service's OpenLayers folder itself. The quotes keep Explorer from
            // splitting the path at spaces.
            FileInfo fileInfo = new FileInfo(this.GetServiceOpenLayersRootPath(seriviceName));

            if (fileInfo.Directory != null)
            {
                Process.Start(@"explorer.exe", "\"" + fileInfo.Directory.FullName + "\"");
            }
        }

        private void BrowseArcGISRoot(string seriviceName)
        {
            // Same as the OpenLayers case: the trailing separator makes Directory the ArcGIS root,
            // and that folder is opened.
            FileInfo fileInfo = new FileInfo(this.GetServiceArcGISRootPath(seriviceName));

            if (fileInfo.Directory != null)
            {
                Process.Start(@"explorer.exe", "\"" + fileInfo.Directory.FullName + "\"");
            }
        }

        /// <summary>
        /// 复制文件夹下便所有内容
        /// </summary>
        /// <param name="srcPath">原始路径</param>
        /// <param name="dstPath">目标路径</param>
        private void CopyDir(string srcPath, string dstPath)
        {
            // The trailing separator lets file and folder names be appended by plain concatenation
            // below. An empty dstPath throws IndexOutOfRangeException here.
            if (dstPath[dstPath.Length - 1] != Path.DirectorySeparatorChar)
            {

                dstPath = dstPath + Path.DirectorySeparatorChar;
            }

            if (!Directory.Exists(dstPath))
            {
                Directory.CreateDirectory(dstPath);
            }

            // Entries include both files and subfolders. Subfolders recurse with a matching
            // destination name; files overwrite any existing copy, so rebuilding a site refreshes
            // it in place.
            string[] strArray = Directory.GetFileSystemEntries(srcPath);

            foreach (string path2 in strArray)
            {
                if (Directory.Exists(path2))
                {
                    this.CopyDir(path2, dstPath + Path.GetFileName(path2));
                    continue;
                }

                File.Copy(path2, dstPath + Path.GetFileName(path2), true);
            }
        }

        private void Write_OpenLayers_MetaData(string jsPath, ServiceInstance service)
        {
            try
            {
                // Opening the writer with append set to false replaces the copied metadata.js
                // instead of adding to it.
                StreamWriter writer = new StreamWriter(jsPath, false);
                writer.Write(this.GetMetadataForJs(service));
                writer.Flush();
                writer.Close();
            }
            catch (Exception exception)
            {
                // The error is shown and logged but not rethrown, so BuildOfflineSite still goes
                // on to write the ArcGIS metadata after an OpenLayers failure.
                this.labelX11.Text = exception.Message;
                LogUtil.Error(exception);

                PromptUtilX.ErrorX(this, exception.Message, 7, eToastPosition.BottomCenter);
            }
        }

        private void Write_ArcGIS_MetaData(string jsPath, ServiceInstance service)
        {
            try
            {
                StreamWriter writer = new StreamWriter(jsPath, false);
                writer.Write(this.GetMetadataForJs(service));
                writer.Flush();
                writer.Close();
            }
            catch (Exception exception)
            {
                this.labelX11.Text = exception.Message;
                LogUtil.Error(exception);

                PromptUtilX.ErrorX(this, exception.Message, 7, eToastPosition.BottomCenter);
            }
        }

        private void OpenHtml(string htmlFile)
        {
            // Everything after '#' is a client-side route, not part of the file name. Only the
            // part before it is checked on disk. Example: ...\App\Index.html#/agsjs_wmts is
            // checked as ...\App\Index.html.
            int hashIndex = htmlFile.IndexOf('#');
            string htmlPath = hashIndex < 0 ? htmlFile : htmlFile.Substring(0, hashIndex);

            if (System.IO.File.Exists(htmlPath) == false)
            {
                PromptUtilX.ErrorX(this, "展示页面丢失!", 7, eToastPosition.BottomCenter);
                return;
            }

            Process.Start(hashIndex < 0
                ? new FileInfo(htmlFile).FullName
                : new Uri(new FileInfo(htmlPath).FullName).AbsoluteUri + htmlFile.Substring(hashIndex));
        }

        /// <summary>
        /// OpenLayers方式浏览WMTS服务
        /// </summary>
        private void BrowseWMTSByOpenLayers(ServiceInstance service)
        {
            // The page is taken from the OpenLayers copy for service.Component. If that site was
            // never built, OpenHtml shows the missing page toast and opens nothing.
            string openUrl =
                this.GetServiceOpenLayersRootPath(service.Component) + Path.DirectorySeparatorChar + "openlayers_wmts.html";
            OpenHtml(openUrl);
        }

        /// <summary>
        /// OpenLayers方式浏览TMS服务
        /// </summary>
        private void BrowseTMSByOpenLayers(ServiceInstance service)
        {
            // Same flow as the WMTS page, but with the TMS template page.
            string openUrl =
                this.GetServiceOpenLayersRootPath(service.Component) + Path.DirectorySeparatorChar + "openlayers_tms.html";
            OpenHtml(openUrl);
        }

        /// <summary>
        /// OpenLayers方式浏览Google地图
        /// </summary>
        /// <param name="service"></param>
        private void BrowseGoogleByOpenLayers(ServiceInstance service)
        {
            // Same flow, but opens the Google template page from the OpenLayers copy.
            string openUrl =
                this.GetServiceOpenLayersRootPath(service.Component) + Path.DirectorySeparatorChar + "openlayers_google.html";
            OpenHtml(openUrl);
        }

        /// <summary>
        /// ArcGIS JavaScript API方式浏览ArcGIS Server WMTS服务
        /// </summary>
        /// <param name="service"></param>
        private void BrowseWMTSByAGSJS(ServiceInstance service)
        {
            // The ArcGIS copy is a single Index.html app, and the fragment selects the WMTS view.
            // OpenHtml keeps that fragment by launching a file URI.
            string openUrl =
                this.GetServiceArcGISRootPath(service.Component) + @"App\Index.html#/agsjs_wmts";
            OpenHtml(openUrl);
        }

        /// <summary>
        /// ArcGIS JavaScript API方式浏览ArcGIS Server Tiled Mapserver服务
        /// </summary>
        /// <param name="service"></param>
        private void BrowseArcGISByAGSJS(ServiceInstance service)
        {
            // Same app as the WMTS view, but the fragment selects the tiled map server view
            // instead.
            string openUrl =
                this.GetServiceArcGISRootPath(service.Component) + @"App\Index.html#/agsjs_arcgis";
            OpenHtml(openUrl);
        }
    }
}
