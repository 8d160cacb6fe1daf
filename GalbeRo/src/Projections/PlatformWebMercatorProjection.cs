namespace GalbeRo
{
    /// <summary>
    /// Web Mercator as the weather platform's (SolarGIS) tile server cuts it: the standard top-left
    /// grid of 2^zoom tiles of 256 pixels.
    /// </summary>
    public class PlatformWebMercatorProjection : Projections.MercatorProjection
    {
        public static readonly new PlatformWebMercatorProjection Instance = new PlatformWebMercatorProjection();

        private PlatformWebMercatorProjection()
        {
        }
    }
}
