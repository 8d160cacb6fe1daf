/*
 * Describes the Longnan provider of the SelvaNor 3D online family, reporting a fixed Guid, English
 * name and Chinese name through overridden properties; a static constructor builds the shared
 * Instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace GalbeRo.MapProviders
{
    public class SelvaNorLongnanMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorLongnanMapProvider Instance;

        /// <summary>
        /// The Guid is a literal, so Id stays the same on every run and for every instance.
        /// </summary>
        readonly Guid id = new Guid("F44AA87C-57B8-4038-B7B8-17353E7C6644");
        readonly string name = "SelvaNor (Longnan)";
        readonly string cnName = "SelvaNor (陇南)";

        static SelvaNorLongnanMapProvider()
        {
            Instance = new SelvaNorLongnanMapProvider();
        }

        #region IMapProvider 成员

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get { return cnName; }
        }

        #endregion

        #region Overrides of PureImageProxy

        /// <summary>
        /// Returns null for every position and zoom, so no tile image is produced here.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        #endregion
    }
}
