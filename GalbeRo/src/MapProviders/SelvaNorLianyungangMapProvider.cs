/*
 * Fetches map tiles for one city layer, with a cache in front of two HTTP servers. GetTileImage
 * chooses a server template from the tile column and lets MakeTileUrl fill in path, X, Y and Z. It
 * returns a cached image if the lookup finds one. Otherwise it requests the bytes, rejects an
 * empty reply, decodes them and writes the raw buffer to the cache under the same id, position,
 * zoom and url.
 */
using GalbeRo;
using System;
using System.IO;

namespace GalbeRo.MapProviders
{
	public class SelvaNorLianyungangMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		public static readonly SelvaNorLianyungangMapProvider Instance = new SelvaNorLianyungangMapProvider();
		private readonly Guid id = new Guid("6decd220-1949-4beb-9af0-40bf9fa815c8");
		private readonly string urlFormat1 = "http://cache1.selvanor.com/cache.php?mapProvider=40&path={0}&X={1}&Y={2}&Z={3}";
		private readonly string urlFormat2 = "http://cache2.selvanor.com/cache.php?mapProvider=40&path={0}&X={1}&Y={2}&Z={3}";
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
				return "SelvaNorLianyungangMap";
			}
		}
		public override string CnName
		{
			get
			{
				return "连云港地图(李明远)";
			}
		}
		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			string url;
			// Column parity by 3 splits the load between servers, so X=12 goes to the first server
			// and X=13 to the second.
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
			// Errors reported by the cache lookup propagate to the caller unchanged.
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
			PureImage pureImage = this.GetTileImageFromStream(new MemoryStream(buffer), this.Id);
			// The undecoded bytes are cached, with their length passed alongside.
			this.PutTileToCache(this.Id, pos, zoom, url, buffer, buffer.Length, null);
			return pureImage;
		}
		private string MakeTileUrl(GPoint pos, int zoom, string urlFormat)
		{
			string path = "1";
			int offset = GalberoCore.BitNumberAtZoom(zoom, 19);
			GPoint tile = default(GPoint);
			// Integer division by 14 collapses positions, so (28, 41) becomes (2, 2).
			tile.X = pos.X / 14u;
			tile.Y = pos.Y / 14u;
			// The zoom is wrapped modulo 20 before subtraction, so zoom 10 sends Z=9.
			return string.Format(urlFormat, new object[]
			{
				path,
				offset + (int)tile.X,
				offset + (int)tile.Y,
				19 - zoom % 20
			});
		}
	}
}
