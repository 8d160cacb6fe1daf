using System;
using System.Drawing;
using GalbeRo.Util;

namespace GalbeRo.WindowsForms.Markers
{
    /// <summary>
    /// A marker drawn with the icon of its style, its tip on the point. The icon comes from
    /// IconTool under the style's name; a style with no icon is drawn as a blank placeholder.
    /// </summary>
    [Serializable]
    public class GalbeRoMarkerGoogle : GalbeRoMarker
    {
        /// <summary>
        /// Shared by every marker whose icon is missing.
        /// </summary>
        static readonly Bitmap Placeholder = CreatePlaceholder();

        [NonSerialized]
        Bitmap bitmap;

        /// <summary>
        /// The icon style.
        /// </summary>
        public GalbeRoMarkerGoogleType Style { get; private set; }

        public GalbeRoMarkerGoogle(PointLatLng p, GalbeRoMarkerGoogleType type)
            : base(p)
        {
            Style = type;
            string name = type.ToString();
            bitmap = IconTool.GetIcon(name) ?? Placeholder;
            Size = new Size(bitmap.Width, bitmap.Height);
            // The icon stands on the point: centred across, its bottom edge on the point. The
            // icon tool may move it for icons drawn otherwise (pushpins, dots).
            Point offset = new Point(-Size.Width / 2, -Size.Height);
            IconTool.DealIconStyle(name, bitmap, ref offset);
            Offset = offset;
        }

        public override void OnRender(Graphics g)
        {
            g.DrawImage(bitmap, LocalPosition.X + Offset.X, LocalPosition.Y + Offset.Y, Size.Width, Size.Height);
        }

        /// <summary>
        /// A blank 20 x 20 icon with a grey edge, so a marker without its icon can still be seen
        /// and clicked.
        /// </summary>
        static Bitmap CreatePlaceholder()
        {
            Bitmap b = new Bitmap(20, 20);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                g.DrawRectangle(Pens.Gray, 0, 0, b.Width - 1, b.Height - 1);
            }
            return b;
        }
    }
}
