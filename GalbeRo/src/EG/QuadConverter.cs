/*
 * Converts a decimal string to a quad string, with element accessors (GetLength, GetValue, GetAt,
 * GetChar), builders (FromInt32, Append, Normalize) and readiness probes. Each value-returning
 * member yields a fixed result here: null for object and string results, zero or '\0' for numbers
 * and chars, and true for IsAvailable and IsValid. The static constructor runs
 * RuntimeBootstrap.Initialize before InitializeStatics, and the instance constructor does nothing.
 */
using System.Runtime.CompilerServices;

namespace GalbeRo.EG
{
	internal class QuadConverter
	{
		/// <summary>
		/// Returns null for any decStr, including null or empty, so callers must handle a null
		/// result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ToQuadString(string decStr)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string ConvertSegment(object a)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public QuadConverter()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static QuadConverter()
		{
			RuntimeBootstrap.Initialize();
			InitializeStatics();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetLength(object a)
		{
			return default(int);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetValue(object a)
		{
			return default(int);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAt(object a, int b)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Normalize(object a)
		{
			return null;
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
		internal static object FromInt32(int a)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static char GetChar(object a, int b)
		{
			return default(char);
		}

		/// <summary>
		/// Returns null rather than the extended value, so chaining its result into another Append
		/// passes null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Append(object a, char b)
		{
			return null;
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
