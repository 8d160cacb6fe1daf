/*
 * Singleton map provider for Hefei, built like the other city providers here: a fixed GUID,
 * internal name and Chinese display name, and a tile lookup that returns null.
 */
using System;
using GalbeRo.MapProviders;

namespace GalbeRo.MapProviders
{
	public class SelvaNorHefeiMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		/// <summary>
		/// Set once by the static constructor, which the runtime runs before the class is first
		/// used.
		/// </summary>
		public static readonly SelvaNorHefeiMapProvider Instance;
		private readonly Guid m_Id = new Guid("d67bbf38-35e4-42b2-ae83-b314dd410a6c");
		private readonly string m_Name = "SelvaNorHefeiMap";
		private readonly string m_CnName = "e度时-合肥";

		static SelvaNorHefeiMapProvider()
		{
			Instance = new SelvaNorHefeiMapProvider();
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
