/*
 * Supplies the vector-annotation layer in EPSG:4326 as one shared instance. Tile requests go
 * straight to the base class's 4326 routine, and the layer reports that empty areas return no
 * data.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图(矢量_注记) EPSG:4326
    /// </summary>
    public class TiandituAnnoMapProvider4326 : TiandituProviderBase4326
    {
        public static readonly TiandituAnnoMapProvider4326 Instance;

        readonly Guid id;
        readonly string name;
        readonly string cn;

        static TiandituAnnoMapProvider4326()
        {
            Instance = new TiandituAnnoMapProvider4326();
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
        /// Passes the tile position and zoom unchanged to the inherited EPSG:4326 routine and
        /// returns its image as is.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage4326(pos, zoom);
        }
    }
}
