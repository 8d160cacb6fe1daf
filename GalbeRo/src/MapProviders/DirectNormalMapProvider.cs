/*
 * Declares the SolarGIS direct normal provider as a subclass of SolarGISMapProviderBase. Id, Name
 * and CnName each return a readonly field, and one shared instance is reached through the static
 * Instance field.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    ///     SolarGIS direct normal map provider
    /// </summary>
    public class DirectNormalMapProvider : SolarGISMapProviderBase
    {
        public static readonly DirectNormalMapProvider Instance;

        private readonly Guid _guid;
        private readonly string _name;
        private readonly string _cnname;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static DirectNormalMapProvider()
        {
            // The static constructor runs once, before the type is first used, so Instance is
            // built a single time; because the constructor is public, further instances can still
            // be created elsewhere.
            Instance = new DirectNormalMapProvider();
        }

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
        public DirectNormalMapProvider()
        {
        }
    }
}
