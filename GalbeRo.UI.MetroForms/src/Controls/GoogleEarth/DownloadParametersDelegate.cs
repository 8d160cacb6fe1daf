using GalbeRo.Business.GoogleEarth;

namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    /// <summary>
    /// 下载参数委托
    /// </summary>
    /// <param name="parameter"></param>
    public delegate void DownloadParametersDelegate(GoogleElevationDownloadParameter parameter,IElevationSet elevationSet);
}
