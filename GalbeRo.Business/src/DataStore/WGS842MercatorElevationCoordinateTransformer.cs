/*
 * Converts an elevation point's WGS84 coordinates to Web Mercator with GeoTransformHelper; it
 * holds no state, so Dispose is empty.
 */
namespace GalbeRo.Business.DataStore
{
    public class WGS842MercatorElevationCoordinateTransformer : IElevationCoordinateTransformer
    {

        public ElevationItem Tranform(ElevationItem elevation)
        {
            if (elevation == null)
                return null;

            double d_x, d_y;

            GeoTransformHelper.Wgs84ToMercator(elevation.Lon, elevation.Lat, out d_x, out d_y);
            // Projected x and y are stored in Lon and Lat; elevation and precision pass through
            // unchanged.
            return new ElevationItem()
            {
                Lon = d_x,
                Lat = d_y,
                Elevation = elevation.Elevation,
                Precision = elevation.Precision
            };
        }

        public void Dispose()
        { }
    }
}
