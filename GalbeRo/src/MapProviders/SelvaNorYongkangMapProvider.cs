/*
 * Fetches map tiles for one fixed layer: GetTileImage builds a GetTile URL from the tile position
 * and zoom, then hands it to the base class's HTTP fetch.
 */
using System;

namespace GalbeRo.MapProviders
{
	public class SelvaNorYongkangMapProvider : SelvaNor3DMapProviderBase
	{
		public static readonly SelvaNorYongkangMapProvider Instance;

		readonly Guid id;

		readonly string name;

		readonly string cnName;

		static SelvaNorYongkangMapProvider()
		{
			Instance = new SelvaNorYongkangMapProvider();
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

		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			string url = MakeTileImageUrl(pos, zoom, string.Empty);
			return GetTileImageUsingHttp(url);
		}

		string MakeTileImageUrl(GPoint pos, int zoom, string language)
		{
			// Zoom is concatenated before formatting, so it fills both Z and L; pos (3,5), zoom 7
			// and an empty language give X=3&Y=5&Z=7&K=&L=7.
			return string.Format("http://dsn.tianditu.gov.cn/maps/yazhongqu?REQUEST=GetTile&X={0}&Y={1}&Z={2}&K={3}&L=" + zoom.ToString(), pos.X, pos.Y, zoom, language);
		}
	}
}
