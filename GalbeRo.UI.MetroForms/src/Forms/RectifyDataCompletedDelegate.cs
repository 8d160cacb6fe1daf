/*
 * Callback type that receives a DownloadTask from GalbeRo.Business.Download and returns nothing.
 */
using GalbeRo.Business.Download;

namespace GalbeRo.UI.MetroForms.Forms
{
    public delegate void RectifyDataCompletedDelegate(DownloadTask task);
}
