/*
 * Exposes one shared instance of a provider built on the Erdas Apollo base that rejects every tile
 * request by throwing NotSupportedException.
 */
using System;
using OSGeo.OSR;

namespace GalbeRo.MapProviders
{
	public class ErdasApolloWetlandMapProvider : ErdasApolloMapProviderBase
	{
		public static readonly ErdasApolloWetlandMapProvider Instance;

		readonly Guid id;

		readonly string name;

		readonly string cnName;

		/// <summary>
		/// Private, so the static Instance is the only object of this class.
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
				return id;
			}
		}

		public override string Name
		{
			get
			{
				return name;
			}
		}

		public override string CnName
		{
			get
			{
				return cnName;
			}
		}

		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
            throw new NotSupportedException("这个图源已经停止服务，不支持的请求。请选择其他图源。");
		}
	}
}
