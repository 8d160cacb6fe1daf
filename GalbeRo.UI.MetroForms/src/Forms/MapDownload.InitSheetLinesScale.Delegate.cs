/*
 * Callback type that takes the current level as a double and returns nothing.
 */
namespace GalbeRo.UI.MetroForms.Forms
{
    public delegate void MapDownload_InitSheetLinesScale_Delegate(double currentLevel);
}
