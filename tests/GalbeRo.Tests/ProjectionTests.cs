using GalbeRo.Projections;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// Lat/lng -> pixel -> tile -> lat/lng of the tile's top-left corner, with values worked out by
    /// hand for each scheme.
    /// </summary>
    public class ProjectionTests
    {
        private static void AssertRoundTrip(PureProjection projection, double lat, double lng, int zoom,
            long pixelX, long pixelY, long tileX, long tileY, double cornerLat, double cornerLng)
        {
            GPoint pixel = projection.FromLatLngToPixel(lat, lng, zoom);
            Assert.Equal(new GPoint(pixelX, pixelY), pixel);

            GPoint tile = projection.FromPixelToTileXY(pixel);
            Assert.Equal(new GPoint(tileX, tileY), tile);
            Assert.Equal(tile, projection.FromLatLngToTileXY(lat, lng, zoom));

            PointLatLng corner = projection.FromTileXYToPointLatLng(tile, zoom);
            Assert.Equal(cornerLat, corner.Lat, 6);
            Assert.Equal(cornerLng, corner.Lng, 6);
        }

        /// <summary>
        /// Web Mercator: 256 * 2^zoom pixels each way from (85.05112878, -180). Lat 0, lng 0 is the
        /// centre; lng 90 is three quarters across; the row-1 edge at zoom 2 lies where the
        /// Mercator y is pi/2, lat = atan(sinh(pi/2)) = 66.51326044°.
        /// </summary>
        [Fact]
        public void MercatorRoundTrip()
        {
            MercatorProjection mercator = MercatorProjection.Instance;
            AssertRoundTrip(mercator, 0, 0, 1, 256, 256, 1, 1, 0, 0);
            AssertRoundTrip(mercator, 0, 90, 2, 768, 512, 3, 2, 0, 90);
            AssertRoundTrip(mercator, 70, -100, 2, 227, 229, 0, 0, 85.0511287798, -180);
            Assert.Equal(66.51326044311186, mercator.FromTileXYToPointLatLng(new GPoint(1, 1), 2).Lat, 9);
            Assert.Equal(new GSize(3, 3), mercator.GetTileMatrixMaxXY(2));
            Assert.Same(mercator, PureProjection.FromEPSG(3857));
        }

        /// <summary>
        /// Baidu: 2^(18 - zoom) metres a pixel from a grid centred on lat 0, lng 0. At zoom 3 (32768
        /// m a pixel, centre pixel 1024) lng 90 is R * pi / 2 = 10018754.17 m east, pixel 1329;
        /// tile 5 starts 256 pixels east of the centre, 8388608 m, lng 75.35614779°. At zoom 18 lat
        /// 45 lies 5591295.92 m north on the ellipsoid, pixel 2^25 - 5591295.92.
        /// </summary>
        [Fact]
        public void BaiduRoundTrip()
        {
            MercatorProjectionBD baidu = MercatorProjectionBD.Instance;
            AssertRoundTrip(baidu, 0, 0, 1, 256, 256, 1, 1, 0, 0);
            AssertRoundTrip(baidu, 0, 90, 3, 1329, 1024, 5, 4, 0, 75.3561477889);
            Assert.Equal(new GPoint(33554432, 27963136), baidu.FromLatLngToPixel(45, 0, 18));
            Assert.Equal(45, baidu.FromPixelToLatLng(0, 27963136, 18).Lat, 5);
            Assert.Equal(new GSize(134217728, 134217728), baidu.MaxPxSize);
        }

        /// <summary>
        /// WGS84 (Tianditu "c"): 360 / (256 * 2^zoom) degrees a pixel from (90, -180). Zoom 1 is two
        /// tiles side by side at 0.703125; at zoom 3 (0.17578125) lat 30, lng 120 is pixel
        /// (300 / 0.17578125, 60 / 0.17578125) = (1706, 341) in tile (6, 1), which starts at
        /// lng -180 + 6 * 45 = 90, lat 90 - 45 = 45.
        /// </summary>
        [Fact]
        public void Wgs84RoundTrip()
        {
            WGS84Projection wgs84 = WGS84Projection.Instance;
            AssertRoundTrip(wgs84, 0, 0, 1, 256, 128, 1, 0, 90, 0);
            AssertRoundTrip(wgs84, 30, 120, 3, 1706, 341, 6, 1, 45, 90);
            AssertRoundTrip(wgs84, -90, 180, 1, 511, 255, 1, 0, 90, 0);
            Assert.Equal(new GSize(1, 0), wgs84.GetTileMatrixMaxXY(1));
            Assert.Equal(0.703125, wgs84.GetLevelResolution(1));
            Assert.Same(wgs84, PureProjection.FromEPSG(4326));
        }
    }
}
