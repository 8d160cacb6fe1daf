/*
 * Lists the map services published on the server at ServerInstanceUrl in dataGridView_Services and
 * handles the grid's row actions. RefreshServicesDataGrid fetches the list through
 * GetServiceInstances and stores each ServiceInstance in its row's Tag. The cell-click handler,
 * the context-menu handlers and the right-click handler all read that Tag back from the first
 * selected row. Deleting a service, from a grid cell or the menu, asks for confirmation, calls
 * DeleteService and then reloads the grid, so the list reflects the server's state after the
 * attempt.
 */
using GalbeRo.Business.Util;
using GalbeRo.CommonTypes.Services.CommonTypes;
using GalbeRo.UI.MetroForms.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using GalbeRo.UI.MetroForms.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class ServicePublishControl : UserControl
    {
        /// <summary>
        /// Posts "GetPublishedServices" with an empty body and deserializes the JSON reply as a
        /// list; if the reply is not such a list, the `as` cast yields null and the caller treats
        /// that as a failed load.
        /// </summary>
        private List<ServiceInstance> GetServiceInstances()
        {
            string response = Util.HttpUtil.RequestByJSON(ServerInstanceUrl, "GetPublishedServices", "");
            List<ServiceInstance> services = GalbeRo.Business.Util.JSONUtil.JSONToObject(response, typeof(List<ServiceInstance>)) as List<ServiceInstance>;
            return services;
        }
        /// <summary>
        /// Returns true once the grid has been rebuilt, or false when the service list is null or
        /// any step throws; in both failure cases the grid may already have been emptied.
        /// </summary>
        private bool RefreshServicesDataGrid()
        {
            try
            {
                // Serializes refreshes on _refreshSvcLock so one clear-and-fill pass cannot
                // interleave with another.
                lock (_refreshSvcLock)
                {
                    // Rows are cleared before fetching, so row indexes match list positions during
                    // the fill below.
                    dataGridView_Services.Rows.Clear();
                    var servicelist = GetServiceInstances();
                    if (servicelist == null)
                        return false;
                    foreach (ServiceInstance svc in  servicelist)
                    {
                        string type = "";
                        // Turns the plugin name into a short label for the type column; a
                        // VisualStyle matching none of the cases leaves the label empty, for
                        // example "MessageServer.Plugin.TMS" gives "TMS" and an unknown value
                        // gives "".
                        switch (svc.VisualStyle)
                        { 
                            case "MessageServer.Plugin.WMTS":
                                type = "WMTS";
                                break;
                            case "MessageServer.Plugin.TMS":
                                type = "TMS";
                                break;
                            case "MessageServer.Plugin.ArcGIS":
                                type = "ArcGIS";
                                break; 
                            case "MessageServer.Plugin.WMS":
                                type = "WMS";
                                break;
                            case "MessageServer.Plugin.Google":
                                type = "Google";
                                break;
                        }
                        // The order of these values must match the grid columns: the click handler
                        // uses index 0, 1 and 2 for the preview icons, 8 for copying the address,
                        // 9 for opening it and 10 for deletion. Adding or moving a value shifts
                        // every one of these indexes.
                        int rowid = dataGridView_Services.Rows.Add(
                            new object[] { 
                            "",
                            svc.Interface == "DynamicService" ? Resources.nopreview : Resources.preview,
                            svc.Interface == "LookAt" || svc.Interface == "FeatureService" ? Resources.nopreview : Resources.preview,
                    svc.Component,
                    svc.Interface =="DynamicService"?"动态服务":svc.Interface,
                    svc.Provider,
                    type,
                    svc.Url,
                    "复制",
                    "参看",
                    Resources.Delete
                        });

                        // The Tag is what every handler in this file reads to find the service
                        // behind a row, so a row without it is ignored by the cell-click handler.
                        if (rowid >= 0)
                        {
                            dataGridView_Services.Rows[rowid].Tag = svc;
                        }
                    }


                    // Selects the last row, whose index equals Count - 1 because the grid was
                    // cleared first; with three services, row 2 is selected.
                    if (servicelist.Count > 0)
                        this.dataGridView_Services.Rows[servicelist.Count - 1].Selected = true;
                    dataGridView_Services.Refresh();
                }
                return true;
            }
            catch(Exception ex)
            {
                // The lock is released on leaving the block, so a failed refresh does not block
                // later ones; the error is shown in labelX11 and logged.
                this.labelX11.Text = "服务数据加载失败。";
                LogUtil.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 在线浏览服务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 在线浏览ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView_Services.SelectedRows.Count == 0)
                return;
            // The Tag may be null for a row added without one; it is passed on unchecked here,
            // unlike the copy handler below.
            ServiceInstance si = dataGridView_Services.SelectedRows[0].Tag as ServiceInstance;
            BrowseWMTSByOpenLayers(si);
        }
        /// <summary>
        /// 浏览服务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_AGSJSOverView_Click(object sender, EventArgs e)
        {
            if (dataGridView_Services.SelectedRows.Count == 0)
                return;
            ServiceInstance si = dataGridView_Services.SelectedRows[0].Tag as ServiceInstance;
            BrowseWMTSByAGSJS(si);


        }  
        /// <summary>
        /// 刷新服务列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 刷新服务列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshServicesDataGrid();
        }
        /// <summary>
        /// 复制服务地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 复制服务地址ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView_Services.SelectedRows.Count == 0)
                return;
            ServiceInstance ins = dataGridView_Services.SelectedRows[0].Tag as ServiceInstance;
            if (ins != null)
                CopyServiceUrl(ins.Url);


        }
        /// <summary>
        /// 删除服务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 删除服务ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView_Services.SelectedRows.Count == 0)
                return;
            // Stops on "No"; the same confirmation is repeated in the cell-click handler for
            // column 10.
            if (PromptUtil.Warn("确定要在地理信息系统中删除服务记录吗？\n\r 请注意：此操作可能会影响其他用户的使用！", "确认删除", MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            ServiceInstance svc = dataGridView_Services.SelectedRows[0].Tag as ServiceInstance;
            // The grid is reloaded whether or not the delete succeeded, so a failed delete still
            // shows the server's current list.
            if (DeleteService(svc) == true)
                PromptUtilX.PromptX(this, "服务删除成功.");
            RefreshServicesDataGrid();
        }
        #region 服务操作

        /// <summary>
        /// 删除服务
        /// </summary>
        /// <param name="service"></param>
        private bool DeleteService(ServiceInstance service)
        {
            try
            {
               
                // The whole ServiceInstance is serialized as the request body; string.Format with
                // a lone "{0}" returns that JSON unchanged.
                string response = Util.HttpUtil.RequestByJSON(ServerInstanceUrl, "DeleteService", string.Format("{0}", Business.Util.JSONUtil.ToJSON(service)));
                RequestResult reqResult = Business.Util.JSONUtil.JSONToObject(response, typeof(RequestResult)) as RequestResult;
                // Only a parsed result with Succed false counts as failure; a reply that does not
                // deserialize into RequestResult yields null and the method returns true.
                if (reqResult != null && reqResult.Succed == false)
                {
                    PromptUtilX.ErrorX(this, reqResult.Error.ErrorMsg + "..");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the request or parsing is shown in labelX11 and in an error
                // prompt and logged, and reported to the caller as false.
                labelX11.Text = ex.Message;
                LogUtil.Error(ex);
                PromptUtilX.ErrorX(this, ex.Message);
                return false;
            }
        }
    

        
        /// <summary>
        /// Puts the URL on the clipboard and always shows one prompt from the finally block, either
        /// the success text or, for any exception from Clipboard.SetText, the failure text.
        /// </summary>
        private void CopyServiceUrl(string url)
        {
            string info = "";
            try
            {
                System.Windows.Forms.Clipboard.SetText(url);
                info = "复制到剪切板成功.";
            }
            catch
            {
                info = "复制到剪切板失败,无权访问剪切板.";
            }
            finally
            {
                PromptUtilX.PromptX(this, info);
            }
        }
        /// <summary>
        /// Hands the URL to Process.Start; any exception, such as one for a missing or unopenable
        /// target, is shown in an error prompt instead of propagating.
        /// </summary>
        private void BrowseServiceUrl(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                PromptUtilX.ErrorX(this, "浏览服务出错：" + ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Acts on the first selected row rather than on e.RowIndex, and dispatches on the clicked
        /// column: 0, 1 and 2 open previews chosen by ins.Interface, 8 copies the address, 9 opens
        /// it and 10 deletes. Clicks on any other column, or an Interface value no case lists, do
        /// nothing.
        /// </summary>
        private void dataGridView_Services_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridView_Services.SelectedRows.Count == 0)
                    return;
                ServiceInstance ins = dataGridView_Services.SelectedRows[0].Tag as ServiceInstance;
                if (ins == null)
                    return;
                // Column 0 opens a root page using ins.Component: WMS, WMTS and TMS go to the
                // OpenLayers root and MapServer to the ArcGIS one.
                if (e.ColumnIndex == 0)
                {
                    switch (ins.Interface)
                    {
                        case "WMS":
                            BrowseOpenlayersRoot(ins.Component);
                            break;
                        case "WMTS":
                            BrowseOpenlayersRoot(ins.Component);
                            break;
                        case "TMS":
                            BrowseOpenlayersRoot(ins.Component);
                            break;
                        case "MapServer":
                            BrowseArcGISRoot(ins.Component);
                            break;
                    }
                    return;
                }
                // Column 1 matches the preview icon set during refresh, where DynamicService rows
                // show the no-preview image and get only a message here.
                if (e.ColumnIndex == 1)
                {
                    switch (ins.Interface)
                    {
                        case "WMTS":
                            BrowseWMTSByOpenLayers(ins);
                            break;
                        case "DynamicService":
                            PromptUtilX.PromptX(this, "动态数据无法预览.");
                            break;
                        case "TMS":
                            BrowseTMSByOpenLayers(ins);
                            break;
                        case "Google":
                            BrowseGoogleByOpenLayers(ins);
                            break;
                    }
                    return;
                }
                // Column 2 previews MapServer and ImageMapServer services through different browse
                // methods; LookAt and FeatureService, shown with the no-preview icon, get only a
                // message.
                if (e.ColumnIndex == 2)
                {
                    switch (ins.Interface)
                    {
                        case "MapServer":
                            BrowseWMTSByAGSJS(ins);
                            break;
                        case "ImageMapServer":
                            BrowseArcGISByAGSJS(ins);
                            break;
                        case "LookAt":
                            PromptUtilX.PromptX(this, "参数和浏览器桌面化功能尚未开通.");
                            break;
                        case "FeatureService":
                            PromptUtilX.PromptX(this, "动态数据无法预览.");
                            break;
                    }
                    return;
                }


                if (e.ColumnIndex == 9)
                {
                    BrowseServiceUrl(ins.Url);
                    return;
                }
                if (e.ColumnIndex == 10)
                {
                    if (PromptUtil.Warn("确定要在地理信息系统中删除服务记录吗？\n\r 请注意：此操作可能会影响其他用户的使用！", "确认删除", MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                    if (DeleteService(ins) == true)
                        PromptUtilX.PromptX(this, "服务删除成功.");
                    RefreshServicesDataGrid();
                    return;
                }



                // Column 8 is tested after 9 and 10, but the checks are exclusive, so the order
                // has no effect.
                if (e.ColumnIndex == 8)
                {
                    CopyServiceUrl(ins.Url);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
                PromptUtilX.ErrorX(this, ex.Message);
            }
        }



        /// <summary>
        /// On a right-click on a data row, selects that row and opens contextMenuStrip1 at the
        /// cursor, so the menu handlers above act on the row that was clicked.
        /// </summary>
        private void dataGridView_Services_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // A negative RowIndex is the column header row, which has no service and gets
                    // no menu.
                    if (e.RowIndex >= 0)
                    {
                        dataGridView_Services.Rows[e.RowIndex].Selected = true;
                        contextMenuStrip1.Show(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
                        ServiceInstance ins = dataGridView_Services.SelectedRows[0].Tag as ServiceInstance;
                        // The online-browse item is re-enabled on every right-click and disabled
                        // again only for a DynamicService row, so the state from the previous row
                        // never carries over.
                        在线浏览ToolStripMenuItem.Enabled = true;
                        if (ins != null)
                        {
                            if (ins.Interface == "DynamicService")
                            {
                               在线浏览ToolStripMenuItem.Enabled = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
                PromptUtilX.ErrorX(this, ex.Message);
            }
        }


    }
}
