/*
 * Callback type with no arguments and no return value.
 */
namespace GalbeRo.UI.MetroForms.Forms
{
    public delegate void OpenDownloadTaskWindowDelegate();
}
