/*
 * Shared base for the AIS sea providers: it fixes their projection and builds, on first use, an
 * overlay list holding the AISSeniorSeaMapProvider singleton.
 */
namespace GalbeRo.MapProviders
{
    public abstract class AISSeaMapProviderBase : GalbeRoProvider
    {
        public static string UrlFormat = Com.Upon83.Mo43qG950RGV(@"MTMsMIODLNDhB78mkA==");

        public override PureProjection Projection
        {
            get
            {
                return MercatorVariantProjection.Instance;
            }
        }

        private GalbeRoProvider[] _overlays;

        public override GalbeRoProvider[] Overlays
        {
            get
            {

                // Built on the first read and then cached per instance.
                return _overlays ?? (_overlays = new GalbeRoProvider[] { AISSeniorSeaMapProvider.Instance });
            }
        }
    }
}
