/*
 * Serves Google night-map tiles in Mercator projection and reports no overlays of its own.
 * GetTileImage fills ConstVar.GOOGLE_NIGHT_URL with the zoom, the tile x and y and an empty
 * version, then fetches that URL over HTTP. GoogleNightHybridMapProvider puts this class's single
 * Instance first in its overlay list, under its own road and label layer.
 */
namespace GalbeRo.MapProviders
{
	using System;
	using System.Web;
	using GalbeRo.Projections;

	public class GoogleNightMapProvider : GalbeRoProvider
	{
		public static readonly GoogleNightMapProvider Instance;

		readonly Guid gNightMapProviderGuid = new Guid("3E356CF1-281E-41be-8CC0-60A6C7FA739A");
		public override Guid Id
		{
			get
			{
				return gNightMapProviderGuid;
			}
		}

		readonly string name = "GoogleNightMap";
		public override string Name
		{
			get
			{
				return name;
			}
		}

		readonly string cnName = "Google夜间地图";
		public override string CnName
		{
			get
			{
				return cnName;
			}
		}

		private GoogleNightMapProvider()
		{
		}

		static GoogleNightMapProvider()
		{
			// Static field initializers and this body run once, before the type is first used, so
			// this is the only object the private constructor creates.
			Instance = new GoogleNightMapProvider();
		}

		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			// The version is always empty here, so the fourth format argument adds nothing to the
			// URL.
			return GetTileImageUsingHttp(MakeGoogleTileUri(pos, zoom, string.Empty));
		}

		/// <summary>
		/// The night tile: folder and file named by the zoom (the folder followed by ver), then
		/// the file by x and y.
		/// </summary>
		private string MakeGoogleTileUri(GPoint pos, int zoom, string ver)
		{
			return string.Format(ConstVar.GOOGLE_NIGHT_URL, zoom, pos.X, pos.Y, ver);
		}

		public override PureProjection Projection
		{
			get
			{
				return MercatorProjection.Instance;
			}
		}

		GalbeRoProvider[] overlays;
		public override GalbeRoProvider[] Overlays
		{
			get
			{
				return null;
			}
		}
	}
}
