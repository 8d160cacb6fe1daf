using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// 提取高程数据：the page of the main window's "提取高程数据" tab. The main window opens it in a
    /// tab of its own (exactElevationMenuItem_Click) and keeps one at most; nothing else is asked
    /// of it. The Google Earth elevation download itself is the Google Earth tab's
    /// (GoogleEarthTabControl).
    /// </summary>
    public class ExtractGoogleElevationControl : UserControl
    {
        public ExtractGoogleElevationControl()
        {
            this.Name = "ExtractGoogleElevationControl";
            this.BackColor = System.Drawing.Color.White;
        }
    }
}
