/*
 * Callback type that hands back a file path string; SelectElevationStoragePathDeleage takes one as
 * its second argument.
 */
namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    public delegate void ReturnElevationStoragePathDeleage(string filePath);
}
