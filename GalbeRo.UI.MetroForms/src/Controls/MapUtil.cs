using System.Windows.Forms;
using DevComponents.DotNetBar;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.WindowsForms;

namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// Finds the map of the window in use, for messages that are shown over the map.
    /// </summary>
    public static class MapUtil
    {
        /// <summary>
        /// The map control of the active window (or of the first open window when none is
        /// active): the map on show if there is one, else the first map the window holds; null
        /// when the window holds no map.
        /// </summary>
        public static GalbeRoControl FindMapControlFromCurForm()
        {
            Form form = Form.ActiveForm;
            if (form == null && Application.OpenForms.Count > 0)
            {
                form = Application.OpenForms[0];
            }
            if (form == null)
            {
                return null;
            }
            GalbeRoControl shown = null;
            GalbeRoControl first = null;
            FindMapControl(form, ref shown, ref first);
            return shown ?? first;
        }

        private static void FindMapControl(Control parent, ref GalbeRoControl shown, ref GalbeRoControl first)
        {
            foreach (Control control in parent.Controls)
            {
                if (shown != null)
                {
                    return;
                }
                GalbeRoControl map = control as GalbeRoControl;
                if (map != null)
                {
                    if (first == null)
                    {
                        first = map;
                    }
                    if (map.Visible)
                    {
                        shown = map;
                        return;
                    }
                }
                FindMapControl(control, ref shown, ref first);
            }
        }

        /// <summary>
        /// Shows a warning at the bottom of the map's window for a few seconds; with no map, at
        /// the bottom of the window in use.
        /// </summary>
        public static void AddBottomNotification(this GalbeRoControl map, string text)
        {
            Control owner = map;
            if (owner == null)
            {
                owner = Form.ActiveForm ?? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null);
            }
            PromptUtilX.WarnX(owner, text, 5, eToastPosition.BottomCenter);
        }
    }
}
