/*
 * Describes one city map as a single shared provider with a fixed Guid, a short name and a Chinese
 * display name.
 */
using System;
using GalbeRo.MapProviders;
using System.Drawing.Imaging;
namespace GalbeRo.MapProviders
{
	/// <summary>
	/// 21世纪数字韶关地图
	/// </summary>
	public class SelvaNorShaoguanMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		public static readonly SelvaNorShaoguanMapProvider Instance = new SelvaNorShaoguanMapProvider();

		readonly Guid id = new Guid("8DF69E2C-16CF-448B-AA3A-532BB18AAB29");
		readonly string dataUrl;//影像数据URL
		readonly string dataUrl2;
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
				return "SelvaNorShaoguan";
			}
		}

		public override string CnName
		{
            get { return "21世纪数字韶关"; }
		}

		/// <summary>
		/// Two steps in order: a private helper turns position, zoom and the imagery URL field into
		/// an address, then the inherited GetTileImageUsingHttp receives that address and its
		/// result is returned.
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
