// Stand-in for the geometry elements of SharpKml.Dom (SharpKml library), written from the calls
// the program makes: points, lines, rings, polygons and multi-geometries with their coordinates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SharpKml.Base;

namespace SharpKml.Dom
{
    /// <summary>
    /// How altitudes of a geometry are read.
    /// </summary>
    public enum AltitudeMode
    {
        /// <summary>
        /// Altitudes are above sea level (written "absolute").
        /// </summary>
        Absolute
    }

    /// <summary>
    /// Base of the shapes a placemark can have.
    /// </summary>
    public abstract class Geometry : Element
    {
    }

    /// <summary>
    /// The positions of a line or ring, written in a coordinates element as "lon,lat" tuples
    /// separated by white space.
    /// </summary>
    public class CoordinateCollection : IEnumerable<Vector>
    {
        private readonly List<Vector> _points = new List<Vector>();

        /// <summary>
        /// Appends a position.
        /// </summary>
        public void Add(Vector point)
        {
            _points.Add(point);
        }

        public IEnumerator<Vector> GetEnumerator()
        {
            return _points.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal XElement ToXml()
        {
            return new XElement(Element.Ns + "coordinates", string.Join("\n", _points.Select(Format)));
        }

        internal static string Format(Vector point)
        {
            return point.Longitude.ToString("R", CultureInfo.InvariantCulture) + ","
                + point.Latitude.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the tuples of a coordinates element; a third value (altitude) is skipped.
        /// </summary>
        internal static CoordinateCollection FromXml(XElement xml)
        {
            if (xml == null)
            {
                return null;
            }
            CoordinateCollection coordinates = new CoordinateCollection();
            foreach (string tuple in xml.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] values = tuple.Split(',');
                coordinates.Add(new Vector(double.Parse(values[1], CultureInfo.InvariantCulture),
                    double.Parse(values[0], CultureInfo.InvariantCulture)));
            }
            return coordinates;
        }
    }

    /// <summary>
    /// A single position.
    /// </summary>
    public class Point : Geometry
    {
        /// <summary>
        /// The position.
        /// </summary>
        public Vector Coordinate { get; set; }

        internal override string Tag
        {
            get { return "Point"; }
        }

        internal override void Write(XElement xml)
        {
            if (Coordinate != null)
            {
                xml.Add(new XElement(Ns + "coordinates", CoordinateCollection.Format(Coordinate)));
            }
        }

        internal override void Read(XElement xml)
        {
            CoordinateCollection coordinates = CoordinateCollection.FromXml(xml.Element(xml.Name.Namespace + "coordinates"));
            Coordinate = coordinates == null ? null : coordinates.FirstOrDefault();
        }
    }

    /// <summary>
    /// An open line through its positions.
    /// </summary>
    public class LineString : Geometry
    {
        /// <summary>
        /// The positions in order.
        /// </summary>
        public CoordinateCollection Coordinates { get; set; }

        internal override string Tag
        {
            get { return "LineString"; }
        }

        internal override void Write(XElement xml)
        {
            if (Coordinates != null)
            {
                xml.Add(Coordinates.ToXml());
            }
        }

        internal override void Read(XElement xml)
        {
            Coordinates = CoordinateCollection.FromXml(xml.Element(xml.Name.Namespace + "coordinates"));
        }
    }

    /// <summary>
    /// A closed line; the boundary of a polygon.
    /// </summary>
    public class LinearRing : LineString
    {
        internal override string Tag
        {
            get { return "LinearRing"; }
        }
    }

    /// <summary>
    /// Holds the outer ring of a polygon (outerBoundaryIs).
    /// </summary>
    public class OuterBoundary : Element
    {
        private LinearRing _linearRing;

        /// <summary>
        /// The ring.
        /// </summary>
        public LinearRing LinearRing
        {
            get { return _linearRing; }
            set { _linearRing = Adopt(value); }
        }

        internal override string Tag
        {
            get { return "outerBoundaryIs"; }
        }

        internal override IEnumerable<Element> Children
        {
            get { return _linearRing == null ? Enumerable.Empty<Element>() : new Element[] { _linearRing }; }
        }

        internal override void Write(XElement xml)
        {
            if (_linearRing != null)
            {
                xml.Add(_linearRing.ToXml());
            }
        }
    }

    /// <summary>
    /// Holds one hole of a polygon (innerBoundaryIs).
    /// </summary>
    public class InnerBoundary : OuterBoundary
    {
        internal override string Tag
        {
            get { return "innerBoundaryIs"; }
        }
    }

    /// <summary>
    /// An area: one outer ring and any number of holes.
    /// </summary>
    public class Polygon : Geometry
    {
        private OuterBoundary _outerBoundary;
        private readonly List<InnerBoundary> _innerBoundaries = new List<InnerBoundary>();

        /// <summary>
        /// Whether the polygon is joined to the ground by walls; not written when null.
        /// </summary>
        public bool? Extrude { get; set; }

        /// <summary>
        /// How the ring altitudes are read; not written when null.
        /// </summary>
        public AltitudeMode? AltitudeMode { get; set; }

        /// <summary>
        /// The outer ring.
        /// </summary>
        public OuterBoundary OuterBoundary
        {
            get { return _outerBoundary; }
            set { _outerBoundary = Adopt(value); }
        }

        /// <summary>
        /// The holes, in document order.
        /// </summary>
        public IEnumerable<InnerBoundary> InnerBoundary
        {
            get { return _innerBoundaries; }
        }

        internal override string Tag
        {
            get { return "Polygon"; }
        }

        internal override IEnumerable<Element> Children
        {
            get
            {
                return new Element[] { _outerBoundary }.Where(e => e != null).Concat(_innerBoundaries);
            }
        }

        /// <summary>
        /// Writes in the order of the KML 2.2 schema: extrude, altitudeMode, outer ring, holes.
        /// </summary>
        internal override void Write(XElement xml)
        {
            if (Extrude.HasValue)
            {
                xml.Add(new XElement(Ns + "extrude", Extrude.Value ? "1" : "0"));
            }
            if (AltitudeMode.HasValue)
            {
                string mode = AltitudeMode.Value.ToString();
                xml.Add(new XElement(Ns + "altitudeMode", char.ToLowerInvariant(mode[0]) + mode.Substring(1)));
            }
            foreach (Element child in Children)
            {
                xml.Add(child.ToXml());
            }
        }

        /// <summary>
        /// Each ring under an innerBoundaryIs becomes one hole.
        /// </summary>
        internal override void Read(XElement xml)
        {
            XNamespace ns = xml.Name.Namespace;
            XElement outer = xml.Element(ns + "outerBoundaryIs");
            if (outer != null)
            {
                OuterBoundary = new OuterBoundary { LinearRing = ChildrenFromXml(outer).OfType<LinearRing>().FirstOrDefault() };
            }
            foreach (XElement inner in xml.Elements(ns + "innerBoundaryIs"))
            {
                foreach (LinearRing ring in ChildrenFromXml(inner).OfType<LinearRing>())
                {
                    _innerBoundaries.Add(Adopt(new InnerBoundary { LinearRing = ring }));
                }
            }
        }
    }

    /// <summary>
    /// Several geometries of one placemark (MultiGeometry).
    /// </summary>
    public class MultipleGeometry : Geometry
    {
        private readonly List<Geometry> _geometries = new List<Geometry>();

        /// <summary>
        /// The parts, in document order.
        /// </summary>
        public IEnumerable<Geometry> Geometry
        {
            get { return _geometries; }
        }

        internal override string Tag
        {
            get { return "MultiGeometry"; }
        }

        internal override IEnumerable<Element> Children
        {
            get { return _geometries; }
        }

        internal override void Write(XElement xml)
        {
            foreach (Geometry geometry in _geometries)
            {
                xml.Add(geometry.ToXml());
            }
        }

        internal override void Read(XElement xml)
        {
            foreach (Geometry geometry in ChildrenFromXml(xml).OfType<Geometry>())
            {
                _geometries.Add(Adopt(geometry));
            }
        }
    }
}
