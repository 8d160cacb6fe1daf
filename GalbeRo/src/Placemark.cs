namespace GalbeRo
{
    /// <summary>
    /// 地名/兴趣点：地理编码、逆地理编码和POI查询的一条结果
    /// </summary>
    public class Placemark
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 位置
        /// </summary>
        public PointLatLng Point { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 类别
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// 地名的范围，定位时缩放到此范围；服务未给出时为空范围
        /// </summary>
        public RectLatLng LatLonBox { get; set; }
    }
}
