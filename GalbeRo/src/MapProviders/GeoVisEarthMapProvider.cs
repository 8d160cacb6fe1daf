/*
 * Supplies a singleton imagery tile provider derived from GeoVisEarthMapProviderBase, with a
 * composite format string for its tile address. The static constructor makes the CcHZl53jD call,
 * skips LoadHelpers because IsLoaded returns true, runs InitializeHelpers and constructs Instance
 * last. Id returns the stored id field; the other getters and methods return fixed values as
 * written.
 */
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    public class GeoVisEarthMapProvider : GeoVisEarthMapProviderBase
    {
        public static readonly GeoVisEarthMapProvider Instance;
        private readonly System.Guid id;
        private readonly string name;
        private readonly string cnName;
        /// <summary>
        /// Same slot layout as the hybrid format, but with the img layer and no tmsIds parameter:
        /// arguments 4, 9, 5, 2 and t give host suffix 2, path img/4/9/5 and token=t.
        /// </summary>
        public const string UrlFormat = "https://tiles{3}.geovisearth.com/base/v1/img/{0}/{1}/{2}?format=webp&token={4}";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private GeoVisEarthMapProvider()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static GeoVisEarthMapProvider()
        {
            btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.CcHZl53jD();

            // Negated test: with IsLoaded true, LoadHelpers does not run, while InitializeHelpers
            // below always does.
            if (!IsLoaded())
            {
                LoadHelpers();
            }
            InitializeHelpers();
            // Built after helper setup, so a failure in InitializeHelpers leaves Instance
            // unassigned and the type unusable.
            Instance = new GeoVisEarthMapProvider();
        }

        /// <summary>
        /// Returns the readonly field as stored, with no lookup.
        /// </summary>
        public override System.Guid Id
        {
            get { return id; }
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
        internal static void InitializeHelpers()
        {
        }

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
