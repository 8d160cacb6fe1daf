/*
 * Supplies map tiles for one city layer and goes to the network only when the cache has no copy.
 * GetTileImage picks one of two cache-server URL templates by tile column and builds the query
 * with MakeTileUrl. It then checks the cache under the provider id, position, zoom and url. On a
 * miss it downloads the tile, decodes it and stores the raw bytes under that same key.
 */
using GalbeRo;
using System;
using System.IO;

namespace GalbeRo.MapProviders
{
	public class SelvaNorDalianMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		/// <summary>
		/// Single shared instance, created when the type is first initialized.
		/// </summary>
		public static readonly SelvaNorDalianMapProvider Instance = new SelvaNorDalianMapProvider();
		private readonly Guid id = new Guid("9e6f5b34-21a3-496a-8874-1b3644292aa4");

		private readonly string urlFormat1 = "http://cache1.selvanor.com/cache.php?mapProvider=41&path={0}&X={1}&Y={2}&Z={3}";

		private readonly string urlFormat2 = "http://cache2.selvanor.com/cache.php?mapProvider=41&path={0}&X={1}&Y={2}&Z={3}";
		public override Guid Id
		{
			get
			{
				return this.id;
			}
		}
		public override string Name
		{
			get
			{
				return "SelvaNorDalianMap";
			}
		}
		public override string CnName
		{
			get
			{
				return "大连地图(李明远)";
			}
		}
		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			string url;
			// Columns divisible by 3 go to the first server and all others to the second, so X=6
			// uses urlFormat1 and X=7 uses urlFormat2.
			if (pos.X % 3L == 0L)
			{
				url = this.MakeTileUrl(pos, zoom, this.urlFormat1);
			}
			else
			{
				url = this.MakeTileUrl(pos, zoom, this.urlFormat2);
			}
			Exception ex;
			PureImage cachedTile = this.TryGetTileFromCache(this.Id, pos, zoom, url, out ex);
			// A cache lookup error is rethrown rather than treated as a miss.
			if (ex != null)
			{
				throw ex;
			}
			if (cachedTile != null)
			{
				return cachedTile;
			}
			byte[] buffer = this.SendRequest(url);
			if (buffer == null || buffer.Length <= 0)
			{
				throw new Exception("Received invalid data!  商业图吧服务器异常，地址加载无效。url:" + url, null);
			}
			// Decoding runs before caching, so bytes that fail to decode throw here and are never
			// stored.
			PureImage pureImage = this.GetTileImageFromStream(new MemoryStream(buffer), this.Id);
			this.PutTileToCache(this.Id, pos, zoom, url, buffer, buffer.Length, null);
			return pureImage;
		}
		private string MakeTileUrl(GPoint pos, int zoom, string urlFormat)
		{
			string path = "1";
			int offset = GalberoCore.BitNumberAtZoom(zoom, 19);
			GPoint tile = default(GPoint);
			// Integer division halves the grid before the offset is added, so pos (5, 9) becomes
			// (2, 4).
			tile.X = pos.X / 2u;
			tile.Y = pos.Y / 2u;
			// Z counts down from 19, so zoom 15 gives Z=4.
			return string.Format(urlFormat, new object[]
			{
				path,
				offset + (int)tile.X,
				offset + (int)tile.Y,
				19 - zoom
			});
		}
	}
}
