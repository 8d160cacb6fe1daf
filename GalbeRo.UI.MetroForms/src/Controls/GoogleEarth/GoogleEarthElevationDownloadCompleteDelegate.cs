/*
 * Callback type that receives a single long count and returns nothing.
 */
namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    public delegate void GoogleEarthElevationDownloadCompleteDelegate(long count);
}
