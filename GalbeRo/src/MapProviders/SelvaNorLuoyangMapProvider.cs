/*
 * Singleton provider for Luoyang, whose three properties return readonly values set at
 * construction and whose GetTileImage hands back null whatever tile is asked for.
 */
using System;
using GalbeRo.MapProviders;

namespace GalbeRo.MapProviders
{
	public class SelvaNorLuoyangMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		public static readonly SelvaNorLuoyangMapProvider Instance;
		/// <summary>
		/// This GUID differs from every other provider's GUID in these files, so Id is what tells
		/// Luoyang apart from them.
		/// </summary>
		private readonly Guid m_Id = new Guid("41b3f6c5-49e2-4f7f-91b6-48be5fcfd6f3");
		private readonly string m_Name = "SelvaNorLuoyangMap";
		private readonly string m_CnName = "e度时-洛阳";

		static SelvaNorLuoyangMapProvider()
		{
			Instance = new SelvaNorLuoyangMapProvider();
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
