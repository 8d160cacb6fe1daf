/*
 * Declares the SolarGIS terrain provider, which reports its Id, Name and CnName from readonly
 * fields and shares one instance, created on first use of the type, through the static Instance
 * field.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    ///     SolarGIS terrain map provider
    /// </summary>
    public class TerrainMapProvider : SolarGISMapProviderBase
    {
        public static readonly TerrainMapProvider Instance;

        private readonly Guid _guid;
        private readonly string _name;
        private readonly string _cnname;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static TerrainMapProvider()
        {
            // Runs once before the type is first used; with a public constructor, Instance is the
            // shared instance but not necessarily the only one.
            Instance = new TerrainMapProvider();
        }

        /// <summary>
        /// These overrides replace the base members, so code holding a SolarGISMapProviderBase
        /// reference reads these values.
        /// </summary>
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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TerrainMapProvider()
        {
        }
    }
}
