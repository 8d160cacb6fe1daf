namespace GalbeRo
{
    /// <summary>
    /// The Yandex grid: World Mercator on the WGS84 ellipsoid (EPSG:3395), 2^zoom tiles of 256
    /// pixels each way from the top-left.
    /// </summary>
    public class MercatorProjectionYandex : MercatorVariantProjection
    {
        public static readonly new MercatorProjectionYandex Instance = new MercatorProjectionYandex();

        private MercatorProjectionYandex()
        {
        }
    }
}
