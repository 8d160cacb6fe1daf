/*
 * A singleton tile provider built on ALiYunMapProviderBase that exposes Id, Name and CnName from
 * readonly fields and overrides GetTileImage. The static constructor runs
 * RuntimeBootstrap.Initialize, then calls InitializeProvider only when IsProviderReady returns
 * true (which it does here). It then runs CompleteProviderInitialization and only after that
 * creates Instance through the private constructor.
 */
using System.Runtime.CompilerServices;
using System;

namespace GalbeRo.MapProviders
{
	public class ALiYunMapProvider : ALiYunMapProviderBase
	{
		public static readonly ALiYunMapProvider Instance;

		private readonly Guid id;

		private readonly string name;

		private readonly string cnName;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ALiYunMapProvider()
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

		/// <summary>
		/// Returns null for any tile position and zoom level.
		/// </summary>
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatUrl(object a, object b, object i, object n)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ALiYunMapProvider()
		{
			RuntimeBootstrap.Initialize();
			if (IsProviderReady())
			{
				InitializeProvider();
			}
			CompleteProviderInitialization();
			// Instance is created last, so it exists only after both initialization steps have
			// run, and the private constructor leaves no other way to make one.
			Instance = new ALiYunMapProvider();
		}
	}
}
