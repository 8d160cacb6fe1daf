namespace GalbeRo
{
    /// <summary>
    /// The Web Mercator grid of the Google China "big map" layers (谷歌中国大图), shared by the three
    /// of them so their tiles line up: 2^zoom tiles each way from the top-left, the x, y and z that
    /// mt*.google.cn is sent as they are.
    /// </summary>
    public class MercatorProjectionBaiDu : Projections.MercatorProjection
    {
        public static readonly new MercatorProjectionBaiDu Instance = new MercatorProjectionBaiDu();

        private MercatorProjectionBaiDu()
        {
        }
    }
}
