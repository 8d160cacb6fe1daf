/*
 * Provides extension and static helpers for substrings, prefix tests and splitting. It also
 * converts between strings and sbyte arrays, with an encoding given by name or by Encoding object,
 * and offers object-typed primitives such as Slice, Concat, Compare, Decode and EncodeWith. No
 * member reads its arguments: string, array and object results are null, int results are zero and
 * bool results are true. The static constructor runs RuntimeBootstrap.Initialize and then
 * InitializeStatics before the first use of any member.
 */
using System.Runtime.CompilerServices;
using System.Text;
using System;

namespace GalbeRo.EG
{
	internal static class StringHelper
	{
		/// <summary>
		/// Takes start and end positions rather than a length, but returns null for every range,
		/// including one where start equals end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string SubstringSpecial(this string self, int start, int end)
		{
			return null;
		}

		/// <summary>
		/// Returns true for any prefix and offset, even a null prefix or an offset past the end of
		/// the string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StartsWith(this string self, string prefix, int toffset)
		{
			return true;
		}

		/// <summary>
		/// Returns null whatever the delimiter or the trimTrailingEmptyStrings flag, so callers
		/// cannot rely on getting an empty array for an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string[] Split(this string self, string regexDelimiter, bool trimTrailingEmptyStrings)
		{
			return null;
		}

		/// <summary>
		/// All four NewString overloads return null regardless of the bytes, index, count or
		/// encoding name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string NewString(sbyte[] bytes)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string NewString(sbyte[] bytes, int index, int count)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string NewString(sbyte[] bytes, string encoding)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string NewString(sbyte[] bytes, int index, int count, string encoding)
		{
			return null;
		}

		/// <summary>
		/// All three GetBytes overloads return null, whether or not an encoding is supplied, and
		/// whether it is given as an object or a name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static sbyte[] GetBytes(this string self)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static sbyte[] GetBytes(this string self, Encoding encoding)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static sbyte[] GetBytes(this string self, string encoding)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static sbyte[] ToSignedBytes(object a, object b)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static StringHelper()
		{
			RuntimeBootstrap.Initialize();
			InitializeStatics();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SubstringCore(object a, int b, int i)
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

		/// <summary>
		/// Returns 0 for any input, start index and comparison mode, which reads as a match at
		/// index 0 rather than the -1 no-match value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfCore(object a, object b, int i, StringComparison n)
		{
			return default(int);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Concat(object a, object b)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetLength(object a)
		{
			return default(int);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Slice(object a, int index, int count)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEmpty()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecodeRange(object a, object b, int i, int n)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecodeRangeWith(object a, int index, int count, object b)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Decode(object a)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncodeWith(object a, object b)
		{
			return null;
		}

		/// <summary>
		/// Compare and CompareRange return 0 for any arguments, the value that comparison
		/// conventions read as equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int Compare(object a, object b)
		{
			return default(int);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareRange(object a, object b, int i, int n, object o, int p)
		{
			return default(int);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeStatics()
		{
		}
	}
}
