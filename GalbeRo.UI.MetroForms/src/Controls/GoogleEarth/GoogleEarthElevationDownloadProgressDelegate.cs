/*
 * Callback type that receives one GoogleEarthElevationDownloadStatus value and returns nothing.
 */
namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    public delegate void GoogleEarthElevationDownloadProgressDelegate(GoogleEarthElevationDownloadStatus staus);
}
