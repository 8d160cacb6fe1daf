using System;

namespace GalbeRo.WindowsForms
{
    /// <summary>
    /// A polygon that is a latitude/longitude rectangle. Its four points always run top-left,
    /// top-right, bottom-right, bottom-left, so points 0 and 2, and 1 and 3, are opposite corners
    /// whichever two corners it was made from.
    /// </summary>
    public class GalbeRoRectangle : GalbeRoPolygon
    {
        /// <summary>
        /// The rectangle with p1 and p2 as opposite corners.
        /// </summary>
        public GalbeRoRectangle(PointLatLng p1, PointLatLng p2)
            : base(Corners(p1, p2), null)
        {
        }

        private static PointLatLng[] Corners(PointLatLng p1, PointLatLng p2)
        {
            double top = Math.Max(p1.Lat, p2.Lat);
            double bottom = Math.Min(p1.Lat, p2.Lat);
            double left = Math.Min(p1.Lng, p2.Lng);
            double right = Math.Max(p1.Lng, p2.Lng);
            return new[]
            {
                new PointLatLng(top, left),
                new PointLatLng(top, right),
                new PointLatLng(bottom, right),
                new PointLatLng(bottom, left),
            };
        }
    }
}
