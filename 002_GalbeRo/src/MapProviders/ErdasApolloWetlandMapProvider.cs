using System;
using OSGeo.OSR;

namespace GalbeRo.MapProviders
{
	/// <summary>
	/// Retired wetland source; it keeps its identity properties but serves no tiles.
	/// </summary>
	public class ErdasApolloWetlandMapProvider : ErdasApolloMapProviderBase
	{
		public static readonly ErdasApolloWetlandMapProvider Instance;

		readonly Guid f5iGDxYEHE;

		readonly string a0CGrKmr8w;

		readonly string FCxGAIxLcW;

		/// <summary>
		/// The private constructor leaves Instance as the only object of this type.
		/// </summary>
		private ErdasApolloWetlandMapProvider()
		{
		}

		static ErdasApolloWetlandMapProvider()
		{
			Instance = new ErdasApolloWetlandMapProvider();
		}

		public override Guid Id
		{
			get
			{
				return f5iGDxYEHE;
			}
		}

		public override string Name
		{
			get
			{
				return a0CGrKmr8w;
			}
		}

		public override string CnName
		{
			get
			{
				return FCxGAIxLcW;
			}
		}

		/// <summary>
		/// Every call throws, so no request ever goes to the network.
		/// </summary>
		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
            throw new NotSupportedException("这个图源已经停止服务，不支持的请求。请选择其他图源。");
		}
	}
}
