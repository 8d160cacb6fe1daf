using System;
using OSGeo.OSR;

namespace GalbeRo.MapProviders
{
	/// <summary>
	/// Retired cropland source; it keeps its identity properties but serves no tiles.
	/// </summary>
	public class ErdasApolloCroplandMapProvider : ErdasApolloMapProviderBase
	{
		public static readonly ErdasApolloCroplandMapProvider Instance;

		readonly Guid A6jGdEonrW;

		readonly string X47Gpf2I5Y;

		readonly string H9iGtAdGZp;

		/// <summary>
		/// The private constructor leaves Instance as the only object of this type.
		/// </summary>
		private ErdasApolloCroplandMapProvider()
		{
		}

		static ErdasApolloCroplandMapProvider()
		{
			Instance = new ErdasApolloCroplandMapProvider();
		}

		public override Guid Id
		{
			get
			{
				return A6jGdEonrW;
			}
		}

		public override string Name
		{
			get
			{
				return X47Gpf2I5Y;
			}
		}

		public override string CnName
		{
			get
			{
				return H9iGtAdGZp;
			}
		}

		/// <summary>
		/// Every call throws NotSupportedException, so callers must catch it or avoid selecting
		/// this source.
		/// </summary>
		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
            throw new NotSupportedException("这个图源已经停止服务，不支持的请求。请选择其他图源。");
		}
	}
}
