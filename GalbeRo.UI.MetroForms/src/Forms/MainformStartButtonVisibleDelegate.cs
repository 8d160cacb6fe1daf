/*
 * Callback type that takes one bool for the start button's visibility and returns nothing.
 */
namespace GalbeRo.UI.MetroForms.Forms
{
    public delegate void MainformStartButtonVisibleDelegate(bool isVisible);
}
