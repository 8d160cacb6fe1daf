/*
 * Round-trips placemarks through KmlUtil. A polygon, a line and points are saved into fresh temp
 * folders, then read back by GetPlaceMarksFromKmlFile and both polygon readers. A hand-written
 * document with nested folders, altitudes and a hole is then parsed. Comparisons use PointLatLng
 * equality, so the coordinate text must parse back to exactly the doubles written.
 */
using System.Collections.Generic;
using System.IO;
using GalbeRo.CommonTypes;
using GalbeRo.Util;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// KML written by KmlUtil, and KML written by hand, read back through KmlUtil.
    /// </summary>
    public class KmlUtilTests
    {
        /// <summary>
        /// Closed ring: the fourth point repeats the first, and the read list must keep that
        /// closing point to compare equal.
        /// </summary>
        private static readonly List<PointLatLng> Ring = new List<PointLatLng>
        {
            new PointLatLng(30.5, 114.25), new PointLatLng(30.5, 114.75),
            new PointLatLng(30.125, 114.75), new PointLatLng(30.5, 114.25)
        };

        /// <summary>
        /// Two points with a negative latitude, used both as a polyline and, through SavePoints, as
        /// two separate point placemarks.
        /// </summary>
        private static readonly List<PointLatLng> Line = new List<PointLatLng>
        {
            new PointLatLng(-33.8675, 151.2070), new PointLatLng(-33.9, 151.3)
        };

        /// <summary>
        /// Each call makes its own randomly named folder under the temp path, so tests do not share
        /// files.
        /// </summary>
        private static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// A polygon, a line and points saved by KmlUtil come back with their names, shapes and
        /// coordinates.
        /// </summary>
        [Fact]
        public void SavedPlacemarksReadBack()
        {
            string polygonFile = TempFile("polygon.kml"), lineFile = TempFile("line.kml"), pointsFile = TempFile("points.kml");
            KmlUtil.SavePolygon(Ring, "plot", polygonFile);
            KmlUtil.SaveLineString(Line, "road", lineFile);
            // SavePoints writes one placemark per point, each carrying the same name "stop", as
            // the loop below checks.
            KmlUtil.SavePoints(Line, "stop", pointsFile);

            KmlPlaceMark polygon = Assert.Single(KmlUtil.GetPlaceMarksFromKmlFile(polygonFile));
            Assert.Equal("plot", polygon.Name);
            Assert.IsType<Polygon>(polygon.Geometry);
            Assert.Equal(Ring, polygon.Geometry.ToPointLatLngs());
            // GetPolygonsFromKMLFile returns plain point lists. GetPolygonsFromKmlFile, given a
            // name, returns Geometry objects of that placemark. Both are checked against the same
            // ring.
            Assert.Equal(Ring, Assert.Single(KmlUtil.GetPolygonsFromKMLFile(polygonFile)));
            Geometry plot = Assert.Single(KmlUtil.GetPolygonsFromKmlFile(polygonFile, "plot"));
            Assert.Equal(Ring, plot.ToPointLatLngs());

            KmlPlaceMark line = Assert.Single(KmlUtil.GetPlaceMarksFromKmlFile(lineFile));
            Assert.Equal("road", line.Name);
            Assert.Equal(GeometryType.Polyline, line.Geometry.GeoType);
            Assert.Equal(Line, line.Geometry.ToPointLatLngs());

            List<KmlPlaceMark> points = KmlUtil.GetPlaceMarksFromKmlFile(pointsFile);
            Assert.Equal(2, points.Count);
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal("stop", points[i].Name);
                Assert.Equal(GeometryType.Point, points[i].Geometry.GeoType);
                // A point placemark holds a single coordinate, so index 0 is its whole geometry.
                Assert.Equal(Line[i], points[i].Geometry.ToPointLatLngs()[0]);
            }
        }

        /// <summary>
        /// Placemarks inside folders are found, a polygon's hole is joined after its outer ring,
        /// and altitudes are dropped.
        /// </summary>
        [Fact]
        public void NestedPlacemarksAndHolesAreRead()
        {
            string file = TempFile("nested.kml");
            File.WriteAllText(file,
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document><Folder>" +
                "<Placemark><name>a</name><Point><coordinates>1,2,30</coordinates></Point></Placemark>" +
                "<Folder><Placemark><name>b</name><Polygon>" +
                "<outerBoundaryIs><LinearRing><coordinates>0,0 4,0 4,4 0,0</coordinates></LinearRing></outerBoundaryIs>" +
                "<innerBoundaryIs><LinearRing><coordinates>1,1 2,1 2,2 1,1</coordinates></LinearRing></innerBoundaryIs>" +
                "</Polygon></Placemark></Folder></Folder></Document></kml>");

            List<KmlPlaceMark> marks = KmlUtil.GetPlaceMarksFromKmlFile(file);
            // Placemarks one and two folders deep are both found, in document order.
            Assert.Equal(new[] { "a", "b" }, marks.ConvertAll(m => m.Name));
            // KML coordinates are lng,lat[,alt], so "1,2,30" becomes latitude 2, longitude 1, and
            // the altitude 30 is dropped.
            Assert.Equal(new PointLatLng(2, 1), marks[0].Geometry.ToPointLatLngs()[0]);
            List<List<PointLatLng>> polygons = KmlUtil.GetPolygonsFromKMLFile(file);
            // The point placemark still takes a slot in the polygon list, as an empty list, so
            // indices line up with the placemarks.
            Assert.Empty(polygons[0]);
            // The outer ring's four points are followed by the hole's four: 4 + 4 = 8. Index 4 is
            // therefore the hole's first point (1,1).
            Assert.Equal(8, polygons[1].Count);
            Assert.Equal(new PointLatLng(1, 1), polygons[1][4]);
        }
    }
}
