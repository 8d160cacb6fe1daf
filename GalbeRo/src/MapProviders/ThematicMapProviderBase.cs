/*
 * Abstract base for tile providers that use the shared spherical Mercator projection instance and
 * act as their own single overlay. Subclasses supply the identity and tile fetching. The base
 * fixes the projection and the overlay list, and holds static URL templates with three positional
 * placeholders.
 */
namespace GalbeRo.MapProviders
{
    #region 例子
    //v.ditu.arcgisonline.com  矢量地图
    //a.ditu.arcgisonline.com  影像地图
    //annh.ditu.arcgisonline.com  路网
    //png.ditu.arcgisonline.com  半透明路网
    //http://v.ditu.arcgisonline.com/v3/Road/16/54426/26354.png
    //http://a.ditu.arcgisonline.com/v3/Aerial/16/54427/26356.jpeg
    //http://annh.ditu.arcgisonline.com/v3/CtyAnno_ch/16/54427/26355.png
    #endregion
    /// <summary>
    /// 天地图专题图基类 球面墨卡托  arcgis.net  bing.net
    /// </summary>
    public abstract class ThematicMapProviderBase : GalbeRo.MapProviders.GalbeRoProvider
    {
        #region 地图UrlFormat
        public readonly static int maxServer = 3;//这个用的居多
        /// <summary>
        /// This field is static and not readonly, so replacing it changes the template for every
        /// subclass that reads it.
        /// </summary>
        public static string UrlFormat = "vec.ditu.arcgisonline.com/v3/Road/{0}/{1}/{2}.png";
        public static string AnnoUrlFormat = "annh.ditu.arcgisonline.com/v3/CtyAnno_ch/{0}/{1}/{2}.png";
        #endregion
        private GalbeRoProvider[] overlays = null;
        #region override
        public override PureProjection Projection
        {
            get { return GalbeRo.Projections.SphericalMercatorProjection.Instance; }
        }
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                // The array is created on first read and cached, so later reads return the same
                // one-element array.
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }
        #endregion
    }
}
