using System.Drawing;

namespace GalbeRo.UI.MetroForms.Properties
{
    /// <summary>
    /// The tile-service page's delete picture (a placeholder, like the others); its preview
    /// pictures are the task list's.
    /// </summary>
    internal static partial class Resources
    {
        internal static Bitmap Delete
        {
            get { return Placeholder(16, 16); }
        }
    }
}
