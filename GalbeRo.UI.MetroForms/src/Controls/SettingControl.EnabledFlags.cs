/*
 * Gives SettingControl two internal static helpers that return constant flag values.
 */
using GalbeRo.UI.MetroForms;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// 设置窗体 , 
    /// </summary>
    public partial class SettingControl : UserControl
    {
        /// <summary>
        /// Reads no state; always yields true.
        /// </summary>
        internal static bool IsEnabled()
        {
            return true;
        }

        /// <summary>
        /// Always yields false.
        /// </summary>
        internal static bool IsDisabled()
        {
            return false;
        }
    }
}
