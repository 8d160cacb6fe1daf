/*
 * Describes the Zhaoqing provider of the SelvaNor 3D online family, reporting a fixed Guid,
 * English name and Chinese name through overridden properties; a static constructor builds the
 * shared Instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace GalbeRo.MapProviders
{
    public class SelvaNorZhaoqingMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorZhaoqingMapProvider Instance;

        /// <summary>
        /// The Guid is a literal, so Id stays the same on every run and for every instance.
        /// </summary>
        readonly Guid id = new Guid("D3E59B50-A81F-429d-8C61-92B508167769");
        readonly string name = "SelvaNor (Zhaoqing)";
        readonly string cnName = "SelvaNor (肇庆)";

        static SelvaNorZhaoqingMapProvider()
        {
            Instance = new SelvaNorZhaoqingMapProvider();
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
