/*
 * Holds a geographic rectangle as its top-left corner plus a longitude width and a latitude
 * height, and derives Right and Bottom from them, so the height is positive when the top lies
 * north of the bottom. FromLTRB, FromMapRoute and FromString build one from corners. The
 * constructor sets a notEmpty flag, so a constructed rectangle whose values are all zero still
 * differs from Empty, and equality compares that flag too.
 */
using System;
using System.Globalization;

namespace GalbeRo
{
    /// <summary>
    /// A geographic rectangle: its top-left corner in degrees, its width in longitude and its
    /// height in latitude.
    /// </summary>
    [Serializable]
    public partial struct RectLatLng
    {
        /// <summary>
        /// The default value has its flag false, so IsEmpty is true and it equals no constructed
        /// rectangle.
        /// </summary>
        public static readonly RectLatLng Empty = new RectLatLng();

        private double lat;
        private double lng;
        private double widthLng;
        private double heightLat;
        private bool notEmpty;

        public RectLatLng(double lat, double lng, double widthLng, double heightLat)
        {
            this.lat = lat;
            this.lng = lng;
            this.widthLng = widthLng;
            this.heightLat = heightLat;
            notEmpty = true;
        }

        public static RectLatLng FromLTRB(double leftLng, double topLat, double rightLng, double bottomLat)
        {
            // Width and height are differences of the corners: left 73.5, top 53.6, right 135.1
            // and bottom 18.1 give a width of 61.6 and a height of 35.5 (up to rounding), and
            // Right and Bottom give those corners back.
            return new RectLatLng(topLat, leftLng, rightLng - leftLng, topLat - bottomLat);
        }

        /// <summary>
        /// The rectangle around a route's points (empty for a route with no points).
        /// </summary>
        public static RectLatLng FromMapRoute(MapRoute route)
        {
            if (route == null || route.Points.Count == 0)
            {
                return Empty;
            }
            // Starting each edge at the opposite extreme lets the first point set all four edges;
            // a single point gives zero width and height but still a non-empty rectangle.
            double left = double.MaxValue, top = double.MinValue, right = double.MinValue, bottom = double.MaxValue;
            foreach (PointLatLng p in route.Points)
            {
                left = Math.Min(left, p.Lng);
                right = Math.Max(right, p.Lng);
                top = Math.Max(top, p.Lat);
                bottom = Math.Min(bottom, p.Lat);
            }
            return FromLTRB(left, top, right, bottom);
        }

        public PointLatLng LocationTopLeft
        {
            get { return new PointLatLng(lat, lng); }
        }

        public PointLatLng LocationRightBottom
        {
            get { return new PointLatLng(Bottom, Right); }
        }

        public PointLatLng LocationMiddle
        {
            // The centre lies half the height south of the top and half the width east of the left
            // edge; for the rectangle above that is about 35.85, 104.3.
            get { return new PointLatLng(lat - heightLat / 2, lng + widthLng / 2); }
        }

        public double Lat
        {
            get { return lat; }
        }

        public double Lng
        {
            get { return lng; }
        }

        public double WidthLng
        {
            get { return widthLng; }
        }

        public double HeightLat
        {
            get { return heightLat; }
        }

        public double Left
        {
            get { return lng; }
        }

        public double Top
        {
            get { return lat; }
        }

        public double Right
        {
            get { return lng + widthLng; }
        }

        public double Bottom
        {
            get { return lat - heightLat; }
        }

        public bool IsEmpty
        {
            get { return !notEmpty; }
        }

        /// <summary>
        /// True once the rectangle has been given its corners.
        /// </summary>
        public bool IsReady
        {
            get { return notEmpty; }
        }

        public bool Contains(PointLatLng point)
        {
            // Left and top edges count as inside and right and bottom edges don't, so a point
            // exactly on Right or Bottom is outside.
            return Left <= point.Lng && point.Lng < Right && Bottom < point.Lat && point.Lat <= Top;
        }

        public static bool operator ==(RectLatLng left, RectLatLng right)
        {
            // Doubles are compared exactly, so corners reached by different arithmetic can differ
            // in the last bit and compare unequal.
            return left.lat == right.lat && left.lng == right.lng && left.widthLng == right.widthLng
               && left.heightLat == right.heightLat && left.notEmpty == right.notEmpty;
        }

        public static bool operator !=(RectLatLng left, RectLatLng right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is RectLatLng && this == (RectLatLng)obj;
        }

        public override int GetHashCode()
        {
            // The flag is left out, but rectangles equal under == share all four values and so
            // still share a hash.
            return lat.GetHashCode() ^ lng.GetHashCode() ^ widthLng.GetHashCode() ^ heightLat.GetHashCode();
        }

        public override string ToString()
        {
            // Writes the stored fields in the current culture, not the left,top,right,bottom text
            // that FromString reads.
            return string.Format(CultureInfo.CurrentCulture, "{{Lat={0},Lng={1},WidthLng={2},HeightLat={3}}}", lat, lng, widthLng, heightLat);
        }
    }
}
