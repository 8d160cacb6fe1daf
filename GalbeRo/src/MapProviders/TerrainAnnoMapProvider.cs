/*
 * Describes a terrain-annotation layer as one shared provider instance built on
 * SolarGISMapProviderBase. It exposes its identity fields and an overlay array, and its tile
 * method yields no image.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 地形标注
    /// </summary>
    public class TerrainAnnoMapProvider : SolarGISMapProviderBase
    {
        public static readonly TerrainAnnoMapProvider Instance;

        readonly Guid id;
        readonly string name;
        readonly string cn;
        /// <summary>
        /// Overlays returns this array itself, so every caller shares the same array rather than a
        /// copy.
        /// </summary>
        private GalbeRoProvider[] _overlays;

        TerrainAnnoMapProvider() : base() 
        {
        }

        static TerrainAnnoMapProvider()
        {
            Instance = new TerrainAnnoMapProvider();
        }

        #region 属性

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
            get { return cn; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return _overlays; }
        }

        #endregion

        /// <summary>
        /// Returns null for every tile position and zoom level.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }
}
