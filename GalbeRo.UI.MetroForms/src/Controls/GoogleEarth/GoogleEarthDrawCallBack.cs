/*
 * Callback type that receives one IKmlPlacemark from the GEPlugin library and returns nothing.
 */
using GEPlugin;

namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    public delegate void GoogleEarthDrawCallBack(IKmlPlacemark placeMark);
}
