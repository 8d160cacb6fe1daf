using System.Drawing;

namespace GalbeRo.UI.MetroForms.Properties
{
    /// <summary>
    /// The pictures the screens show. The program's art is not part of this source: each is a
    /// plain placeholder of the size the screen gives it.
    /// </summary>
    internal static partial class Resources
    {
        internal static Bitmap logo_256_t
        {
            get { return Placeholder(256, 256); }
        }

        internal static Bitmap pop
        {
            get { return Placeholder(32, 32); }
        }

        internal static Bitmap login_2015
        {
            get { return Placeholder(600, 360); }
        }

        internal static Bitmap login_2015_final
        {
            get { return Placeholder(600, 360); }
        }

        internal static Bitmap progress
        {
            get { return Placeholder(32, 32); }
        }

        static Bitmap Placeholder(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.FromArgb(0, Color.White));
            }
            return bitmap;
        }
    }
}
