/*
 * Fetches map tiles for one fixed layer: GetTileImage turns a tile position and zoom into a
 * GetTile URL, then passes it to the base class's HTTP fetch.
 */
using System;

namespace GalbeRo.MapProviders
{
	public class SelvaNorZhangjiajie2MapProvider : SelvaNor3DMapProviderBase
	{
		public static readonly SelvaNorZhangjiajie2MapProvider Instance;

		readonly Guid id;

		readonly string name;

		readonly string cnName;

		static SelvaNorZhangjiajie2MapProvider()
		{
			Instance = new SelvaNorZhangjiajie2MapProvider();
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
			// An empty language leaves the K parameter blank in the request.
			string url = MakeTileImageUrl(pos, zoom, string.Empty);
			return GetTileImageUsingHttp(url);
		}

		string MakeTileImageUrl(GPoint pos, int zoom, string language)
		{
			// Zoom is appended before formatting, so it appears in Z and L; pos (10,4), zoom 5
			// gives X=10&Y=4&Z=5&K=&L=5.
			return string.Format("http://dsn.tianditu.gov.cn/maps/zhangjiajie?REQUEST=GetTile&X={0}&Y={1}&Z={2}&K={3}&L=" + zoom.ToString(), pos.X, pos.Y, zoom, language);
		}
	}
}
