/*
 * Gives one city map a provider identity (a fixed Guid, a short name and a Chinese display name)
 * shared through one static Instance.
 */
using System;
using GalbeRo.MapProviders;
using System.Drawing.Imaging;

namespace GalbeRo.MapProviders
{
	/// <summary>
	/// 21世纪数字石家庄地图
	/// </summary>
	public class SelvaNorShijiazhuangMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		public static readonly SelvaNorShijiazhuangMapProvider Instance = new SelvaNorShijiazhuangMapProvider();

		readonly Guid id = new Guid("FE44B421-48B4-4187-A136-B10BC86478A5");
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
				return "SelvaNorShijiazhuang";
			}
		}

		public override string CnName
		{
            get { return "21世纪数字石家庄"; }
		}

		/// <summary>
		/// Tile loading passes position, zoom and the imagery URL field to the private helper and
		/// sends its result to the inherited HTTP fetch.
		/// </summary>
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
