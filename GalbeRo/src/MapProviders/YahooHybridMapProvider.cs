/*
 * Describes the Yahoo hybrid layer on top of YahooMapProviderBase, inheriting its Yahoo Mercator
 * projection and MapABC offset type. Besides the identity properties, it overrides
 * IsEmptyAreaNotReturnData to return true and exposes its own overlay array through Overlays in
 * place of the base's null. One instance, built by the static constructor behind a private
 * constructor, is shared through Instance.
 */
using System;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    /// <summary>
    ///     Yahoo HybridMap provider
    /// </summary>
    public class YahooHybridMapProvider : YahooMapProviderBase
    {
        public static readonly YahooHybridMapProvider Instance;

        /// <summary>
        /// Public and writable, so a value set on the shared Instance is seen by every other user
        /// of it.
        /// </summary>
        public string Version;

        private readonly Guid _guid;
        private readonly string _name;
        private readonly string _cnname;

        private GalbeRoProvider[] Overlays1;

#region | Constructor |

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private YahooHybridMapProvider()
        {
        }

        #endregion

        #region | Static  |

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static YahooHybridMapProvider()
        {
            Instance = new YahooHybridMapProvider();
        }

        #endregion

#region GalbeRo implementation

        public override Guid Id
        {
            get { return _guid; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get
            {
                return _cnname;
            }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            get { return true; }
        }

        /// <summary>
        /// Returns the Overlays1 array itself, not a copy, so elements a caller changes are seen by
        /// the provider.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get { return Overlays1; }
        }
		
		#endregion

        #region GetTileImage

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        #endregion

    }
}
