namespace GalbeRo
{
    /// <summary>
    /// Plain spherical Mercator (EPSG:3857) for the Sougou map: no ellipsoid correction, tiles
    /// 2^zoom each way from the top-left.
    /// </summary>
    public class PlainMercatorProjection : Projections.MercatorProjection
    {
        public static readonly new PlainMercatorProjection Instance = new PlainMercatorProjection();

        private PlainMercatorProjection()
        {
        }
    }
}
