using System;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
	/// <summary>
	/// Provides map that mixes bright imagery and labels of roads, cities, parks etc.
	/// </summary>
	 
	public class AHybridMapProvider : AMapProviderBase
	{
		/// <summary>
		/// A single shared instance is created by the static constructor.
		/// </summary>
		public static readonly AHybridMapProvider Instance;
		readonly Guid id = new Guid("d44e1fab-d9a6-49e2-abf0-8f892a00284e");
		readonly string name = "ArcGIS MapServer Hybrid";
		 readonly string style = null;
		readonly string runame = "高德混合图";

		GalbeRoProvider[] overlays;
		 
		static AHybridMapProvider()
		{
            Instance = new AHybridMapProvider();
		} 

		public AHybridMapProvider()
		{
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

		public override string CnName
		{
			get
			{
			    return runame;
			}
		}

		/// <summary>
		/// The satellite images under this source's own road layer.
		/// </summary>
		public override GalbeRoProvider[] Overlays
		{
			get
			{
				if (overlays == null)
				{
					overlays = new GalbeRoProvider[] { ASatelliteMapProvider.Instance, this };
				}
				return overlays;
			}
		}

		/// <summary>
		/// The base UrlFormat takes zoom, x, y, style and server number in that order; style is
		/// null here, so the style parameter is left empty.
		/// </summary>
		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
            // GetServerNum picks one of maxServer hosts from the tile position, spreading requests
            // across them.
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, style, GetServerNum(pos, maxServer));

            return GetTileImageUsingHttp(url);
        }
	}
}
