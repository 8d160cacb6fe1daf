/*
 * Delivers tiles for one city layer, reading the cache first and falling back to one of two HTTP
 * servers. GetTileImage chooses the server by tile column and formats the request in MakeTileUrl.
 * Downloaded bytes must be non-empty. They are decoded and then cached under the provider id,
 * position, zoom and url.
 */
using GalbeRo;
using System;
using System.IO;

namespace GalbeRo.MapProviders
{
	public class SelvaNorQuzhouMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		public static readonly SelvaNorQuzhouMapProvider Instance = new SelvaNorQuzhouMapProvider();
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
				return "SelvaNorQuzhouMap";
			}
		}
		public override string CnName
		{
			get
			{
				return "衢州地图(李明远)";
			}
		}
		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			string url;
			// X=0, 3, 6 and so on use urlFormat1, and other columns use urlFormat2.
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
			// Any error from the cache lookup is rethrown before the network is tried.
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
			string path = "1";
			int offset = GalberoCore.BitNumberAtZoom(zoom, 19);
			GPoint tile = default(GPoint);
			// Dividing by 1 leaves the position unchanged, so the tile index is the grid position
			// plus the offset.
			tile.X = pos.X / 1u;
			tile.Y = pos.Y / 1u;
			// Zoom is not wrapped here, so zoom 19 gives Z=0 and zoom 5 gives Z=14.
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
