/*
 * Keeps an ordered list of coordinates and computes their bounding rectangle. The list comes from
 * a caller, from Push, or from the outer ring of a Google Earth plugin polygon. Bounds scans every
 * point for the extremes of longitude and latitude and builds a RectLatLng from them.
 */
namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    using GEPlugin;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class AMKmlCoordArray
    {
        private List<AMKmlCoord> coords;

        /// <summary>
        /// An empty array, filled with Push.
        /// </summary>
        public AMKmlCoordArray() : this(new List<AMKmlCoord>())
        {
        }

        /// <summary>
        /// Keeps the caller's list by reference, not a copy, so later Push calls also add to that
        /// list and outside changes show up here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AMKmlCoordArray(List<AMKmlCoord> coords)
        {
            this.coords = new List<AMKmlCoord>();
            this.coords = coords;
        }

        /// <summary>
        /// An index outside 0 to GetLength() - 1 makes the list throw ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AMKmlCoord Get(int i)
        {
            return this.coords[i];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AMKmlCoord FromIKmlPoint(IKmlPoint point)
        {
            AMKmlCoord coord = new AMKmlCoord();
            coord.Longtitude = point.getLongitude();
            coord.Latitude = point.getLatitude();
            coord.Altitude = point.getAltitude();
            return coord;
        }

        /// <summary>
        /// Reads only the outer boundary, so any inner rings are not included. Each plugin
        /// coordinate is cast to IKmlCoord and copied field by field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AMKmlCoordArray FromIKmlPolygon(IKmlPolygon polygon)
        {
            List<AMKmlCoord> list = new List<AMKmlCoord>();
            IKmlCoordArray coordinates = polygon.getOuterBoundary().getCoordinates();
            int index = 0;
            while (index < coordinates.getLength())
            {
                AMKmlCoord item = new AMKmlCoord {
                    Longtitude = ((IKmlCoord) coordinates.get(index)).getLongitude(),
                    Latitude = ((IKmlCoord) coordinates.get(index)).getLatitude(),
                    Altitude = ((IKmlCoord) coordinates.get(index)).getAltitude()
                };
                list.Add(item);
                index++;
            }
            return new AMKmlCoordArray(list);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Push(AMKmlCoord coord)
        {
            this.coords.Add(coord);
        }

        /// <summary>
        /// Left and right are the smallest and largest longitude, top and bottom the largest and
        /// smallest latitude, and altitude is ignored. For example, points (10, 50) and (12, 48)
        /// give left 10, top 50, right 12, bottom 48. With no points, the starting extremes pass to
        /// FromLTRB unchanged.
        /// </summary>
        public RectLatLng Bounds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                double left = double.MaxValue;
                double top = double.MinValue;
                double right = double.MinValue;
                double bottom = double.MaxValue;
                for (int index = 0; index < this.coords.Count; index++)
                {
                    double longtitude = this.coords[index].Longtitude;
                    double latitude = this.coords[index].Latitude;
                    if (longtitude < left)
                    {
                        left = longtitude;
                    }
                    if (latitude > top)
                    {
                        top = latitude;
                    }
                    if (longtitude > right)
                    {
                        right = longtitude;
                    }
                    if (latitude < bottom)
                    {
                        bottom = latitude;
                    }
                }
                return RectLatLng.FromLTRB(left, top, right, bottom);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetLength()
        {
            return this.coords.Count;
        }
    }
}
