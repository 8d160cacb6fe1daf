/*
 * Draws a marker as a cross of four short strokes around LocalPosition, using a half-transparent
 * blue Pen that is not serialized and is released in Dispose. Serialization writes only the base
 * marker data.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace GalbeRo.WindowsForms.Markers
{
    /// <summary>
    /// Cross template marker
    /// </summary>
    [Serializable]
    public class GalbeRoMarkerCross : GalbeRoMarker, ISerializable
    {
        /// <summary>
        /// Pen
        /// </summary>
        [NonSerialized]
        public Pen Pen = new Pen(Color.FromArgb(155, Color.MediumBlue));

        /// <summary>
        /// Draw own Marker
        /// </summary>
        /// <param name="g"></param>
        public override void OnRender(Graphics g)
        {
            base.OnRender(g);
            // Each stroke runs from 10 to 3 pixels away from the centre, leaving a 6-pixel gap
            // around LocalPosition itself; this is the upper arm, and the next three lines draw
            // the lower, left and right arms.
            g.DrawLine(Pen, LocalPosition.X, LocalPosition.Y - 10, LocalPosition.X, LocalPosition.Y - 3);
            g.DrawLine(Pen, LocalPosition.X, LocalPosition.Y + 3, LocalPosition.X, LocalPosition.Y + 10);
            g.DrawLine(Pen, LocalPosition.X - 10, LocalPosition.Y, LocalPosition.X - 3, LocalPosition.Y);
            g.DrawLine(Pen, LocalPosition.X + 3, LocalPosition.Y, LocalPosition.X + 10, LocalPosition.Y);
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
            base.Dispose();
        }

        #region ISerializable Members

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.SetObjectData(info, context);
        }

        #endregion ISerializable Members
    }
}
