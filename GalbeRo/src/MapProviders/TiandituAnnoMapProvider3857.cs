/*
 * Supplies the vector-annotation layer in EPSG:3857 as one shared instance. Tile requests go
 * straight to the base class's 3857 routine, and the layer reports that empty areas return no
 * data.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图(矢量_注记) EPSG:3857
    /// </summary>
    public class TiandituAnnoMapProvider3857 : TiandituProviderBase3857
    {
        public static readonly TiandituAnnoMapProvider3857 Instance;

        readonly Guid id;
        readonly string name;
        readonly string cn;

        /// <summary>
        /// Runs once before the type is first used, so Instance is set before any caller reads it.
        /// </summary>
        static TiandituAnnoMapProvider3857()
        {
            Instance = new TiandituAnnoMapProvider3857();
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
        //是否空白地区不会返回数据，用于矢量注记地图
        public override bool IsEmptyAreaNotReturnData
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Passes the position and zoom unchanged to the inherited 3857 routine and returns its
        /// image as is.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage3857(pos, zoom);
        }
    }
}
