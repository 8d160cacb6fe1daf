/*
 * Singleton provider for Qingdao exposing a fixed GUID, internal name and Chinese display name,
 * with GetTileImage returning null for every tile.
 */
using System;
using GalbeRo.MapProviders;

namespace GalbeRo.MapProviders
{
	public class SelvaNorQingdaoMapProvider : SelvaNor3DOnlineMapProviderBase
	{
		public static readonly SelvaNorQingdaoMapProvider Instance;
		private readonly Guid m_Id = new Guid("6af77d60-d11c-437b-9ecf-e12d0f14f1c8");
		private readonly string m_Name = "SelvaNorQingdaoMap";
		private readonly string m_CnName = "e度时-青岛";

		static SelvaNorQingdaoMapProvider()
		{
			// The runtime runs this once, before any static member is first touched, so Instance
			// is set before any caller reads it.
			Instance = new SelvaNorQingdaoMapProvider();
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
