/*
 * Supplies one shared hybrid map tile provider derived from BaiduMapProviderBase, built once by
 * the static constructor and exposed through Instance. The static constructor first makes the
 * CcHZl53jD call, then runs the helper checks, and constructs the instance only after that, so
 * helper setup always comes before the singleton exists. The getters, GetTileImage, MakeUrl and
 * every non-void helper each return a fixed value as written (null, true or 0), whatever their
 * arguments.
 */
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    public class BaiduBigFontHybridMapProvider : BaiduMapProviderBase
    {
        /// <summary>
        /// The single shared instance; being static readonly, only the static constructor can
        /// assign it, and no code can replace it afterwards.
        /// </summary>
        public static readonly BaiduBigFontHybridMapProvider Instance;
        /// <summary>
        /// Public and writable by any caller, unlike the readonly id, name and cnName, which only a
        /// constructor of this class can set.
        /// </summary>
        public string Version;
        private readonly System.Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;

        /// <summary>
        /// Private, so outside code cannot call new on this type and must go through Instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private BaiduBigFontHybridMapProvider()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static BaiduBigFontHybridMapProvider()
        {
            // Called first, ahead of the loaded check and the Instance assignment.
            btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.CcHZl53jD();

            // IsLoaded returns true as written, so this negated test is false and LoadHelpers is
            // skipped; InitializeHelpers below still runs unconditionally.
            if (!IsLoaded())
            {
                LoadHelpers();
            }
            InitializeHelpers();
            // Built last, after helper setup; if any step above throws, the type initializer fails
            // and every later use of this type raises TypeInitializationException.
            Instance = new BaiduBigFontHybridMapProvider();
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
        private string MakeUrl(GPoint pos, int zoom, string value)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeHelpers()
        {
        }

        /// <summary>
        /// Returns null for any index, even one for which HasResource answers true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResource(int index)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsReady()
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsLoaded()
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadHelpers()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetState()
        {
            return null;
        }

        /// <summary>
        /// Answers true for any index, including negative ones, so a caller that checks this before
        /// casting GetResource's result still receives null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasResource(int index)
        {
            return true;
        }

        /// <summary>
        /// Returns 0 for any pair of doubles, including NaN or infinite inputs, since neither
        /// argument is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double Compute(double first, double second)
        {
            return 0;
        }

        /// <summary>
        /// Reports true for any pair, including one null and one non-null argument, because neither
        /// argument is inspected.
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
        /// Returns 0 for every position and every max, including a max of 0 or below, since neither
        /// argument is read.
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
