using System.Drawing;

namespace GalbeRo.UI.MetroForms.Properties
{
    /// <summary>
    /// The pictures of the tile-service page's list of services (placeholders, like the others).
    /// </summary>
    internal static partial class Resources
    {
        /// <summary>
        /// A service that can be previewed.
        /// </summary>
        internal static Bitmap preview
        {
            get { return Placeholder(16, 16); }
        }

        /// <summary>
        /// A service that can't be previewed.
        /// </summary>
        internal static Bitmap nopreview
        {
            get { return Placeholder(16, 16); }
        }

        internal static Bitmap Delete
        {
            get { return Placeholder(16, 16); }
        }
    }
}
