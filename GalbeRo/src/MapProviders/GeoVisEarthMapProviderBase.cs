/*
 * Abstract base for tile providers, holding a static key string that every subclass and instance
 * share. Its static constructor makes the CcHZl53jD call and then runs InitializeBase; under C#
 * rules it runs no later than the first construction of any subclass instance, such as the
 * Instance assignments in the derived static constructors. OnInitialized reports true, and Name,
 * Projection, Overlays and GetTileImage return null as written.
 */
using GalbeRo;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    public abstract class GeoVisEarthMapProviderBase : GalbeRoProvider
    {
        /// <summary>
        /// Public, static and writable: there is one value for the whole process, so setting it
        /// through any subclass changes it for all of them.
        /// </summary>
        public static string key;
        /// <summary>
        /// Private, so derived classes cannot read it, and a derived class with its own overlays
        /// field holds a separate one.
        /// </summary>
        private GalbeRoProvider[] overlays;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GeoVisEarthMapProviderBase()
        {
        }

        /// <summary>
        /// Reports true unconditionally, without consulting key or any other state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool OnInitialized()
        {
            return true;
        }

        public override string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// Derived classes shown here do not override Projection, so they inherit this null result.
        /// </summary>
        public override PureProjection Projection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }

        public override GalbeRoProvider[] Overlays
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static GeoVisEarthMapProviderBase()
        {
            // Runs before InitializeBase, as the first step of base type initialization.
            btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.CcHZl53jD();

            InitializeBase();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResetBase()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaseResource(int index)
        {
            return null;
        }

        /// <summary>
        /// Reports true regardless of state or of any earlier call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsBaseLoaded()
        {
            return true;
        }

        /// <summary>
        /// Also reports true unconditionally, so a caller that checks both flags always sees the
        /// base as loaded and ready.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsBaseReady()
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeBase()
        {
        }
    }
}
