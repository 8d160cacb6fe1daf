/*
 * Fetches Thunderforest landscape tiles over HTTP and reports no overlays. GetTileImage builds the
 * URL from OCMUrlFormat, a host letter taken from ServerLetters at the index GetServerNum gives
 * for the tile, the zoom and the tile x and y. Everything else comes from
 * OpenStreetMapProviderBase.
 */
namespace GalbeRo.MapProviders
{
	using System;
	using System.Web;

	public class OpenCycleLandscapeMapProvider : OpenStreetMapProviderBase
	{
		public static readonly OpenCycleLandscapeMapProvider Instance;

		readonly Guid openCycleLandscapeMapProviderId = new Guid("66BC7176-1D1C-41f1-9282-F9EEBF2BBD57");
		public override Guid Id
		{
			get
			{
				return openCycleLandscapeMapProviderId;
			}
		}

		readonly string name = "OpenCycleLandscapeMap";
		public override string Name
		{
			get
			{
				return name;
			}
		}

		readonly string cnName = "OpenCycle Landscape(绿肥)地图";
		public override string CnName
		{
			get
			{
				return cnName;
			}
		}

		GalbeRoProvider[] overlays;
		public override GalbeRoProvider[] Overlays
		{
			get
			{
				return null;
			}
		}

		private OpenCycleLandscapeMapProvider()
		{
		}

		/// <summary>
		/// The placeholders are host letter, zoom, x and y. This is set before the static
		/// constructor runs, because static initializers run in text order ahead of its body.
		/// </summary>
		static readonly string OCMUrlFormat = "http://{0}.tile.thunderforest.com/landscape/{1}/{2}/{3}.png";

		static OpenCycleLandscapeMapProvider()
		{
			Instance = new OpenCycleLandscapeMapProvider();
		}

		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			return GetTileImageUsingHttp(MakeTileImageUrl(pos, zoom, LanguageStr));
		}

		/// <summary>
		/// Spreads the tiles over the a, b and c hosts.
		/// </summary>
		private string MakeTileImageUrl(GPoint pos, int zoom, string language)
		{
			return string.Format(OCMUrlFormat, ServerLetters[GetServerNum(pos, 3)], zoom, pos.X, pos.Y);
		}
	}
}
