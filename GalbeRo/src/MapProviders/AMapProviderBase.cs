/*
 * Base for the AMap providers. Its static constructor sets the shared URL template and server
 * count before any subclass reads them. It also gives defaults for projection, overlays and
 * coordinate offset.
 */
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
	/// <summary>
	/// AMap base provider
	/// </summary>
	public abstract class AMapProviderBase : GalbeRoProvider
	{
		public static  readonly int maxServer;
		public static string UrlFormat;
		GalbeRoProvider[] overlays;
        
        public AMapProviderBase()
        { 
        }

		static AMapProviderBase()
		{ 
			maxServer = 3;
			// For example, zoom 10, X 843, Y 388, style 8 and server 1 give host webrd01 and the
			// query x=843&y=388&z=10…&style=8.
			UrlFormat = "http://webrd0{4}.is.autonavi.com/appmaptile?x={1}&y={2}&z={0}&lang=zh_cn&size=1&scl=1&style={3}&ltype=0";
		}

		public override PureProjection Projection
		{
			get
			{
				return GalbeRoProviders.EmptyProvider.Projection;
			}
		}

		/// <summary>
		/// Null means no overlay layers; the hybrid provider overrides this to stack layers.
		/// </summary>
		public override GalbeRoProvider[] Overlays
		{
			get
			{
					return null;
			}
		}

        /// <summary>
        /// Marks the tiles as drawn in GCJ-02 offset coordinates rather than plain WGS84.
        /// </summary>
        public override GalbeRo.Util.OffsetType OffsetType
        {
            get
            {
                return GalbeRo.Util.OffsetType.GCJ02;
            }
        }
 
	}
}
