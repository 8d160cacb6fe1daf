/*
 * Stores a pixel or tile position as two 64-bit integers, and compares two positions by both
 * coordinates. Empty, a default GPoint and the point (0,0) are the same value, so IsEmpty cannot
 * tell an unset point from the origin pixel or tile.
 */
using System.Globalization;

namespace GalbeRo
{
    /// <summary>
    /// A point in pixels or in tiles.
    /// </summary>
    public struct GPoint
    {
        public static readonly GPoint Empty = new GPoint();

        public long x;
        public long y;

        public GPoint(long x, long y)
        {
            this.x = x;
            this.y = y;
        }

        public bool IsEmpty
        {
            // This is also true for tile 0,0 and pixel 0,0.
            get { return x == 0 && y == 0; }
        }

        public long X
        {
            get { return x; }
            set { x = value; }
        }

        public long Y
        {
            get { return y; }
            set { y = value; }
        }

        public static bool operator ==(GPoint left, GPoint right)
        {
            return left.x == right.x && left.y == right.y;
        }

        public static bool operator !=(GPoint left, GPoint right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is GPoint && this == (GPoint)obj;
        }

        public override int GetHashCode()
        {
            // The hash is built from x XOR (y shifted 16 bits). For example, (1,1) gives 65537,
            // and (65536,0) and (0,1) get the same hash, so Equals makes the final decision.
            return (x ^ (y << 16)).GetHashCode();
        }

        public override string ToString()
        {
            return "{X=" + x.ToString(CultureInfo.CurrentCulture) + ",Y=" + y.ToString(CultureInfo.CurrentCulture) + "}";
        }
    }
}
