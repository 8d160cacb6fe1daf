/*
 * Holds an axis-aligned rectangle as two corner points, and reads every edge, min/max value and
 * the center from those corners each time they are asked for. Zoom rescales this box in place
 * around its center, while Interset returns a new box for the overlap and Contain tests whether
 * one box lies inside another. The Min and Max values are read from the corners as given, and
 * nothing here reorders the corners.
 */
using System;

namespace GalbeRo.CommonTypes
{
    /// <summary>
    /// 矩形范围。LowerCorner为左下角（MinX, MinY），UpperCorner为右上角（MaxX, MaxY）；
    /// Y轴向上，所以Top为MaxY，Bottom为MinY
    /// </summary>
    public class BoundingBox
    {
        private Point2D lowerCorner;
        private Point2D upperCorner;

        /// <summary>
        /// 坐标系，如"urn:ogc:def:crs:EPSG::3857"；未知时为null
        /// </summary>
        public string CRS { get; set; }

        /// <summary>
        /// 左下角
        /// </summary>
        public Point2D LowerCorner
        {
            get { return lowerCorner; }
            // Point2D is a class, so the box keeps the caller's own instance, and later edits to
            // that point move this corner too.
            set { lowerCorner = value; }
        }

        /// <summary>
        /// 右上角
        /// </summary>
        public Point2D UpperCorner
        {
            get { return upperCorner; }
            set { upperCorner = value; }
        }

        public double MinX
        {
            get { return lowerCorner.X; }
        }

        public double MinY
        {
            get { return lowerCorner.Y; }
        }

        public double MaxX
        {
            get { return upperCorner.X; }
        }

        public double MaxY
        {
            get { return upperCorner.Y; }
        }

        public double Left
        {
            get { return MinX; }
        }

        public double Bottom
        {
            get { return MinY; }
        }

        public double Right
        {
            get { return MaxX; }
        }

        public double Top
        {
            get { return MaxY; }
        }

        /// <summary>
        /// 中心点，每次读取都新建
        /// </summary>
        public Point2D Center
        {
            // The center is the midpoint of each axis: for (0,0)-(4,2) it is (2,1).
            get { return new Point2D((MinX + MaxX) / 2, (MinY + MaxY) / 2); }
        }

        /// <summary>
        /// An empty box: both corners at (0, 0).
        /// </summary>
        public BoundingBox()
            : this(0, 0, 0, 0)
        {
        }

        /// <summary>
        /// 构造函数，参数顺序为左、下、右、上
        /// </summary>
        public BoundingBox(double minX, double minY, double maxX, double maxY)
            : this(minX, minY, maxX, maxY, null)
        {
        }

        /// <summary>
        /// 构造函数，参数顺序为左、下、右、上，最后为坐标系
        /// </summary>
        public BoundingBox(double minX, double minY, double maxX, double maxY, string crs)
        {
            lowerCorner = new Point2D(minX, minY);
            upperCorner = new Point2D(maxX, maxY);
            CRS = crs;
        }

        /// <summary>
        /// 以中心点为基准缩放本范围：宽和高都乘以factor，中心不变。例如Zoom(2)使范围的宽高各加倍
        /// </summary>
        public void Zoom(int factor)
        {
            Point2D center = Center;
            // For example, Zoom(2) on (0,0)-(4,2) gives center (2,1), halfWidth 4 and halfHeight
            // 2, so the box becomes (-2,-1)-(6,3). A factor of 0 shrinks both corners to the
            // center, and a negative factor puts the lower corner above and right of the upper
            // one.
            double halfWidth = (MaxX - MinX) / 2 * factor;
            double halfHeight = (MaxY - MinY) / 2 * factor;
            // New Point2D objects replace the old corners, so points read earlier from LowerCorner
            // or UpperCorner no longer follow this box.
            lowerCorner = new Point2D(center.X - halfWidth, center.Y - halfHeight);
            upperCorner = new Point2D(center.X + halfWidth, center.Y + halfHeight);
        }

        /// <summary>
        /// 求与另一范围的相交部分；不相交（或只接触边界、没有面积）时返回null。结果的坐标系取本范围的
        /// </summary>
        public BoundingBox Interset(BoundingBox other)
        {
            // The overlap keeps the larger of the two minimums and the smaller of the two
            // maximums. For example, (0,0)-(4,4) and (2,1)-(6,3) overlap in (2,1)-(4,3).
            double minX = Math.Max(MinX, other.MinX);
            double minY = Math.Max(MinY, other.MinY);
            double maxX = Math.Min(MaxX, other.MaxX);
            double maxY = Math.Min(MaxY, other.MaxY);
            // Boxes that only share an edge, such as (0,0)-(2,2) and (2,0)-(4,2), give minX = maxX
            // = 2 and so return null.
            if (minX >= maxX || minY >= maxY)
            {
                return null;
            }
            return new BoundingBox(minX, minY, maxX, maxY, CRS);
        }

        /// <summary>
        /// 本范围是否完全包含另一范围（边界重合也算包含）
        /// </summary>
        public bool Contain(BoundingBox other)
        {
            // An identical box counts as contained, and the CRS of the two boxes is not compared.
            return MinX <= other.MinX && MinY <= other.MinY && MaxX >= other.MaxX && MaxY >= other.MaxY;
        }
    }
}
