namespace GalbeRo
{
    /// <summary>
    /// 地图控件配置基础类
    /// </summary>
    public class ConfigUser
    {
        /// <summary>
        /// The kind of map product the settings belong to.
        /// </summary>
        public enum ProductType
        {
            Mercator,
        }

        /// <summary>
        /// Settings of one product, with every value at its default until one is set.
        /// </summary>
        public ConfigUser(ProductType productType)
        {
        }

        #region 用户配置

        /// <summary>
        /// 百度地图开发密匙
        /// </summary>
        public string KeyBaidu { get; set; }
        /// <summary>
        /// 腾讯地图开发密匙
        /// </summary>
        public string KeyTencent { get; set; }
        /// <summary>
        /// 天地图开发密匙
        /// </summary>
        public string KeyTianditu { get; set; }
        /// <summary>
        /// Mapbox开发密匙API密钥令牌
        /// </summary>
        public string KeyMapbox { get; set; }
        /// <summary>
        /// 是否重复下载新的瓦片图，这对于更新地图有好处，也要注意下载图槽的设置
        /// </summary>
        public bool DownloadRepeat { get; set; }
        /// <summary>
        /// 当下载新的瓦片图时的重复的次数，设置为0可以直接替换，设置大于0可以保存以前的的，但是数量会增加，所以自己注意咯
        /// </summary>
        public int DownloadRepeatTimes { get; set; }
        /// <summary>
        /// 是否下载可能存在的瓦片图，可能存在的瓦片图是根据左下角或右上角瓦片图存在，目前经过一些测试，应该检查左下角和右上角都不行，所以建议一直使用true吧
        /// </summary>
        public bool DownloadNotExistTile { get; set; }

        /// <summary>
        /// The default point style is held as a colour string, a width and a value named PointA.
        /// Nothing here limits their ranges.
        /// </summary>
        public string PointColor { get; set; }
        public int PointWidth { get; set; }
        public int PointA { get; set; }

        /// <summary>
        /// Line and area styles repeat the point group and add a style string. Each group is set on
        /// its own, so changing one leaves the others untouched.
        /// </summary>
        public string LineColor { get; set; }
        public int LineWidth { get; set; }
        public int LineA { get; set; }
        public string LineStyle { get; set; }

        public string PolyColor { get; set; }
        public int PolyWidth { get; set; }
        public int PolyA { get; set; }
        public string PolyStyle { get; set; }



        /// <summary>
        /// The view centre is kept as two strings rather than numbers, so any reader must parse
        /// both and handle empty or malformed text before moving the map.
        /// </summary>
        public string CurrentCenterX { get; set; }
        public string CurrentCenterY { get; set; }



        public string LastSearchWord { get; set; }//上一次搜索的关键字

        /// <summary>
        /// The last location is also stored as strings, apart from the view centre.
        /// </summary>
        public string LastLocationX { get; set; }
        public string LastLocationY { get; set; }

        #endregion


        /// <summary>
        /// 是否不显示向导
        /// </summary>
        public bool DoNotShowWizard { get; set; }

        /// <summary>
        /// 读取配置文件
        /// </summary>
        public static ConfigUser LoadConfig()
        {
            return null;
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        public void SaveConfig()
        {
        }
    }
}
