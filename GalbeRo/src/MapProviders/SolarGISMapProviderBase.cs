
/*
 * Shared base for providers that use the platform Web Mercator projection with GCJ02 offsets. Its
 * static constructor fixes a server count of three. It also sets two URL templates before any
 * subclass uses them: one for tiles and one for annotations.
 */
namespace GalbeRo.MapProviders
{
    public abstract class SolarGISMapProviderBase : GalbeRoProvider
    {
        public static readonly int maxServer;
        public static string UrlFormat;
        public static string AnnoUrlFormat;
        GalbeRoProvider[] overlays;

        public SolarGISMapProviderBase()
            : base()
        {
        }

        public override PureProjection Projection
        {
            get { return PlatformWebMercatorProjection.Instance; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return overlays; }
        }

        public override GalbeRo.Util.OffsetType OffsetType
        {
            get { return GalbeRo.Util.OffsetType.GCJ02; }
        }

        #region Static

        static SolarGISMapProviderBase()
        {
            // maxServer is readonly and fixed here, while both templates stay public and writable
            // afterwards.
            maxServer = 3;
            // UrlFormat takes the tile's x, y and zoom ({0}, {1}, {2}); AnnoUrlFormat has fixed ones.
            UrlFormat = @"http://geoserv.weather.com.cn/appdev/proxy/image.jsp?x={0}&y={1}&z={2}&rt=0&fd=img_jpg_scmap_1km_surface_temc_greenblue_used";
            AnnoUrlFormat = @"http://geoserv.weather.com.cn/appdev/proxy/image.jsp?x=356&y=203&z=3&rt=0&fd=wp_mc_anno";
        }
        #endregion
    }

}
