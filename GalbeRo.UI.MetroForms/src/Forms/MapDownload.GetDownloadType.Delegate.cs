/*
 * Callback type with no arguments that returns a DownloadType, from Null through POI.
 */
namespace GalbeRo.UI.MetroForms.Forms
{
    public delegate DownloadType MapDownload_GetDownloadType_Delegate();
}
