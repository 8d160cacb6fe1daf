using System;
using System.Globalization;

namespace GalbeRo
{
    /// <summary>
    /// A geographic point in degrees.
    /// </summary>
    [Serializable]
    public struct PointLatLng
    {
        public static readonly PointLatLng Empty = new PointLatLng();

        private double lat;
        private double lng;
        private bool notEmpty;

        public PointLatLng(double lat, double lng)
        {
            this.lat = lat;
            this.lng = lng;
            notEmpty = true;
        }

        /// <summary>
        /// True until a coordinate is given.
        /// </summary>
        public bool IsEmpty
        {
            get { return !notEmpty; }
        }

        public double Lat
        {
            get { return lat; }
            set { lat = value; notEmpty = true; }
        }

        public double Lng
        {
            get { return lng; }
            set { lng = value; notEmpty = true; }
        }

        /// <summary>
        /// The longitude, as x in the GIS order (x = longitude, y = latitude).
        /// </summary>
        public double X
        {
            get { return Lng; }
            set { Lng = value; }
        }

        /// <summary>
        /// The latitude, as y in the GIS order.
        /// </summary>
        public double Y
        {
            get { return Lat; }
            set { Lat = value; }
        }

        /// <summary>
        /// Orders points by latitude, then by longitude: -1, 0 or 1.
        /// </summary>
        public int CompareTo(PointLatLng other)
        {
            int byLat = lat.CompareTo(other.lat);
            return byLat != 0 ? byLat : lng.CompareTo(other.lng);
        }

        public static bool operator ==(PointLatLng left, PointLatLng right)
        {
            return left.lat == right.lat && left.lng == right.lng && left.notEmpty == right.notEmpty;
        }

        public static bool operator !=(PointLatLng left, PointLatLng right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is PointLatLng && this == (PointLatLng)obj;
        }

        public override int GetHashCode()
        {
            return lat.GetHashCode() ^ lng.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{{Lat={0}, Lng={1}}}", lat, lng);
        }
    }
}
