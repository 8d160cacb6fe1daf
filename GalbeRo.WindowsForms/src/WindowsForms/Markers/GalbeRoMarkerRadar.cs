/*
 * Declares a radar-style map marker that holds radius, colors, speed and fill settings with
 * private drawing state, and adds two RectangleF helpers for converting to integer bounds and
 * insetting.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Timers;

namespace GalbeRo.WindowsForms.Markers
{
    [Serializable]
    public class GalbeRoMarkerRadar : GalbeRoMarker, ISerializable
    {
        [NonSerialized]
        public int Radius;

        [NonSerialized]
        public Color LineColor;

        [NonSerialized]
        public Color BackColor1;

        [NonSerialized]
        public Color BackColor2;

        [NonSerialized]
        public int Speed;

        public bool IsFilled;

        /// <summary>
        /// Timer here resolves to System.Timers.Timer, since System.Timers is the only imported
        /// namespace with that name.
        /// </summary>
        private Timer timer;

        private float fade;

        private int waveOffset;

        private PointF startPoint;

        private PointF endPoint;

        private GraphicsPath path;

        private RectangleF radarRect;

        private PointF sweepPoint;

        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
        }

        private void OnTick(object state)
        {
        }

        public override void OnRender(Graphics g)
        {
        }

        public override void Dispose()
        {
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }

    public static class RectangleFExt
    {
        public static Rectangle ToRectangle(this RectangleF rectangleF)
        {
            // Each cast truncates toward zero, so X 2.7 becomes 2 and X -1.5 becomes -1.
            return new Rectangle((int)rectangleF.X, (int)rectangleF.Y, (int)rectangleF.Width, (int)rectangleF.Height);
        }

        public static RectangleF Constrict(this RectangleF rectangleF, double radius)
        {
            // Insets every side by radius: (0,0,100,50) with radius 10 gives (10,10,80,30); a
            // radius above half the width leaves a negative width.
            return new RectangleF(rectangleF.X + (float)radius, rectangleF.Y + (float)radius, rectangleF.Width - (float)(radius * 2.0), rectangleF.Height - (float)(radius * 2.0));
        }
    }
}
