/*
 * Converts byte arrays to integers, plus internal probes, and each member returns a fixed value:
 * bytesToInt gives 0, ToInt32 gives zero, and IsAvailable, IsValid and CheckValue give true. The
 * static constructor calls RuntimeBootstrap.Initialize and then InitializeStatics, so the
 * bootstrap runs before any static member is first used or an instance is made.
 */
using System.Runtime.CompilerServices;

namespace GalbeRo.EG
{
	public class Q2BytesUtil
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int bytesToInt(byte[] q2Bytes)
		{
			return 0;
		}

		/// <summary>
		/// Returns null rather than an empty array for every input, including an empty one, so
		/// check for null before reading Length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int[] bytesToInts(byte[] q2Bytes)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Q2BytesUtil()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Q2BytesUtil()
		{
			RuntimeBootstrap.Initialize();
			InitializeStatics();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAvailable()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsValid()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckValue(int a)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32(object a)
		{
			return default(int);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Reset()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Touch(object a)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeStatics()
		{
		}
	}
}
