namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// Name parts of the windows that are opened once per task; a window's name is the task
    /// name followed by one of these, so open windows can be found by name.
    /// </summary>
    public static class FormNameStr
    {
        /// <summary>
        /// 导出窗体名称后缀
        /// </summary>
        public const string EXPORT_FORM_NAME = "_ExportForm";
    }
}
