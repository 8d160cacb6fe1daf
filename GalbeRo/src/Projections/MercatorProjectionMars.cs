namespace GalbeRo
{
    /// <summary>
    /// Web Mercator over GCJ-02 ("Mars") coordinates: the same top-left grid of 2^zoom tiles,
    /// the providers' OffsetType (Mars) moving WGS84 points into the offset datum first.
    /// </summary>
    public class MercatorProjectionMars : Projections.MercatorProjection
    {
        public static readonly new MercatorProjectionMars Instance = new MercatorProjectionMars();

        private MercatorProjectionMars()
        {
        }
    }
}
