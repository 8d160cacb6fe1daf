/*
 * Serves the AMap street layer through one shared instance built by the static constructor. The
 * private constructor sets the style code, and each tile request fills the base class's URL
 * template and downloads the image over HTTP.
 */
using System;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    /// <summary>
	/// Provides the chinese street map. Data by AMap - http://www.amap.com/
	/// </summary>
     
	public class AMapProvider : AMapProviderBase
	{
		public static readonly AMapProvider Instance;
		readonly Guid id = new Guid("ba9f2890-7de7-4f55-abf0-5b9f702af652");
		readonly string name = "AMap";
		readonly string style = null;
		readonly string runame = "高德街道图";



		AMapProvider()
        {
            // This replaces the null initializer, since a readonly field can still be set in a
            // constructor, so every tile URL from this provider carries style=8.
            style = "8";
		}

		static AMapProvider()
		{
			Instance = new AMapProvider();
		}

		#region GMapProvider Members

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

		public override string CnName
		{
			get
			{
			    return runame;
			}
		}

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The template slots are {0} zoom, {1} X, {2} Y, {3} style and {4} server number.
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, style, GetServerNum(pos, maxServer));

            return GetTileImageUsingHttp(url);
        }

		#endregion
	}
}
