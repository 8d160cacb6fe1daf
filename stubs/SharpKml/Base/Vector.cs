// Stand-in for SharpKml.Base.Vector (SharpKml library): one KML coordinate, written from the
// calls the program makes.
namespace SharpKml.Base
{
    /// <summary>
    /// A geographic position in degrees. KML writes it longitude first ("lon,lat").
    /// </summary>
    public class Vector
    {
        /// <summary>
        /// Creates a position from latitude and longitude, in that order.
        /// </summary>
        public Vector(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        /// <summary>
        /// Latitude in degrees.
        /// </summary>
        public double Latitude { get; private set; }

        /// <summary>
        /// Longitude in degrees.
        /// </summary>
        public double Longitude { get; private set; }
    }
}
