namespace GalbeRo.UI.MetroForms.Controls.Export
{
    /// <summary>
    /// The values pick how the shared export control is shown, as an export or as a download.
    /// </summary>
    public enum ExportDisplayStyle
    {
        ForExport, //导出样式
        ForDownload, //下载样式
        /// <summary>
        /// The style in which tile exports offer to build an offline site (the build-offline-site
        /// box); neither the export screen nor the download screen shows the control in it.
        /// </summary>
        ClickMarkers
    }
}
