namespace GalbeRo.Util
{
    /// <summary>
    /// 常量
    /// </summary>
    public static class StuffConstants
    {
        /// <summary>
        /// 地球半径（米），WGS84长半轴
        /// </summary>
        public const double R_EARTH = 6378137.0;
    }
}
