namespace GalbeRo.Projections
{
    /// <summary>
    /// The grid of the Yahoo layers: Web Mercator, 256-pixel tiles, 2^zoom each way from the
    /// top-left, the x, y and zoom the Yahoo servers are sent.
    /// </summary>
    public class MercatorProjectionYahoo : MercatorProjection
    {
        public static readonly new MercatorProjectionYahoo Instance = new MercatorProjectionYahoo();

        private MercatorProjectionYahoo()
        {
        }
    }
}
