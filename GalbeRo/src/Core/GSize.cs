/*
 * Stores a width and height as 64-bit integers, with equality by both values. PureProjection also
 * uses GSize for the first and last tile numbers of a tile matrix, and for matrix sizes in tiles
 * and in pixels.
 */
namespace GalbeRo
{
    /// <summary>
    /// A size in pixels or in tiles.
    /// </summary>
    public struct GSize
    {
        public static readonly GSize Empty = new GSize();

        private long width;
        private long height;

        public GSize(long width, long height)
        {
            this.width = width;
            this.height = height;
        }

        public long Width
        {
            get { return width; }
            set { width = value; }
        }

        public long Height
        {
            get { return height; }
            set { height = value; }
        }

        public bool IsEmpty
        {
            // A size with only one zero side, such as 0 by 5, is not empty.
            get { return width == 0 && height == 0; }
        }

        public static bool operator ==(GSize left, GSize right)
        {
            return left.width == right.width && left.height == right.height;
        }

        public static bool operator !=(GSize left, GSize right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is GSize && this == (GSize)obj;
        }

        public override int GetHashCode()
        {
            // The hash is built the same way as GPoint's, so (65536,0) and (0,1) get the same
            // hash.
            return (width ^ (height << 16)).GetHashCode();
        }

        public override string ToString()
        {
            return "{Width=" + width + ", Height=" + height + "}";
        }
    }
}
