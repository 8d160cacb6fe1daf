using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace GalbeRo.WindowsForms
{
    /// <summary>
    /// A point drawn on the map. The control works out LocalPosition, the marker's point in the
    /// control's pixels, before it draws or hit-tests the marker; a derived marker draws itself
    /// around LocalPosition in OnRender.
    /// </summary>
    [Serializable]
    public abstract class GalbeRoMarker : IDisposable
    {
        /// <summary>
        /// The marker's point on the map in the control's pixels. A field, so a marker may shift
        /// it while drawing and shift it back.
        /// </summary>
        [NonSerialized]
        public Point LocalPosition;

        /// <summary>
        /// Where the marker's clickable area starts, relative to LocalPosition.
        /// </summary>
        public Point Offset;

        /// <summary>
        /// Size of the marker's clickable area in pixels.
        /// </summary>
        public Size Size;

        /// <summary>
        /// Text shown beside the marker, as ToolTipMode says.
        /// </summary>
        public string ToolTipText { get; set; }

        /// <summary>
        /// When ToolTipText is shown.
        /// </summary>
        public MarkerTooltipMode ToolTipMode { get; set; }

        /// <summary>
        /// The marker's own attributes (name, address ...), as read from a file or typed in.
        /// </summary>
        public Dictionary<string, string> Properties { get; set; }

        /// <summary>
        /// Whether the marker answers the mouse (enter, leave, click).
        /// </summary>
        public bool IsHitTestVisible { get; set; }

        /// <summary>
        /// Whether a right click on the marker offers its menu.
        /// </summary>
        public bool EnableRightClick { get; set; }

        /// <summary>
        /// Any value the caller attaches to the marker.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// True while the mouse is over the marker.
        /// </summary>
        public bool IsMouseOver { get; internal set; }

        /// <summary>
        /// The marker's point on the map.
        /// </summary>
        public PointLatLng Position { get; set; }

        /// <summary>
        /// The clickable area in the control's pixels.
        /// </summary>
        public Rectangle LocalArea
        {
            get { return new Rectangle(LocalPosition.X + Offset.X, LocalPosition.Y + Offset.Y, Size.Width, Size.Height); }
        }

        protected GalbeRoMarker()
        {
            ToolTipMode = MarkerTooltipMode.OnMouseOver;
            IsHitTestVisible = true;
        }

        protected GalbeRoMarker(PointLatLng position)
            : this()
        {
            Position = position;
        }

        /// <summary>
        /// Draws the marker; the base marker draws nothing.
        /// </summary>
        public virtual void OnRender(Graphics g)
        {
        }

        /// <summary>
        /// Frees what the marker holds; the base marker holds nothing.
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Writes the marker's point and tooltip for serialization.
        /// </summary>
        protected void SetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Lat", Position.Lat);
            info.AddValue("Lng", Position.Lng);
            info.AddValue("ToolTipText", ToolTipText);
            info.AddValue("ToolTipMode", ToolTipMode);
            info.AddValue("IsHitTestVisible", IsHitTestVisible);
        }
    }
}
