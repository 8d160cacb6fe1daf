/*
 * A singleton Web Mercator provider whose tiles come from the tianditu URL pattern in urlFormat,
 * flagged with the GCJ offset type. A tile is fetched only when the zoom is within
 * MinZoom..MaxZoom and the tile's lat/lng point lies inside Bounds.
 */
namespace GalbeRo.MapProviders
{
	using System;
	using GalbeRo.Util;

	/// <summary>
	/// MapProvider from http://services.arcgisonline.com/
	/// </summary>
	public class ArcGISHybridMapProvider : TiandituProviderBase3857
	{
		public static readonly ArcGISHybridMapProvider Instance;

		public static string UrlFormatForSat;

		ArcGISHybridMapProvider()
		{
		}

		readonly Guid id = new Guid("D63D382F-7D3E-42F6-9536-044BD481E1DC");

		readonly string name = "ArcGIS.Hybrid(火星)";


		static ArcGISHybridMapProvider()
		{
			Instance = new ArcGISHybridMapProvider();

			// GetTileImage builds its URLs from urlFormat, not from this field.
			UrlFormatForSat = @"http://server.arcgisonline.com/ArcGIS/rest/services/Canvas/World_Dark_Gray_Reference/MapServer/tile/{1}/{2}/{0}";
		}

		#region MapProvider Members

		public override OffsetType OffsetType
		{
			get
			{
				return OffsetType.GCJ;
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

		public override string CnName
		{
			get
			{
				return cnName;
			}
		}

		public override GalbeRoProvider[] Overlays
		{
			get
			{
				return overlays;
			}
		}

		const string urlFormat = @"http://t{0}.tianditu.com/DataServer?T=spec_c&x={1}&y={2}&l={3}";
		const string subDomainFormat =@"1234567";
		readonly string cnName = "天地图.地形标注";
		GalbeRoProvider[] overlays;

		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			//3857
			if ( zoom >= MinZoom && zoom <= MaxZoom )
			{
				// The point that FromTileXYToPointLatLng gives for the tile is tested against
				// Bounds, and a tile whose point falls outside is skipped with null.
				if ( !this.Bounds.Contains(Projection.FromTileXYToPointLatLng(pos, zoom)) ) //对绘制的图层是否在区域范围内进行限制
				{
					return null;
				}
				// The character of subDomainFormat at the index GetServerNum returns for pos and 7
				// fills {0}. X, Y and zoom fill {1}, {2} and {3}.
				string url=string.Format(urlFormat, subDomainFormat[GetServerNum(pos, 7)], pos.X, pos.Y, zoom);
				return GetTileImageUsingHttp(url);
			}
			return null;
		}

		#endregion
	}
}
