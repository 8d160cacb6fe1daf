namespace GalbeRo.Util
{
    /// <summary>
    /// 地图单位：坐标系线性单位的长度（米），取整数部分
    /// </summary>
    public enum MapUnit
    {
        /// <summary>
        /// 米
        /// </summary>
        Meter = 1
    }
}
