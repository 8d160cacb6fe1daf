/*
 * Supplies a singleton styled map provider derived from BaiduMapProviderBase, with a public Style
 * string that callers can set on the shared instance. The static constructor makes the CcHZl53jD
 * call, runs LoadHelpers when IsLoaded reports true, then runs InitializeHelpers, and constructs
 * Instance last. The getters, GetTileImage, MakeUrl and the non-void helpers return fixed values
 * as written and ignore their arguments.
 */
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    public class BaiduStyleMapProvider : BaiduMapProviderBase
    {
        public static readonly BaiduStyleMapProvider Instance;
        /// <summary>
        /// Public and mutable on the one shared instance, so a value written here is seen by every
        /// user of Instance.
        /// </summary>
        public string Style;
        private readonly System.Guid id;
        private readonly string name;
        private readonly string cnName;

        /// <summary>
        /// Private, so Instance is the only way to obtain this provider.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private BaiduStyleMapProvider()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static BaiduStyleMapProvider()
        {
            btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.CcHZl53jD();

            // This test is not negated, so LoadHelpers runs exactly when IsLoaded is true, which
            // it always is as written; the order is therefore LoadHelpers, then InitializeHelpers.
            if (IsLoaded())
            {
                LoadHelpers();
            }
            InitializeHelpers();
            // Built last; an exception in either helper call leaves the type unusable, with
            // TypeInitializationException on every later access.
            Instance = new BaiduStyleMapProvider();
        }

        public override string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }

        public override string CnName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        /// <summary>
        /// Takes only position and zoom, with no third string argument as the hybrid and road
        /// providers' MakeUrl have, and returns null regardless of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string MakeUrl(GPoint pos, int zoom)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeHelpers()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResource(int index)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsLoaded()
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsReady()
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadHelpers()
        {
        }

        /// <summary>
        /// Answers true for any index, although GetResource returns null for the same index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasResource(int index)
        {
            return true;
        }

        /// <summary>
        /// Returns 0 for any pair of doubles, including NaN or infinite inputs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double Compute(double first, double second)
        {
            return 0;
        }

        /// <summary>
        /// Reports true for any two arguments, equal or not.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AreEqual(object first, object second)
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItem(object source, int index)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Combine(object first, object second)
        {
            return null;
        }

        /// <summary>
        /// Returns 0 for every position and max.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetTileNumber(GPoint pos, int max)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Join(object first, object second)
        {
            return null;
        }
    }
}
