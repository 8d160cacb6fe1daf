/*
 * Describes the Yahoo satellite layer as a YahooMapProviderBase subclass with its own Id, Name and
 * CnName read from readonly fields. It inherits the base's projection, offset type and null
 * overlays. Its only instance is created by the static constructor and shared through Instance.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    ///     Yahoo Satellite map provider
    /// </summary>
    public class YahooSatelliteMapProvider : YahooMapProviderBase
    {
        public static readonly YahooSatelliteMapProvider Instance;

        /// <summary>
        /// Public and writable; since Instance is shared, a value set here is seen by every user of
        /// the provider.
        /// </summary>
        public string Version;

        private readonly Guid _guid;
        private readonly string _name;
        private readonly string _cnname;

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

        #region GetTileImage

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        #endregion

        #region | Constructor |

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private YahooSatelliteMapProvider()
        {
        }

        #endregion

        #region | Static Constructor |

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static YahooSatelliteMapProvider()
        {
            // The constructor is private, so this is the one place an instance is created.
            Instance = new YahooSatelliteMapProvider();
        }

        #endregion
    }
}
