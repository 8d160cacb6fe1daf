/*
 * Provider for a city map, exposed as one shared Instance and told apart from the other SelvaNor
 * providers by its Guid and names.
 */
using System;
using GalbeRo.MapProviders;
using System.Drawing.Imaging;

namespace GalbeRo.MapProviders
{
	/// <summary>
	/// 21世纪数字哈尔滨地图
	/// </summary>
	public class SelvaNorHarbinMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		public static readonly SelvaNorHarbinMapProvider Instance = new SelvaNorHarbinMapProvider();

		readonly Guid id = new Guid("C54EC366-A1D6-4079-9297-31E949ECAA24");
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
				return "SelvaNorHarbin";
			}
		}

		public override string CnName
		{
            get { return "21世纪数字哈尔滨"; }
		}

		/// <summary>
		/// The address comes first, from position, zoom and the imagery URL field; only then is it
		/// handed to the inherited GetTileImageUsingHttp, whose result becomes the tile.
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
