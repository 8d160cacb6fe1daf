namespace GalbeRo
{
    /// <summary>
    /// Web Mercator over GCJ-02 ("Mars") coordinates, the grid of Google China and of the Sougou
    /// layers drawn over it: tiles line up with Google China's, the datum offset is the
    /// provider's OffsetType, applied before points reach the projection.
    /// </summary>
    public class MercatorProjectionGoogleChina : Projections.MercatorProjection
    {
        public static readonly new MercatorProjectionGoogleChina Instance = new MercatorProjectionGoogleChina();

        private MercatorProjectionGoogleChina()
        {
        }
    }
}
