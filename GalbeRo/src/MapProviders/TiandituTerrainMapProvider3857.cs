/*
 * Supplies the terrain-shading layer in EPSG:3857 as one shared instance. Identity comes from
 * readonly fields, empty areas are reported as returning no data, and tiles are fetched by the
 * inherited 3857 routine.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图(地形晕染) EPSG:3857
    /// </summary>
    public class TiandituTerrainMapProvider3857 : TiandituProviderBase3857
    {
        public static readonly TiandituTerrainMapProvider3857 Instance;

        readonly Guid id;
        readonly string name;
        readonly string cn;

        static TiandituTerrainMapProvider3857()
        {
            Instance = new TiandituTerrainMapProvider3857();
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
        //是否空白地区不会返回数据
        public override bool IsEmptyAreaNotReturnData
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Forwards the position and zoom unchanged, so tile addressing here depends entirely on
        /// the base class.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage3857(pos, zoom);
        }
    }
}
