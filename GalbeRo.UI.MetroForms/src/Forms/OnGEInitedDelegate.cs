/*
 * Callback type that takes one bool named inited and returns nothing.
 */
namespace GalbeRo.UI.MetroForms.Forms
{
    public delegate void OnGEInitedDelegate(bool inited);
}
