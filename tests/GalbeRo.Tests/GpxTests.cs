/*
 * Checks that AZMaps.DeserializeGPX turns a GPX document into a gpxType with its tracks, their
 * segments and points, and its routes. It reads the same content under both the GPX 1.1 and 1.0
 * namespaces, and gives null for a KML document.
 */
using Xunit;

namespace GalbeRo.Tests
{
    public class GpxTests
    {
        [Fact]
        public void TracksAndRoutesOfGpx11And10AreRead()
        {
            AZMaps manager = Singleton<AZMaps>.Instance;
            const string gpx11 = "<?xml version=\"1.0\"?><gpx version=\"1.1\" creator=\"t\" xmlns=\"http://www.topografix.com/GPX/1/1\">"
                + "<trk><name>walk</name><trkseg><trkpt lat=\"39.9\" lon=\"116.4\"><ele>50</ele></trkpt><trkpt lat=\"39.91\" lon=\"116.41\"/></trkseg>"
                + "<trkseg><trkpt lat=\"39.92\" lon=\"116.42\"/></trkseg></trk>"
                + "<rte><name>way</name><rtept lat=\"30.5\" lon=\"114.3\"/><rtept lat=\"30.6\" lon=\"114.4\"/></rte></gpx>";

            gpxType read = manager.DeserializeGPX(gpx11);

            Assert.Single(read.trk);
            Assert.Equal("walk", read.trk[0].name);
            Assert.Equal(2, read.trk[0].trkseg.Length);
            // lat and lon compare equal to decimal literals, so the deserializer holds them as
            // decimal; trkpt[1] of trkseg[0] is the second point of the first segment.
            Assert.Equal(39.91m, read.trk[0].trkseg[0].trkpt[1].lat);
            Assert.Equal(116.42m, read.trk[0].trkseg[1].trkpt[0].lon);
            Assert.Equal("way", read.rte[0].name);
            Assert.Equal(2, read.rte[0].rtept.Length);

            // Only the namespace URI changes, so the 1.0 reading is checked on otherwise identical
            // content.
            gpxType read10 = manager.DeserializeGPX(gpx11.Replace("GPX/1/1", "GPX/1/0"));
            Assert.Equal(30.6m, read10.rte[0].rtept[1].lat);

            // A document whose root is not gpx yields null, not an exception.
            Assert.Null(manager.DeserializeGPX("<kml xmlns=\"http://www.opengis.net/kml/2.2\"/>"));
        }
    }
}
