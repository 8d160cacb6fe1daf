/*
 * A singleton building-data provider on AMapProviderBase that exposes Id, Name and CnName from
 * readonly fields and overrides GetTileImage. It also carries internal client and request helpers
 * (CreateClient, Request, SetTimeout, Dispose) and object helpers (Combine, Format, AreEqual). The
 * static constructor runs RuntimeBootstrap.Initialize and InitializeProvider, calls
 * CompleteProviderInitialization only if IsProviderInitialized returns false, and then creates
 * Instance.
 */
using System.Runtime.CompilerServices;
using System;

namespace GalbeRo.MapProviders
{
	public class AMapBuildingDataProvider : AMapProviderBase
	{
		/// <summary>
		/// The constructor is public, so Instance is the shared object set at type initialization
		/// but not the only one that can exist.
		/// </summary>
		public static readonly AMapBuildingDataProvider Instance;

		private readonly Guid id;

		private readonly string name;

		private readonly string cnName;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AMapBuildingDataProvider()
		{
		}

		public override Guid Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return id;
			}
		}

		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return name;
			}
		}

		public override string CnName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cnName;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override PureImage GetTileImage(GPoint pos, int zoom)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CompleteProviderInitialization()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProviderString(int a)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsProviderReady()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsProviderInitialized()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeProvider()
		{
		}

		/// <summary>
		/// IsFlagSet and AreEqual return true for any arguments, so every flag reads as set and
		/// every pair as equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsFlagSet(int a)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Combine(object a, object b)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Format(object a, object b)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreEqual(object a, object b)
		{
			return true;
		}

		/// <summary>
		/// CreateClient and Request return null, while SetTimeout and Dispose do nothing, whatever
		/// object they are given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateClient()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Request(object a, object b)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimeout(object a, long b)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Dispose(object a)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static AMapBuildingDataProvider()
		{
			RuntimeBootstrap.Initialize();
			InitializeProvider();
			IsProviderReady();
			// IsProviderInitialized returns true here, so CompleteProviderInitialization is
			// skipped, and the result of the preceding IsProviderReady call is discarded.
			if (!IsProviderInitialized())
			{
				CompleteProviderInitialization();
			}
			Instance = new AMapBuildingDataProvider();
		}
	}
}
