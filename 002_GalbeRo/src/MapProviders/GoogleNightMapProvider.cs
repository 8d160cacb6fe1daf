namespace GalbeRo.MapProviders
{
	using System;
	using System.Web;

	public class GoogleNightMapProvider : GalbeRoProvider
	{
		/// <summary>
		/// The only instance, created once in the static constructor. The private constructor stops
		/// other code from creating more.
		/// </summary>
		public static readonly GoogleNightMapProvider Instance;

		/// <summary>
		/// Id returns this fixed value on every call, and it differs from every other provider's
		/// Guid here.
		/// </summary>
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
			Instance = new GoogleNightMapProvider();
		}

		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			return null;
		}

		private string MakeGoogleTileUri(GPoint pos, int zoom, string ver)
		{
			return null;
		}

		public override PureProjection Projection
		{
			get
			{
				return null;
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
