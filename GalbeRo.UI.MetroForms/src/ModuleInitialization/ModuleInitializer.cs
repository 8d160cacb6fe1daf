/*
 * Internal class whose static Initialize method, public constructor and static constructor all
 * have empty bodies and are marked NoInlining.
 */
namespace ModuleInitialization
{
	internal class ModuleInitializer
	{
		private static bool initialized;

		/// <summary>
		/// NoInlining keeps each call a real call into this method rather than merged into its
		/// caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ModuleInitializer()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static ModuleInitializer()
		{
		}
	}
}
