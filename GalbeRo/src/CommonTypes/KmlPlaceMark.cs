/*
 * Holds one KML placemark. SetData takes a SharpKml geometry, copies the name of the Placemark
 * that encloses it, and converts the shape into a Geometry whose PlacemarkGeometry still refers to
 * the KML source. Point and GetGeoType read the converted Geometry. Polygons goes back to that
 * kept KML geometry, because the conversion keeps no inner rings. ToGeometry and AddRings both
 * recurse through multi-geometries and use ToPoint2Ds to turn KML vectors into longitude/latitude
 * points.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalbeRo.CommonTypes
{
    public class KmlPlaceMark  {
        private string _name;

        private string _styleUrl;

        private string _description;

        private Geometry _Geometry;

        /// <summary>
        /// 点的名称
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string StyleUrl
        {
            get
            {
                return _styleUrl;
            }
            set
            {
                _styleUrl = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        public Geometry Geometry
        {
            get
            {
                return _Geometry;
            }
            set
            {
                _Geometry = value;
            }
        }

        public KmlPlaceMark()
        {
        }

        public KmlPlaceMark(KmlPlaceMark mark)
        {
        }

        /// <summary>
        /// The KML geometry the placemark was loaded from (Geometry.PlacemarkGeometry).
        /// </summary>
        public SharpKml.Dom.Geometry PlacemarkGeometry
        {
            get
            {
                return _Geometry == null ? null : _Geometry.PlacemarkGeometry;
            }
        }

        /// <summary>
        /// The position of a point placemark; null for other shapes.
        /// </summary>
        public Point2D Point
        {
            get
            {
                return _Geometry != null && _Geometry.GeoType == GeometryType.Point ? _Geometry.Points[0] : null;
            }
        }

        /// <summary>
        /// The rings of every polygon in the KML geometry (outer ring, then its holes), in
        /// document order; empty for points and lines.
        /// </summary>
        public List<PointLatLng>[] Polygons
        {
            get
            {
                // Rings come from PlacemarkGeometry, so the result is empty when Geometry is null
                // or was assigned directly without a KML source.
                List<List<PointLatLng>> rings = new List<List<PointLatLng>>();
                AddRings(PlacemarkGeometry, rings);
                return rings.ToArray();
            }
        }

        /// <summary>
        /// The type of Geometry.
        /// </summary>
        public GeometryType GetGeoType()
        {
            // Requires Geometry to be set, either by SetData or by the setter; while it is null
            // this dereference throws.
            return _Geometry.GeoType;
        }

        /// <summary>
        /// Loads the placemark from a KML geometry: the name comes from the KML placemark that
        /// holds it, and Geometry is built from it (a point, a line, the outer ring of a polygon,
        /// or one part per shape of a multi-geometry), keeping the KML geometry as its
        /// PlacemarkGeometry.
        /// </summary>
        public void SetData(SharpKml.Dom.Geometry geometry)
        {
            // Walks up the parent chain to the nearest Placemark ancestor. For a polygon inside a
            // MultipleGeometry inside a Placemark, this takes two steps up. If no ancestor is a
            // Placemark, the existing name is left unchanged.
            for (SharpKml.Dom.Element element = geometry; element != null; element = element.Parent)
            {
                SharpKml.Dom.Placemark placemark = element as SharpKml.Dom.Placemark;
                if (placemark != null)
                {
                    _name = placemark.Name;
                    break;
                }
            }
            // For a KML geometry type that ToGeometry does not handle, this sets Geometry to null.
            _Geometry = ToGeometry(geometry);
        }

        private static Geometry ToGeometry(SharpKml.Dom.Geometry kmlGeometry)
        {
            Geometry geometry;
            SharpKml.Dom.Point point = kmlGeometry as SharpKml.Dom.Point;
            SharpKml.Dom.LineString line = kmlGeometry as SharpKml.Dom.LineString;
            SharpKml.Dom.Polygon polygon = kmlGeometry as SharpKml.Dom.Polygon;
            SharpKml.Dom.MultipleGeometry multi = kmlGeometry as SharpKml.Dom.MultipleGeometry;
            if (point != null)
            {
                geometry = new Geometry(GeometryType.Point);
                // The single coordinate is wrapped in an array so ToPoint2Ds can be reused; the
                // result is one part holding one point.
                geometry.ResetGeoPtByIndex(-1, ToPoint2Ds(new[] { point.Coordinate }));
            }
            else if (line != null)
            {
                geometry = new Polyline(ToPoint2Ds(line.Coordinates));
            }
            else if (polygon != null)
            {
                bool hasRing = polygon.OuterBoundary != null && polygon.OuterBoundary.LinearRing != null;
                // Only the outer ring is converted. When there is no outer ring, null is passed
                // and yields an empty point list.
                geometry = new Polygon(ToPoint2Ds(hasRing ? polygon.OuterBoundary.LinearRing.Coordinates : null));
            }
            else if (multi != null)
            {
                geometry = new Geometry(GeometryType.GeometryCollection);
                foreach (SharpKml.Dom.Geometry part in multi.Geometry)
                {
                    // Each child becomes one part holding all of its points. A polygon child
                    // therefore contributes only its outer ring, and a nested multi-geometry is
                    // flattened into a single part.
                    geometry.ResetGeoPtByIndex(-1, ToGeometry(part).Points);
                }
            }
            else
            {
                return null;
            }
            // Set only on the handled branches. This link lets Polygons and PlacemarkGeometry
            // reach the full KML shape later.
            geometry.PlacemarkGeometry = kmlGeometry;
            return geometry;
        }

        private static List<Point2D> ToPoint2Ds(IEnumerable<SharpKml.Base.Vector> coordinates)
        {
            List<Point2D> points = new List<Point2D>();
            if (coordinates != null)
            {
                foreach (SharpKml.Base.Vector v in coordinates)
                {
                    if (v != null)
                    {
                        // Longitude becomes X and latitude becomes Y; altitude is not read, and
                        // null vectors were skipped above.
                        points.Add(new Point2D(v.Longitude, v.Latitude));
                    }
                }
            }
            return points;
        }

        private static void AddRings(SharpKml.Dom.Geometry geometry, List<List<PointLatLng>> rings)
        {
            SharpKml.Dom.Polygon polygon = geometry as SharpKml.Dom.Polygon;
            SharpKml.Dom.MultipleGeometry multi = geometry as SharpKml.Dom.MultipleGeometry;
            if (polygon != null)
            {
                if (polygon.OuterBoundary != null && polygon.OuterBoundary.LinearRing != null)
                {
                    // Each polygon adds its outer ring first and then its inner rings, so the
                    // holes follow the ring they cut.
                    rings.Add(ToPoint2Ds(polygon.OuterBoundary.LinearRing.Coordinates).ToPointLatLngs());
                }
                foreach (SharpKml.Dom.InnerBoundary inner in polygon.InnerBoundary)
                {
                    if (inner.LinearRing != null)
                    {
                        rings.Add(ToPoint2Ds(inner.LinearRing.Coordinates).ToPointLatLngs());
                    }
                }
            }
            else if (multi != null)
            {
                // Depth-first recursion keeps the document order; point and line children add no
                // rings.
                foreach (SharpKml.Dom.Geometry part in multi.Geometry)
                {
                    AddRings(part, rings);
                }
            }
        }
    }
}
