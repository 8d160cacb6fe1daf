/*
 * Presents the Yahoo road map as a provider with a fixed identity, set in its private constructor,
 * and a single shared Instance. Tiles are not fetched here: GetTileImage forwards each request to
 * YahooChinaMapProvider.Instance, while the projection and offset type come from
 * YahooMapProviderBase.
 */
using System;
using GalbeRo.Projections;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    /// <summary>
    ///     Yahoo Roadmap provider
    /// </summary>
    public class YahooMapProvider : YahooMapProviderBase
    {
        public static readonly YahooMapProvider Instance;

        public string Version;

        private readonly Guid _guid;
        private readonly string _name;
        private readonly string _cnname;

        #region | Constructor |

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private YahooMapProvider()
        {
            // The GUID is a literal, so Id is the same on every run; the name and Chinese display
            // name are fixed the same way and, being readonly, cannot change after construction.
            _guid = new Guid("EC14015C-B303-406E-B927-17FDB45E9B4B");
            _name = "YahooMap";
            _cnname = "雅虎街道图";
        }

        #endregion

        #region | Static Constructor |

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static YahooMapProvider()
        {
            Instance = new YahooMapProvider();
        }

        #endregion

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

        /// <summary>
        /// pos and zoom pass through unchanged, so the returned image, including a null one, is
        /// whatever the other provider gives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The street map ("t=m") of the Yahoo China servers, as its YahooChina sibling reads it.
            return YahooChinaMapProvider.Instance.GetTileImage(pos, zoom);
        }

        #endregion
    }
}
