namespace GalbeRo.Util
{
    /// <summary>
    /// A weather station with its position; KmlUtil.SavePoints writes its fields as the
    /// placemark's ExtendedData.
    /// </summary>
    public class WeatherStation : PointLatLngWithProperty
    {
        /// <summary>
        /// 站点名称
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 站点编码
        /// </summary>
        public string ICode { get; set; }

        /// <summary>
        /// 站类
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 站名
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// 所属地区
        /// </summary>
        public string SiteRegion { get; set; }

        /// <summary>
        /// 站点编号
        /// </summary>
        public string ICodeName { get; set; }

        /// <summary>
        /// 气象数据代码
        /// </summary>
        public string WMO { get; set; }

        /// <summary>
        /// 气象观测地面固定址撑的名词
        /// </summary>
        public string ObservationPostKindName { get; set; }

        /// <summary>
        /// 建站年月
        /// </summary>
        public string SetupYM { get; set; }

        /// <summary>
        /// 海拔高度
        /// </summary>
        public string Height { get; set; }

        /// <summary>
        /// 等级
        /// </summary>
        public string Leaval { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }
    }
}
