namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    /// <summary>
    /// There are only two states, so a handler that sees anything other than RUNNING can treat the
    /// download as finished.
    /// </summary>
    public enum GoogleEarthElevationDownloadStep
    {
        /// <summary>
        /// 正在进行
        /// </summary>
        RUNNING,

        /// <summary>
        /// 完成
        /// </summary>
        COMPLETED
    }
}
