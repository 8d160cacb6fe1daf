namespace GalbeRo.GridSet
{
    /// <summary>
    /// 数学常量
    /// </summary>
    public static class MathUtil
    {
        /// <summary>
        /// 比较浮点数时的容差
        /// </summary>
        public const double eps = 1e-10;
    }
}
