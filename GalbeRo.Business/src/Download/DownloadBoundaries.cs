using System.Collections.Generic;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// The boundary of a task's area: its rings (a region may have several, e.g. islands), each a
    /// closed list of points in degrees. A single ring (the drawn polygon, a KML polygon) converts
    /// to a boundary of that ring.
    /// </summary>
    public class DownloadBoundaries : List<List<PointLatLng>>
    {
        public DownloadBoundaries()
        {
        }

        public DownloadBoundaries(IEnumerable<List<PointLatLng>> rings)
            : base(rings)
        {
        }

        /// <summary>
        /// A boundary of one ring; null stays null (a rectangle has no boundary).
        /// </summary>
        public static implicit operator DownloadBoundaries(List<PointLatLng> ring)
        {
            if (ring == null)
            {
                return null;
            }
            DownloadBoundaries boundaries = new DownloadBoundaries();
            boundaries.Add(ring);
            return boundaries;
        }
    }
}
