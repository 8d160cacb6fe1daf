using System;
using GalbeRo.Projections;

namespace GalbeRo.Business.Export
{
    /// <summary>
    /// Tile numbers of the Web Mercator grid (EPSG:3857) the export pages a task's tiles by, and
    /// the georeferencing of its pixels.
    /// </summary>
    internal static class TileUtil
    {
        /// <summary>
        /// Half the side of the Web Mercator square, in metres: x runs from -this to this.
        /// </summary>
        public const double MercatorHalfSide = 20037508.342789244;

        /// <summary>
        /// The side of a tile in pixels.
        /// </summary>
        public const int TileSize = 256;

        /// <summary>
        /// The tile holding a point at level z.
        /// </summary>
        public static GPoint FromLatLngToTileXY(PointLatLng point, int z)
        {
            return MercatorProjection.Instance.FromLatLngToTileXY(point, z);
        }

        /// <summary>
        /// The pixel of level z holding a point, counted from the top-left of the world.
        /// </summary>
        public static GPoint FromLatLngToPixel(PointLatLng point, int z)
        {
            return MercatorProjection.Instance.FromLatLngToPixel(point.Lat, point.Lng, z);
        }

        /// <summary>
        /// The latitude and longitude of the top-left corner of pixel (x, y) of level z.
        /// </summary>
        public static PointLatLng FromPixelToLatLng(long x, long y, int z)
        {
            return MercatorProjection.Instance.FromPixelToLatLng(x, y, z);
        }

        /// <summary>
        /// The size of a pixel of level z in Web Mercator metres.
        /// </summary>
        public static double GetResolution(int z)
        {
            return 2 * MercatorHalfSide / ((double)TileSize * (1L << z));
        }

        /// <summary>
        /// The GDAL geotransform (EPSG:3857) of an image of level z whose top-left pixel is pixel
        /// (x0, y0) of the level: x origin, pixel width, 0, y origin, 0, -pixel height.
        /// </summary>
        public static double[] GetGeoTransform(long x0, long y0, int z)
        {
            double resolution = GetResolution(z);
            return new[] { -MercatorHalfSide + x0 * resolution, resolution, 0, MercatorHalfSide - y0 * resolution, 0, -resolution };
        }

        /// <summary>
        /// The extension (with its dot) of the image format of tile bytes: .png, .jpg, .gif, .bmp
        /// or .webp, read from their first bytes; .png when none matches.
        /// </summary>
        public static string GetImageExtension(byte[] data)
        {
            if (data.Length >= 4 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                return ".png";
            }
            if (data.Length >= 2 && data[0] == 0xFF && data[1] == 0xD8)
            {
                return ".jpg";
            }
            if (data.Length >= 3 && data[0] == 'G' && data[1] == 'I' && data[2] == 'F')
            {
                return ".gif";
            }
            if (data.Length >= 2 && data[0] == 'B' && data[1] == 'M')
            {
                return ".bmp";
            }
            if (data.Length >= 12 && data[0] == 'R' && data[1] == 'I' && data[2] == 'F' && data[3] == 'F'
                && data[8] == 'W' && data[9] == 'E' && data[10] == 'B' && data[11] == 'P')
            {
                return ".webp";
            }
            return ".png";
        }
    }
}
