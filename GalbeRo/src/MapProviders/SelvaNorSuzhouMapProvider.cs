/*
 * Singleton provider for Suzhou that reports a fixed GUID, internal name and Chinese display name,
 * and yields null for tile requests.
 */
using System;
using GalbeRo.MapProviders;

namespace GalbeRo.MapProviders
{
	public class SelvaNorSuzhouMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		public static readonly SelvaNorSuzhouMapProvider Instance;
		/// <summary>
		/// Returned by Id and unique among the six providers here.
		/// </summary>
		private readonly Guid m_Id = new Guid("d62084db-c249-4680-8f6a-b565fb69674b");
		private readonly string m_Name = "SelvaNorSuzhouMap";
		/// <summary>
		/// Chinese display name, returned by CnName alongside the Latin-script Name.
		/// </summary>
		private readonly string m_CnName = "e度时-苏州";

		static SelvaNorSuzhouMapProvider()
		{
			Instance = new SelvaNorSuzhouMapProvider();
		}

		public override Guid Id
		{
			get
			{
				return this.m_Id;
			}
		}

		public override string Name
		{
			get
			{
				return this.m_Name;
			}
		}

		public override string CnName
		{
			get
			{
				return this.m_CnName;
			}
		}

		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			return null;
		}
	}
}
