namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// 文件类型
    /// </summary>
    enum FileType {
        /// <summary>
        /// The members keep their default values from zero in the order shown, so reordering them
        /// changes any stored or compared numbers.
        /// </summary>
        Shapfile,
        Excel,
        Kml
    }
}
