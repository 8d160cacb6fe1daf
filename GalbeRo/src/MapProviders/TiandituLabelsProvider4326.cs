/*
 * Serves the terrain labels in the geographic tile matrix set. One shared instance reports fixed
 * identity values and passes each tile request, unchanged, to GetTileImage4326 in the base class.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图(地形_注记) EPSG:4326: the terrain labels (cta), drawn over the terrain layer.
    /// </summary>
    public class TiandituLabelsProvider4326 : TiandituProviderBase4326
    {
        public static readonly TiandituLabelsProvider4326 Instance;

        /// <summary>
        /// A fixed literal, so Id stays the same in every run.
        /// </summary>
        readonly Guid id = new Guid("BCE8ECB5-B7E9-4D70-99B5-116509CC07D3");
        readonly string name = "TiandituLabels4326";
        readonly string cn = "天地图注记(地形)(4326)";

        static TiandituLabelsProvider4326()
        {
            // Runs once, on first use of the class; Instance is readonly, so it can be set only
            // here.
            Instance = new TiandituLabelsProvider4326();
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
        //是否空白地区不会返回数据，用于地形注记地图
        public override bool IsEmptyAreaNotReturnData
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// The labels tile (cta) from GetTileImage4326.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage4326(pos, zoom);
        }
    }
}
