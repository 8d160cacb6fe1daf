/*
 * Callback type with no arguments that returns a bool answer.
 */
namespace GalbeRo.UI.MetroForms.Forms
{
    public delegate bool MapDownload_IsSheetLinesChecked_Delegate();
}
