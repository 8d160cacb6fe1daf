/*
 * Supplies a singleton road map provider derived from BaiduMapProviderBase, together with a static
 * HybridUrlFormat string. Its static constructor runs InitializeHelpers once, then a do-while loop
 * that calls LoadHelpers, fills HybridUrlFormat from GetResource(37186) when IsReady is false, and
 * constructs Instance, repeating while IsLoaded is false. With IsReady and IsLoaded both returning
 * true as written, the loop body runs exactly once and HybridUrlFormat keeps its default null. The
 * remaining members return fixed values regardless of their arguments.
 */
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    public class BaiduRoadMapProvider : BaiduMapProviderBase
    {
        public static readonly BaiduRoadMapProvider Instance;
        /// <summary>
        /// Static readonly, so only this type's static constructor may assign it, and it is
        /// assigned only inside the IsReady branch below.
        /// </summary>
        public static readonly string HybridUrlFormat;
        public string Version;
        private readonly System.Guid id;
        private readonly string name;
        private readonly string cnName;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private BaiduRoadMapProvider()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static BaiduRoadMapProvider()
        {
            // First step of type initialization, ahead of InitializeHelpers and the loop.
            btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.CcHZl53jD();

            // Runs once, before the loop, whereas LoadHelpers runs again on every pass.
            InitializeHelpers();
            // A do-while body always runs at least once, so Instance is set even when IsLoaded is
            // true at the first check; each further pass would build a fresh instance and
            // overwrite the last one, which a static constructor may do to a static readonly
            // field.
            do
            {
                LoadHelpers();
                if (!IsReady())
                {
                    // The cast succeeds for null or a string and throws InvalidCastException for
                    // any other object, which would fail the whole type initializer; GetResource
                    // returns null as written, so a pass through here leaves the field null.
                    HybridUrlFormat = (string)GetResource(37186);
                }
                // Assigned inside the loop rather than after it, so the instance that remains
                // after initialization is the one built on the final pass.
                Instance = new BaiduRoadMapProvider();
            }
            while (!IsLoaded());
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string MakeUrl(GPoint pos, int zoom, string value)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadHelpers()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResource(int index)
        {
            return null;
        }

        /// <summary>
        /// Returning true ends the constructor's loop after its first pass; a false result would
        /// repeat LoadHelpers, the IsReady check and the construction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsLoaded()
        {
            return true;
        }

        /// <summary>
        /// Its true result keeps the HybridUrlFormat branch in the static constructor from running.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsReady()
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeHelpers()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetState()
        {
            return null;
        }

        /// <summary>
        /// Answers true for any index, while GetResource returns null for the same index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasResource(int index)
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double Compute(double first, double second)
        {
            return 0;
        }

        /// <summary>
        /// Reports true for any pair of arguments, since neither is inspected.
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
        /// Returns 0 for any position and any max.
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
