using System;
using GalbeRo.CommonTypes.AGS;

namespace GalbeRo
{
    /// <summary>
    /// Web Mercator as an ArcGIS tile package (TPK) cuts it: the tiling scheme gives the tile
    /// origin in metres, the tile size and each level's metres per pixel; rows grow south from the
    /// origin. Its tile matrix is Web Mercator's: 2^level tiles each way from the world's corner.
    /// </summary>
    public class ArcGISGlobalMercator : Projections.MercatorProjection
    {
        /// <summary>
        /// Must be set before any other member is used.
        /// </summary>
        public ArcGISTilingSchema ArcGISTilingSchema { get; set; }

        public override GSize TileSize
        {
            get { return new GSize(ArcGISTilingSchema.TileCols, ArcGISTilingSchema.TileRows); }
        }

        public override double GetLevelResolution(int zoom)
        {
            return ArcGISTilingSchema.GetLevelResolution(zoom);
        }

        public override double GetGroundResolution(int zoom, double latitude)
        {
            return GetLevelResolution(zoom) * Math.Cos(latitude * Math.PI / 180.0);
        }

        /// <summary>
        /// Projects to metres (x = R * lng, y = R * ln(tan(45° + lat / 2))) and counts pixels from
        /// the scheme's origin.
        /// </summary>
        public override GPoint FromLatLngToPixel(double lat, double lng, int zoom)
        {
            double phi = Clip(lat, MinLatitude, MaxLatitude) * Math.PI / 180.0;
            double mx = Axis * lng * Math.PI / 180.0;
            double my = Axis * Math.Log(Math.Tan(Math.PI / 4.0 + phi / 2.0));
            double resolution = GetLevelResolution(zoom);
            return new GPoint((long)Math.Floor((mx - ArcGISTilingSchema.TileOrigin.X) / resolution),
                (long)Math.Floor((ArcGISTilingSchema.TileOrigin.Y - my) / resolution));
        }

        public override PointLatLng FromPixelToLatLng(long x, long y, int zoom)
        {
            double resolution = GetLevelResolution(zoom);
            double mx = ArcGISTilingSchema.TileOrigin.X + x * resolution;
            double my = ArcGISTilingSchema.TileOrigin.Y - y * resolution;
            double lat = (2.0 * Math.Atan(Math.Exp(my / Axis)) - Math.PI / 2.0) * 180.0 / Math.PI;
            return new PointLatLng(lat, mx / Axis * 180.0 / Math.PI);
        }
    }
}
