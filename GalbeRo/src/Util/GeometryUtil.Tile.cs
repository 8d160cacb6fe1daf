using System.Collections.Generic;
using System.Drawing;
using Geometry = OSGeo.OGR.Geometry;

namespace GalbeRo.Util
{
    /// <summary>
    /// Tile outlines for the tile and polygon tests of GeometryUtil. Tiles are 256 pixels square,
    /// as in TileIntersect.
    /// </summary>
    public partial class GeometryUtil
    {
        /// <summary>
        /// The geographic position of a pixel at a zoom level.
        /// </summary>
        private static PointLatLng ToPointLatLngFromPixelXY(PureProjection projection, GPoint pixel, int zoom)
        {
            return projection.FromPixelToLatLng(pixel, zoom);
        }

        /// <summary>
        /// The four corners of a tile, clockwise from its top-left pixel.
        /// </summary>
        public static PointLatLng[] ToPolygonFromGeoPolygon(PureProjection projection, long tileX, long tileY, int tileZ)
        {
            long left = tileX * 256, top = tileY * 256, right = left + 256, bottom = top + 256;
            return new PointLatLng[]
            {
                ToPointLatLngFromPixelXY(projection, new GPoint(left, top), tileZ),
                ToPointLatLngFromPixelXY(projection, new GPoint(right, top), tileZ),
                ToPointLatLngFromPixelXY(projection, new GPoint(right, bottom), tileZ),
                ToPointLatLngFromPixelXY(projection, new GPoint(left, bottom), tileZ)
            };
        }

        /// <summary>
        /// The outline of a tile as a polygon, closed on its first corner.
        /// </summary>
        public static Geometry ToGeoPolygonFromPixel(PureProjection projection, long tileX, long tileY, int tileZ)
        {
            List<PointLatLng> corners = new List<PointLatLng>(ToPolygonFromGeoPolygon(projection, tileX, tileY, tileZ));
            corners.Add(corners[0]);
            return ToGeoPolygon(corners);
        }

        /// <summary>
        /// The exact test of a tile (polygon1, its outline) against a boundary (polygon2). When
        /// they intersect, paths holds the rings of the common part in the tile's own pixels
        /// (0..256 from its top-left corner).
        /// </summary>
        public static bool TileIntersect2(long tileX, long tileY, int tileZ, PureProjection projection, Geometry polygon1, Geometry polygon2, out Point[][] paths)
        {
            paths = null;
            PointLatLng[][] rings = GeoIntersection(polygon1, polygon2);
            if (rings == null)
                return false;
            paths = new Point[rings.Length][];
            for (int i = 0; i < rings.Length; i++)
            {
                paths[i] = new Point[rings[i].Length];
                for (int j = 0; j < rings[i].Length; j++)
                {
                    GPoint pixel = projection.FromLatLngToPixel(rings[i][j], tileZ);
                    paths[i][j] = new Point((int)(pixel.X - tileX * 256), (int)(pixel.Y - tileY * 256));
                }
            }
            return true;
        }
    }
}
