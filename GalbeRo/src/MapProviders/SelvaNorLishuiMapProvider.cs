/*
 * Provides tiles for one city layer through a cache lookup backed by two HTTP servers.
 * GetTileImage picks a template by column and builds the url with MakeTileUrl. It returns a cached
 * image when present. Otherwise it downloads the tile, throws on a null or empty body, and decodes
 * the bytes before caching them.
 */
using GalbeRo;
using System;
using System.IO;

namespace GalbeRo.MapProviders
{
	public class SelvaNorLishuiMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		public static readonly SelvaNorLishuiMapProvider Instance = new SelvaNorLishuiMapProvider();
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
				return "SelvaNorLishui";
			}
		}
		public override string CnName
		{
			get
			{
				return "丽水地图(李明远";
			}
		}
		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			string url;
			// A column that is a multiple of 3 selects urlFormat1, so X=3 takes urlFormat1 and X=4
			// takes urlFormat2.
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
			// If decoding throws, the next line is skipped and the tile stays uncached.
			PureImage pureImage = this.GetTileImageFromStream(new MemoryStream(buffer), this.Id);
			this.PutTileToCache(this.Id, pos, zoom, url, buffer, buffer.Length, null);
			return pureImage;
		}
		private string MakeTileUrl(GPoint pos, int zoom, string urlFormat)
		{
			int offset = GalberoCore.BitNumberAtZoom(zoom, 19);
			GPoint tile = default(GPoint);
			// Dividing by 14 with integer division maps X=100 to 7.
			tile.X = pos.X / 14u;
			tile.Y = pos.Y / 14u;
			// Zoom 12 produces Z = 19 - 12 = 7; zoom 21 wraps to 1 and gives 18.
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
