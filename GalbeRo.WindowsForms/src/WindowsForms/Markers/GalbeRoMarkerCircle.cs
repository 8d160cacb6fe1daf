/*
 * Draws a marker as a circle of Radius pixels centred on LocalPosition, outlined with Pen and,
 * when IsFilled is set, filled with Fill first. Pen and Fill are GDI objects left out of
 * serialization and released in Dispose. GetObjectData writes the base marker data followed by
 * Radius and IsFilled.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace GalbeRo.WindowsForms.Markers
{
    /// <summary>
    /// Circle template marker
    /// </summary>
    [Serializable]
    public class GalbeRoMarkerCircle : GalbeRoMarker, ISerializable
    {
        /// <summary>
        /// Radius in pixels
        /// </summary>
        public int Radius = 10;

        /// <summary>
        /// Pen to draw
        /// </summary>
        [NonSerialized]
        public Pen Pen = new Pen(Color.FromArgb(155, 255, 0, 0));

        /// <summary>
        /// Filling brush
        /// </summary>
        [NonSerialized]
        public Brush Fill = new SolidBrush(Color.FromArgb(140, Color.MediumBlue));

        /// <summary>
        /// Is circle solid filled
        /// </summary>
        public bool IsFilled = false;

        /// <summary>
        /// Draw own Marker
        /// </summary>
        /// <param name="g"></param>
        public override void OnRender(Graphics g)
        {
            base.OnRender(g);
            if (IsFilled)
            {
                // Radius << 1 doubles the radius to give the bounding box size; with Radius 10 the
                // box starts 10 pixels left of and above LocalPosition and is 20 by 20, so the
                // circle's centre lands on LocalPosition.
                g.FillEllipse(Fill, LocalPosition.X - Radius, LocalPosition.Y - Radius, Radius << 1, Radius << 1);
            }
            // The outline is drawn after the fill so it stays visible on top of it.
            g.DrawEllipse(Pen, LocalPosition.X - Radius, LocalPosition.Y - Radius, Radius << 1, Radius << 1);
        }

        /// <summary>
        /// Clearing GDI handles
        /// </summary>
        public override void Dispose()
        {
            if (Pen != null)
            {
                Pen.Dispose();
                Pen = null;
            }
            if (Fill != null)
            {
                Fill.Dispose();
                Fill = null;
            }
            base.Dispose();
        }

        #region ISerializable Members

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.SetObjectData(info, context);
            info.AddValue("Radius", Radius);
            info.AddValue("IsFilled", IsFilled);
        }

        #endregion ISerializable Members
    }
}
