/*
 * Fetches Hubei map tiles from an ArcGIS REST tile service in the China 2000 projection. Through
 * Overlays it lists the Hubei no-annotation provider together with itself. The shared Instance is
 * created by the static constructor, and the overlay array is built lazily on first read.
 * GetTileImage formats a tile/zoom/row/column URL from one of two templates, choosing by zoom, and
 * downloads it over HTTP.
 */
using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// The Tianditu provider, http://www.esrichina-bj.cn
    /// </summary>
    public class TiandituHuBeiMapProvider : GalbeRoProvider
    {
        public static readonly TiandituHuBeiMapProvider Instance;

        /// <summary>
        /// {0} is zoom, {2} is pos.Y as the row and {1} is pos.X as the column. For example, zoom
        /// 12 with X 40 and Y 70 gives .../tile/12/70/40.
        /// </summary>
        public static string UrlFormat = "http://www.esrichina-bj.cn/tigerweb_hb/rest/services/goneimap52000/MapServer/tile/{0}/{2}/{1}";
        public static string SecureUrlFormat1 = "http://www.esrichina-bj.cn/tigerweb_hb/rest/services/goneimap52000/MapServer/tile/{0}/{2}/{1}";
 
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;

        static TiandituHuBeiMapProvider()
        {
            Instance = new TiandituHuBeiMapProvider();
        }

        public override PureProjection Projection
        {
            get
            {
                return China2000Projection.Instance;
            }
        }

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public override string  CnName
        {
	        get 
	        { 
		        return cnName;
	        }
        }
        
      /// <summary>
      /// This is fixed at true for every tile and zoom.
      /// </summary>
      public override bool  IsEmptyAreaNotReturnData
        {
	        get 
	        { 
		        return true;
	        }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // TiandituHuBeiNoAnnoMapProvider.Instance comes first and this provider
                    // second.
                    overlays = new GalbeRoProvider[] { TiandituHuBeiNoAnnoMapProvider.Instance, this };
                }
                return overlays;
            }
        }

      public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));

            // The branch has no upper bound, so every zoom of 15 or more uses SecureUrlFormat1. As
            // both templates currently match, this matters only if that writable static field is
            // reassigned.
            if (zoom >= 15)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(url, "");
        }

    }

}
