/*
 * Exposes one shared instance of a provider built on the Erdas Apollo base that never returns a
 * tile: each GetTileImage call throws NotSupportedException.
 */
using System;
using OSGeo.OSR;

namespace GalbeRo.MapProviders
{
	public class ErdasApolloCroplandMapProvider : ErdasApolloMapProviderBase
	{
		public static readonly ErdasApolloCroplandMapProvider Instance;

		readonly Guid id;

		readonly string name;

		readonly string cnName;

		/// <summary>
		/// Private, so the static Instance is the only object of this class.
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
