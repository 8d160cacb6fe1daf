using System.Collections.Generic;

namespace GalbeRo.Util
{
    /// <summary>
    /// Helpers on lists of points.
    /// </summary>
    public static class PointLatLngUtil
    {
        /// <summary>
        /// The centre of the points' bounding box; PointLatLng.Empty for no points.
        /// </summary>
        public static PointLatLng GetCenter(List<PointLatLng> points)
        {
            if (points.Count == 0)
            {
                return PointLatLng.Empty;
            }
            double minLat = points[0].Lat, maxLat = minLat, minLng = points[0].Lng, maxLng = minLng;
            foreach (PointLatLng point in points)
            {
                if (point.Lat < minLat) minLat = point.Lat;
                if (point.Lat > maxLat) maxLat = point.Lat;
                if (point.Lng < minLng) minLng = point.Lng;
                if (point.Lng > maxLng) maxLng = point.Lng;
            }
            return new PointLatLng((minLat + maxLat) / 2, (minLng + maxLng) / 2);
        }
    }
}
