// Stand-in for the KML objects of the Google Earth browser plug-in (GEPlugin), which no longer
// exists: placemarks, points, polygons, linear rings and coordinate arrays that hold what is set
// on them, the feature list of the globe, styles, and the mouse event object.
using System;
using System.Collections.Generic;
using System.Drawing;
using FC.GEPluginCtrls;

namespace GEPlugin
{
    /// <summary>
    /// Something shown on the globe.
    /// </summary>
    public interface IKmlFeature
    {
        /// <summary>
        /// The id it was made with; throws once the feature is released.
        /// </summary>
        string getId();

        /// <summary>
        /// Gives the feature up; it is not to be used after this.
        /// </summary>
        void release();
    }

    /// <summary>
    /// A feature with a geometry and a style.
    /// </summary>
    public interface IKmlPlacemark : IKmlFeature
    {
        IKmlGeometry getGeometry();

        void setGeometry(IKmlGeometry geometry);

        /// <summary>
        /// The style set last, or null.
        /// </summary>
        IKmlStyle getStyleSelector();

        void setStyleSelector(IKmlStyle style);
    }

    /// <summary>
    /// A shape a placemark can have.
    /// </summary>
    public interface IKmlGeometry
    {
    }

    public interface IKmlPoint : IKmlGeometry
    {
        double getLatitude();

        double getLongitude();

        double getAltitude();

        void setLatitude(double latitude);

        void setLongitude(double longitude);

        void setAltitude(double altitude);

        void setLatLngAlt(double latitude, double longitude, double altitude);
    }

    public interface IKmlLineString : IKmlGeometry
    {
        /// <summary>
        /// The line's own coordinate array: changes to it change the line.
        /// </summary>
        IKmlCoordArray getCoordinates();
    }

    /// <summary>
    /// A closed line: the last coordinate joins the first.
    /// </summary>
    public interface IKmlLinearRing : IKmlLineString
    {
    }

    public interface IKmlPolygon : IKmlGeometry
    {
        /// <summary>
        /// The ring set last (the same object), or null.
        /// </summary>
        IKmlLinearRing getOuterBoundary();

        void setOuterBoundary(IKmlLinearRing ring);
    }

    /// <summary>
    /// The coordinates of a line or ring, in order.
    /// </summary>
    public interface IKmlCoordArray
    {
        int getLength();

        IKmlCoord get(int index);

        void pushLatLngAlt(double latitude, double longitude, double altitude);

        /// <summary>
        /// Removes the last coordinate.
        /// </summary>
        void pop();

        void clear();
    }

    public interface IKmlCoord
    {
        double getLatitude();

        double getLongitude();

        double getAltitude();
    }

    /// <summary>
    /// A list of KML objects.
    /// </summary>
    public interface IKmlObjectList
    {
        int getLength();

        object item(int index);
    }

    /// <summary>
    /// The features on the globe, drawn in order (the last on top).
    /// </summary>
    public interface IGEFeatureContainer
    {
        /// <summary>
        /// Adds the feature at the end (moving it there if it is already in).
        /// </summary>
        void appendChild(IKmlFeature feature);

        void removeChild(IKmlFeature feature);

        /// <summary>
        /// The features: a live list, so a removal shortens it at once.
        /// </summary>
        IKmlObjectList getChildNodes();
    }

    /// <summary>
    /// A style a placemark can have.
    /// </summary>
    public interface IKmlStyle
    {
    }

    internal sealed class KmlPlacemarkCoClass : IKmlPlacemark
    {
        private readonly string id;
        private IKmlGeometry geometry;
        private IKmlStyle style;
        private bool released;

        internal KmlPlacemarkCoClass(string id)
        {
            this.id = id;
        }

        public string getId()
        {
            if (released)
            {
                throw new ObjectDisposedException("KmlPlacemark", "The placemark has been released.");
            }
            return id;
        }

        public void release()
        {
            released = true;
        }

        public IKmlGeometry getGeometry()
        {
            return geometry;
        }

        public void setGeometry(IKmlGeometry geometry)
        {
            this.geometry = geometry;
        }

        public IKmlStyle getStyleSelector()
        {
            return style;
        }

        public void setStyleSelector(IKmlStyle style)
        {
            this.style = style;
        }
    }

    internal sealed class KmlPointCoClass : IKmlPoint
    {
        private double latitude;
        private double longitude;
        private double altitude;

        public double getLatitude()
        {
            return latitude;
        }

        public double getLongitude()
        {
            return longitude;
        }

        public double getAltitude()
        {
            return altitude;
        }

        public void setLatitude(double latitude)
        {
            this.latitude = latitude;
        }

        public void setLongitude(double longitude)
        {
            this.longitude = longitude;
        }

        public void setAltitude(double altitude)
        {
            this.altitude = altitude;
        }

        public void setLatLngAlt(double latitude, double longitude, double altitude)
        {
            this.latitude = latitude;
            this.longitude = longitude;
            this.altitude = altitude;
        }
    }

    internal sealed class KmlLinearRingCoClass : IKmlLinearRing
    {
        private readonly KmlCoordArrayCoClass coordinates = new KmlCoordArrayCoClass();

        public IKmlCoordArray getCoordinates()
        {
            return coordinates;
        }
    }

    internal sealed class KmlPolygonCoClass : IKmlPolygon
    {
        private IKmlLinearRing outerBoundary;

        public IKmlLinearRing getOuterBoundary()
        {
            return outerBoundary;
        }

        public void setOuterBoundary(IKmlLinearRing ring)
        {
            outerBoundary = ring;
        }
    }

    internal sealed class KmlCoordArrayCoClass : IKmlCoordArray
    {
        private readonly List<KmlCoordCoClass> coords = new List<KmlCoordCoClass>();

        public int getLength()
        {
            return coords.Count;
        }

        public IKmlCoord get(int index)
        {
            return coords[index];
        }

        public void pushLatLngAlt(double latitude, double longitude, double altitude)
        {
            coords.Add(new KmlCoordCoClass(latitude, longitude, altitude));
        }

        public void pop()
        {
            coords.RemoveAt(coords.Count - 1);
        }

        public void clear()
        {
            coords.Clear();
        }
    }

    internal sealed class KmlCoordCoClass : IKmlCoord
    {
        private readonly double latitude;
        private readonly double longitude;
        private readonly double altitude;

        internal KmlCoordCoClass(double latitude, double longitude, double altitude)
        {
            this.latitude = latitude;
            this.longitude = longitude;
            this.altitude = altitude;
        }

        public double getLatitude()
        {
            return latitude;
        }

        public double getLongitude()
        {
            return longitude;
        }

        public double getAltitude()
        {
            return altitude;
        }
    }

    /// <summary>
    /// The features on one GEWebBrowser's globe; a change redraws the view.
    /// </summary>
    internal sealed class GEFeatureContainerCoClass : IGEFeatureContainer, IKmlObjectList
    {
        internal readonly List<IKmlFeature> Children = new List<IKmlFeature>();
        private readonly GEWebBrowser browser;

        internal GEFeatureContainerCoClass(GEWebBrowser browser)
        {
            this.browser = browser;
        }

        public void appendChild(IKmlFeature feature)
        {
            Children.Remove(feature);
            Children.Add(feature);
            browser.Invalidate();
        }

        public void removeChild(IKmlFeature feature)
        {
            Children.Remove(feature);
            browser.Invalidate();
        }

        public IKmlObjectList getChildNodes()
        {
            return this;
        }

        public int getLength()
        {
            return Children.Count;
        }

        public object item(int index)
        {
            return Children[index];
        }
    }

    /// <summary>
    /// A style: how lines, areas and icons (point marks) are drawn. Left as made, lines are white
    /// and 1 pixel wide, areas filled white, icons white.
    /// </summary>
    public sealed class KmlStyleCoClass : IKmlStyle
    {
        internal readonly KmlLineStyleCoClass LineStyle = new KmlLineStyleCoClass();
        internal readonly KmlPolyStyleCoClass PolyStyle = new KmlPolyStyleCoClass();
        internal readonly KmlIconStyleCoClass IconStyle = new KmlIconStyleCoClass();

        public KmlLineStyleCoClass getLineStyle()
        {
            return LineStyle;
        }

        public KmlPolyStyleCoClass getPolyStyle()
        {
            return PolyStyle;
        }

        public KmlIconStyleCoClass getIconStyle()
        {
            return IconStyle;
        }
    }

    public sealed class KmlLineStyleCoClass
    {
        internal float Width = 1;
        internal readonly KmlColorCoClass Color = new KmlColorCoClass();

        public void setWidth(float width)
        {
            Width = width;
        }

        public KmlColorCoClass getColor()
        {
            return Color;
        }
    }

    public sealed class KmlPolyStyleCoClass
    {
        internal int Fill = 1;
        internal readonly KmlColorCoClass Color = new KmlColorCoClass();

        /// <summary>
        /// 1 fills the area, 0 leaves it open.
        /// </summary>
        public void setFill(int fill)
        {
            Fill = fill;
        }
    }

    public sealed class KmlIconStyleCoClass
    {
        internal readonly KmlColorCoClass Color = new KmlColorCoClass();

        public KmlColorCoClass getColor()
        {
            return Color;
        }
    }

    /// <summary>
    /// A colour, each channel 0..255; opaque white as made.
    /// </summary>
    public sealed class KmlColorCoClass
    {
        private int a = 255;
        private int r = 255;
        private int g = 255;
        private int b = 255;

        public void setA(int a)
        {
            this.a = a;
        }

        public void setR(int r)
        {
            this.r = r;
        }

        public void setG(int g)
        {
            this.g = g;
        }

        public void setB(int b)
        {
            this.b = b;
        }

        internal Color ToColor()
        {
            return System.Drawing.Color.FromArgb(a, r, g, b);
        }
    }

    /// <summary>
    /// A mouse event: where on the ground it happened and the id of the feature whose listener
    /// it reached ("" for the globe). The ground altitude is a plain 0 (no terrain).
    /// </summary>
    public sealed class KmlMouseEventCoClass
    {
        private readonly string id;
        private readonly double latitude;
        private readonly double longitude;

        internal KmlMouseEventCoClass(string id, double latitude, double longitude)
        {
            this.id = id;
            this.latitude = latitude;
            this.longitude = longitude;
        }

        public string getId()
        {
            return id;
        }

        public double getLatitude()
        {
            return latitude;
        }

        public double getLongitude()
        {
            return longitude;
        }

        public double getAltitude()
        {
            return 0;
        }
    }
}
