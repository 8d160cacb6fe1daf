using System.Collections.Generic;
using GalbeRo.Util;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// Tiananmen, WGS84 (116.397128, 39.916527): the GCJ-02 and BD-09 values are worked out from
    /// the published formulas (Krasovsky ellipsoid offset; Baidu's angle and shift).
    /// </summary>
    public class RectifyToolTests
    {
        private const double Lng = 116.397128, Lat = 39.916527;

        [Fact]
        public void OnePointGoesWgs84ToGcj02ToBd09AndBack()
        {
            RectifyTool tool = RectifyTool.Instance;
            double x = 0, y = 0;

            tool.Rectify(Lng, Lat, ref x, ref y, OffsetType.Wgs84, OffsetType.GCJ02);
            Assert.Equal(116.403372494, x, 8);
            Assert.Equal(39.917930749, y, 8);

            double bx = 0, by = 0;
            tool.Rectify(x, y, ref bx, ref by, OffsetType.GCJ02, OffsetType.BD09);
            Assert.Equal(116.409739337, bx, 8);
            Assert.Equal(39.924269294, by, 8);

            double wx = 0, wy = 0;
            tool.Rectify(bx, by, ref wx, ref wy, OffsetType.BD09, OffsetType.Wgs84);
            Assert.Equal(Lng, wx, 6);
            Assert.Equal(Lat, wy, 6);
        }

        [Fact]
        public void ListsKeepTheirOrderAndTheFineShiftIsAdded()
        {
            RectifyTool tool = RectifyTool.Instance;
            var points = new List<PointLatLng> { new PointLatLng(39.917930749, 116.403372494), new PointLatLng(51.5, -0.12) };

            List<PointLatLng> wgs = tool.GCJ02ListToWGS84(points, 0.001, -0.002);

            Assert.Equal(2, wgs.Count);
            Assert.Equal(Lng + 0.001, wgs[0].Lng, 7);
            Assert.Equal(Lat - 0.002, wgs[0].Lat, 7);
            // Outside China there is no offset: only the shift moves the point.
            Assert.Equal(-0.119, wgs[1].Lng, 9);
            Assert.Equal(51.498, wgs[1].Lat, 9);
        }
    }
}
