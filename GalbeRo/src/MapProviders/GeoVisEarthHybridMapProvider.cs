/*
 * Supplies a singleton hybrid tile provider derived from GeoVisEarthMapProviderBase, with a
 * composite format string for its tile address. The static constructor makes the CcHZl53jD call,
 * calls IsLoaded and discards the result, and runs LoadHelpers and InitializeHelpers only when
 * IsReady is false, before it constructs Instance. Id returns the private id field; the other
 * getters, GetTileImage, MakeUrl and the non-void helpers return fixed values as written.
 */
using GalbeRo.Util;
using System;

namespace GalbeRo.MapProviders
{
    public class GeoVisEarthHybridMapProvider : GeoVisEarthMapProviderBase
    {
        public static readonly GeoVisEarthHybridMapProvider Instance;
        private readonly System.Guid id;
        private readonly string name;
        private readonly string cnName;
        /// <summary>
        /// Separate from the base class's private overlays field of the same name; each class sees
        /// only its own.
        /// </summary>
        private GalbeRoProvider[] overlays;
        /// <summary>
        /// Composite format with five slots: {3} follows the host prefix, {0}/{1}/{2} are the path
        /// segments after the cia layer, and {4} is the token value; for example, arguments 3, 6,
        /// 2, 1 and t give host suffix 1, path cia/3/6/2 and token=t. Being const, the value is
        /// compiled into every caller that uses it.
        /// </summary>
        public const string UrlFormat = "https://tiles{3}.geovisearth.com/base/v1/cia/{0}/{1}/{2}?format=webp&tmsIds=w&token={4}";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private GeoVisEarthHybridMapProvider()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static GeoVisEarthHybridMapProvider()
        {
            btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.CcHZl53jD();

            // The result is discarded, so this call does not affect the branch below.
            IsLoaded();
            // IsReady returns true as written, so both helper calls are skipped and the
            // constructor goes straight to building Instance.
            if (!IsReady())
            {
                LoadHelpers();
                InitializeHelpers();
            }
            Instance = new GeoVisEarthHybridMapProvider();
        }

        /// <summary>
        /// Returns the stored field directly; being readonly, it can only be set by a constructor
        /// of this class.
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetState()
        {
            return null;
        }

        /// <summary>
        /// Returns 0 for any position and max, since neither is read.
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
