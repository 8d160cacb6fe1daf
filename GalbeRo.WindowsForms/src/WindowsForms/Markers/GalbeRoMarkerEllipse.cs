using System;
using System.Drawing;

namespace GalbeRo.WindowsForms.Markers
{
    /// <summary>
    /// A small filled circle: a vertex handle of a shape being edited, or the point a shape's
    /// tooltip hangs on.
    /// </summary>
    [Serializable]
    public class GalbeRoMarkerEllipse : GalbeRoMarker
    {
        /// <summary>
        /// Outline of the circle.
        /// </summary>
        [NonSerialized]
        public Pen Pen = new Pen(Color.FromArgb(200, Color.Blue), 2);

        /// <summary>
        /// Inside of the circle.
        /// </summary>
        [NonSerialized]
        public Brush Fill = new SolidBrush(Color.FromArgb(200, Color.White));

        /// <summary>
        /// A 10 x 10 pixel circle centred on the point.
        /// </summary>
        public GalbeRoMarkerEllipse(PointLatLng p)
            : base(p)
        {
            Size = new Size(10, 10);
            Offset = new Point(-Size.Width / 2, -Size.Height / 2);
        }

        public override void OnRender(Graphics g)
        {
            Rectangle r = LocalArea;
            if (Fill != null)
            {
                g.FillEllipse(Fill, r);
            }
            if (Pen != null)
            {
                g.DrawEllipse(Pen, r);
            }
        }
    }
}
