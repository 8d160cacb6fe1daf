/*
 * Describes the Tianjin provider of the SelvaNor 3D online family, reporting a fixed Guid, English
 * name and Chinese name through overridden properties; a static constructor builds the shared
 * Instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace GalbeRo.MapProviders
{
    public class SelvaNorTianjinMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorTianjinMapProvider Instance;

        /// <summary>
        /// The Guid is a literal, so Id stays the same on every run and for every instance.
        /// </summary>
        readonly Guid id = new Guid("11CFCDD6-AF4A-4c2a-90FE-3A8053C8DA8C");
        readonly string name = "SelvaNor (Tianjin)";
        readonly string cnName = "SelvaNor (天津)";

        static SelvaNorTianjinMapProvider()
        {
            Instance = new SelvaNorTianjinMapProvider();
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
