/*
 * Singleton map provider for Changsha that reports a fixed GUID, internal name and Chinese display
 * name through overridden properties, while GetTileImage returns null for any position and zoom.
 */
using System;
using GalbeRo.MapProviders;

namespace GalbeRo.MapProviders
{
	public class SelvaNorChangshaMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		public static readonly SelvaNorChangshaMapProvider Instance;
		private readonly Guid m_Id = new Guid("f4f3fce3-f645-44a2-adba-25d0bd6940e6");
		private readonly string m_Name = "SelvaNorChangshaMap";
		private readonly string m_CnName = "e度时-长沙";

		static SelvaNorChangshaMapProvider()
		{
			// Field initializers run inside this constructor call, so Instance is assigned with
			// its GUID and names already set.
			Instance = new SelvaNorChangshaMapProvider();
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
