/*
 * Wraps a single settable marker style value as an item object.
 */
using GalbeRo.Util;

namespace GalbeRo.UI.MetroForms.Forms
{
    public class MarkerStyleItem
    {
        public GalbeRoMarkerGoogleType MarkerStyle { get; set; }
    }
}
