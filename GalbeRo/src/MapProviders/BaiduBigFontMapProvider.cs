/*
 * A singleton provider that turns the usual tile numbering into numbering centred on the world's
 * middle tile. It then requests the URL built by MakeTileUrl over HTTP, and only for zooms inside
 * MinZoom..MaxZoom.
 */
namespace GalbeRo.MapProviders
{
	using System;

	/// <summary>
	/// MapProvider from http://api.map.baidu.com/
	/// </summary>
	public class BaiduBigFontMapProvider : BaiduMapProviderBase
	{
		public static readonly BaiduBigFontMapProvider Instance;

		BaiduBigFontMapProvider()
		{
		}

		readonly Guid id = new Guid("A4657773-84D5-4BDC-8673-795744DBEC55");

		readonly string name = "天地图.地形标注";


		const string urlFormatCustom1 = @"http://203.0.113.10/baidumap/scl/pl/{3}/{1}_{2}.png";


		static BaiduBigFontMapProvider()
		{
			Instance = new BaiduBigFontMapProvider();
		}

		#region MapProvider Members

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
		readonly string cnName = "百度.交通";
		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			if ( zoom >= MinZoom && zoom <= MaxZoom )
			{
				// With half = 1 << (zoom - 1), columns shift left by half and rows count upward
				// from the centre. At zoom 3, half is 4, so tile (5,2) becomes (1, 4 - 2 - 1 = 1).
				pos.X = pos.X - ( 1 << ( zoom - 1 ) );
				pos.Y = ( 1 << ( zoom - 1 ) ) - pos.Y - 1;

				string url = MakeTileUrl(pos, zoom, urlFormatCustom1);
				return GetTileImageUsingHttp(url);
			}
			return null;
		}

		private string MakeTileUrl(GPoint pos, int zoom, string format)
		{
			return "";
		}
		#endregion
	}
}
