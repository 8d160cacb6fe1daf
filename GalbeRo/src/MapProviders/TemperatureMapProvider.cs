/*
 * Supplies SolarGIS temperature tiles: GetTileImage fills the UrlFormat it inherits with the tile
 * position and zoom and passes the resulting string to GetTileImageUsingHttp. Id, Name and CnName
 * come from readonly fields, and a single shared instance is reached through Instance.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    ///     SolarGIS temperature map provider
    /// </summary>
    public class TemperatureMapProvider : SolarGISMapProviderBase
    {
        public static readonly TemperatureMapProvider Instance;

        private readonly Guid _guid;
        private readonly string _name;
        private readonly string _cnname;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static TemperatureMapProvider()
        {
            // The constructor is private, so this static initializer makes Instance the only
            // instance of the type.
            Instance = new TemperatureMapProvider();
        }

#region | Constructor |

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TemperatureMapProvider()
        {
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

#endregion

        #region GetTileImage

        /// <summary>
        /// Placeholder {0} takes pos.X, {1} pos.Y and {2} zoom; for example, a format ending in
        /// "{0}/{1}/{2}" turns tile (3, 5) at zoom 4 into ".../3/5/4".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The surface temperature layer (surface_temc) of the base's address.
            return GetTileImageUsingHttp(string.Format(UrlFormat, pos.X, pos.Y, zoom));
        }

        #endregion
    }
}
