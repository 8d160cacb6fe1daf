namespace GalbeRo.DataProviders
{
    /// <summary>
    /// 数据提供者的查询条件
    /// </summary>
    public class QueryCriterion
    {
        /// <summary>
        /// 是否把查询结果的坐标限制在经纬度范围内（Geometry.InRange）
        /// </summary>
        public bool EnableRange { get; set; }
    }
}
