namespace GalbeRo.UI.MetroForms.Controls.Export
{
    /// <summary>
    /// The two values pick how the shared export control is shown, as an export or as a download.
    /// </summary>
    public enum ExportDisplayStyle
    {
        ForExport, //导出样式
        ForDownload //下载样式
    }
}
