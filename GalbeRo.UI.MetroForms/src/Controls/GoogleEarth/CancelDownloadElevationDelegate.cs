/*
 * Callback type that takes the GoogleEarthElevationTool whose elevation download is being
 * cancelled, and returns nothing.
 */
namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    public delegate void CancelDownloadElevationDelegate(GoogleEarthElevationTool downloadTool);
}
