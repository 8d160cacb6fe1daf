using GalbeRo.CommonTypes;

namespace GalbeRo.GridSet.Analyst
{
    /// <summary>
    /// 格网。格网(x, y)的中心在起点右方x个、上方y个格网大小处（y向下为负），边界在中心两侧各半个格网大小。
    /// 静态成员是当前格网集的起点、大小和区域，由格网集构造时设置
    /// </summary>
    public class Grid
    {
        /// <summary>
        /// 当前格网集的起点（左上角）
        /// </summary>
        public static Point2D OrginPoint;

        /// <summary>
        /// 当前格网集的格网大小
        /// </summary>
        public static double Size;

        /// <summary>
        /// 当前格网集的区域范围
        /// </summary>
        public static BoundingBox BoundRect;

        /// <summary>
        /// Column, row, and the running number the cell was built with.
        /// </summary>
        private readonly int x;
        private readonly int y;
        private readonly int index;

        public Grid(int x, int y, int index)
        {
            this.x = x;
            this.y = y;
            this.index = index;
        }

        /// <summary>
        /// 本格网的范围
        /// </summary>
        /// <param name="orgin">起点</param>
        /// <param name="size">格网大小</param>
        public BoundingBox GetBounds(Point2D orgin, double size)
        {
            double centerX = orgin.X + x * size;
            double centerY = orgin.Y + y * size;
            double half = size / 2;
            return new BoundingBox(centerX - half, centerY - half, centerX + half, centerY + half);
        }
    }
}
