/*
 * Supplies map tiles for one city layer from two HTTP cache servers and uses the network only on a
 * cache miss. GetTileImage routes each request by tile column and builds it through MakeTileUrl.
 * It returns a cached image when one exists. Otherwise it downloads the tile, decodes it and
 * caches the raw bytes, keyed by provider id, position, zoom and url.
 */
using GalbeRo;
using System;
using System.IO;

namespace GalbeRo.MapProviders
{
	public class SelvaNorJinanMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		public static readonly SelvaNorJinanMapProvider Instance = new SelvaNorJinanMapProvider();
		private readonly Guid id = new Guid("9E645040-B70B-49DB-BACD-7E79EADFCF29");
		private readonly string urlFormat1 = "http://cache1.selvanor.com/cache.php?mapProvider=33&path={0}&X={1}&Y={2}&Z={3}";
		private readonly string urlFormat2 = "http://cache2.selvanor.com/cache.php?mapProvider=33&path={0}&X={1}&Y={2}&Z={3}";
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
				return "SelvaNorJinan";
			}
		}
		public override string CnName
		{
			get
			{
				return "济南市李明远图";
			}
		}
		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			string url;
			// Every third column (X = 0, 3, 6, ...) goes to urlFormat1, and the rest go to
			// urlFormat2.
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
			if (ex != null)
			{
				throw ex;
			}
			if (cachedTile != null)
			{
				return cachedTile;
			}
			byte[] buffer = this.SendRequest(url);
			// A null or empty response is raised as an error instead of being decoded or cached.
			if (buffer == null || buffer.Length <= 0)
			{
				throw new Exception("Received invalid data!  商业图吧服务器异常，地址加载无效。url:" + url, null);
			}
			PureImage pureImage = this.GetTileImageFromStream(new MemoryStream(buffer), this.Id);
			this.PutTileToCache(this.Id, pos, zoom, url, buffer, buffer.Length, null);
			return pureImage;
		}
		private string MakeTileUrl(GPoint pos, int zoom, string urlFormat)
		{
			int offset = GalberoCore.BitNumberAtZoom(zoom, 19);
			GPoint tile = default(GPoint);
			// Integer division by 14 folds a block of 14 columns and rows into one server tile, so
			// X=30 gives 2.
			tile.X = pos.X / 14u;
			tile.Y = pos.Y / 14u;
			// Z is 19 minus zoom modulo 20, so zoom 15 gives 4 and zoom 20 wraps to 19.
			return string.Format(urlFormat, new object[]
			{
				"1",
				offset + (int)tile.X,
				offset + (int)tile.Y,
				19 - zoom % 20
			});
		}
	}
}
