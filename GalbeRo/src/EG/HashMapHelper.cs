/*
 * Extension helpers over IDictionary, with a static constructor that runs
 * RuntimeBootstrap.Initialize before InitializeStatics. SetOfKeyValuePairs returns null here for
 * any dictionary.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace GalbeRo.EG
{
	internal static class HashMapHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static HashSet<KeyValuePair<TKey, TValue>> SetOfKeyValuePairs<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
		{
			return null;
		}

		/// <summary>
		/// Returns default(TValue) for any dictionary and key, present or not: null for a reference
		/// TValue, and zero for a value type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TValue GetValueOrNull<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
		{
			return default(TValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static HashMapHelper()
		{
			RuntimeBootstrap.Initialize();
			InitializeStatics();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeStatics()
		{
		}
	}
}
