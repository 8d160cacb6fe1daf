/*
 * Fetches Hubei hybrid tiles from an ArcGIS REST tile service in the China 2000 projection and
 * pairs them with the Hubei satellite provider through Overlays. The shared Instance is created by
 * the static constructor, and the overlay array is built on first read and kept. GetTileImage
 * builds a tile/zoom/row/column URL, using SecureUrlFormat1 for zoom 15 and 16 and UrlFormat
 * otherwise, then downloads it over HTTP.
 */
using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// The Tianditu provider, http://www.esrichina-bj.cn
    /// </summary>
    public class TiandituHuBeiHybridMapProvider : GalbeRoProvider
    {
        public static readonly TiandituHuBeiHybridMapProvider Instance;

        /// <summary>
        /// In both templates {0} is zoom, {2} is pos.Y as the row and {1} is pos.X as the column.
        /// For example, zoom 15 with X 100 and Y 200 gives .../tile/15/200/100.
        /// </summary>
        public static string UrlFormat = "http://www.esrichina-bj.cn/tigerweb_hb/rest/services/SIGONLINEMAP52000/MapServer/tile/{0}/{2}/{1}";
        public static string SecureUrlFormat1 = "http://www.esrichina-bj.cn/tigerweb_hb/rest/services/SIGONLINEMAP52000/MapServer/tile/{0}/{2}/{1}";
        
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;

        static TiandituHuBeiHybridMapProvider()
        {
            Instance = new TiandituHuBeiHybridMapProvider();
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
                    // TiandituHuBeiSatelliteMapProvider.Instance is listed first and this provider
                    // second.
                    overlays = new GalbeRoProvider[] { TiandituHuBeiSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

      public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));

            // Only zoom 15 and 16 take SecureUrlFormat1. Both templates hold the same text, so
            // reassigning that writable static field is the only thing that would make these two
            // zooms request a different address.
            if (zoom >= 15 && zoom <= 16)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(url, "");
        }

    }

}
