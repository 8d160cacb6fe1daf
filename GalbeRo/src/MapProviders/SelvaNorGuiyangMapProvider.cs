/*
 * One shared provider for a city map, identified by a fixed Guid, a short name and a Chinese
 * display name. A tile request hands position, zoom and the imagery URL field to a private helper,
 * then passes the returned address to the inherited GetTileImageUsingHttp and returns its result.
 */
using System;
using GalbeRo.MapProviders;
using System.Drawing.Imaging;
namespace GalbeRo.MapProviders
{
	/// <summary>
	/// 21世纪数字贵阳地图
	/// </summary>
	public class SelvaNorGuiyangMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		public static readonly SelvaNorGuiyangMapProvider Instance = new SelvaNorGuiyangMapProvider();

		readonly Guid id = new Guid("D017B271-179C-424A-A5B8-5D5F16E72EDB");
		readonly string dataUrl;//影像数据URL
		readonly string dataUrl2;//矢量图 数据URL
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
				return "SelvaNorGuiyang";
			}
		}

		public override string CnName
		{
            get { return "21世纪数字贵阳"; }
		}

		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			var url = this.GetTileImageUrl(pos, zoom, dataUrl);
			return this.GetTileImageUsingHttp(url);
		}
		string GetTileImageUrl(GPoint pos, int zoom, string url)
		{
			return "";
		}
	}
}
