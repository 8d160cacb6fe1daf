/*
 * Supplies tiles for one city layer, taking each one from the cache or, on a miss, from one of two
 * HTTP servers. GetTileImage selects a URL template by column, formats it with MakeTileUrl and
 * rethrows any cache error. After a download it decodes the image before storing the raw bytes, so
 * a failed decode leaves nothing cached.
 */
using GalbeRo;
using System;
using System.IO;

namespace GalbeRo.MapProviders
{
	public class SelvaNorJinhuaMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		public static readonly SelvaNorJinhuaMapProvider Instance = new SelvaNorJinhuaMapProvider();
		private readonly Guid id;
		private readonly string urlFormat1;
		private readonly string urlFormat2;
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
				return "SelvaNorJinhuaMap";
			}
		}
		public override string CnName
		{
			get
			{
				return "金华地图(李明远)";
			}
		}
		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			string url;
			// X values divisible by 3 use urlFormat1, so X=9 goes there and X=10 uses urlFormat2.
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
			// Integer division by 14 means X values 14 through 27 all give tile 1.
			tile.X = pos.X / 14u;
			tile.Y = pos.Y / 14u;
			// The last argument wraps zoom at 20, so zoom 3 gives Z=16.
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
