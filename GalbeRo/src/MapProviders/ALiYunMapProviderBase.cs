/*
 * Abstract base for the ALiYun providers that overrides the projection, overlay and offset-type
 * properties and holds the shared static maxServer and UrlFormat. Its static constructor runs
 * RuntimeBootstrap.Initialize and InitializeRuntime, then sets maxServer to 3 on either branch. It
 * calls CompleteInitialization first only when the runtime reports ready but not initialized, and
 * finally loads UrlFormat from GetString.
 */
using System.Runtime.CompilerServices;

namespace GalbeRo.MapProviders
{
	public abstract class ALiYunMapProviderBase : GalbeRoProvider
	{
		public static readonly int maxServer;

		public static string UrlFormat;

		private GalbeRoProvider[] overlays;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ALiYunMapProviderBase()
		{
		}

		public override PureProjection Projection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public override GalbeRoProvider[] Overlays
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return overlays;
			}
		}

		public override GalbeRo.Util.OffsetType OffsetType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(GalbeRo.Util.OffsetType);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CompleteInitialization()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetString(int a)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRuntimeReady()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsRuntimeInitialized()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ALiYunMapProviderBase()
		{
			RuntimeBootstrap.Initialize();
			InitializeRuntime();
			IsRuntimeReady();
			// If neither check passes, maxServer keeps its default of 0. Both probes return true
			// here, so the first branch sets it to 3 and CompleteInitialization is skipped.
			if (IsRuntimeInitialized())
			{
				maxServer = 3;
			}
			else if (IsRuntimeReady())
			{
				CompleteInitialization();
				maxServer = 3;
			}
			UrlFormat = (string)GetString(33410);
		}
	}
}
