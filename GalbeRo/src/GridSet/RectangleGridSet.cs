/*
 * Builds a rectangular set of grid cells that covers a bounding box, reading the origin, cell size
 * and bounds from static members of Analyst.Grid. Init finds the first column and row, sizes both
 * arrays with XCount and YCount, and fills them with the same Grid objects. GetCount and Get read
 * the flat array, so Init must run before them.
 */
using GalbeRo.CommonTypes;
using System;

namespace GalbeRo.GridSet
{
    /// <summary>
    /// 矩形网格集对象
    /// </summary>
    public class RectangleGridSet : IGridSet
    {
        /// <summary>
        /// grids is indexed by column offset and row offset from the first cell. gridAry positions
        /// come from GetIndex.
        /// </summary>
        Analyst.Grid[,] grids;
        Analyst.Grid[] gridAry;
        /// <summary>
        /// 格网集
        /// </summary>
        /// <param name="orgin">格网起点坐标，为左上角坐标</param>
        /// <param name="gridSize">格网大小</param>
        /// <param name="rect">参与求格网集的区域范围</param>
        public RectangleGridSet(Point2D orgin, double gridSize, BoundingBox rect)
            : base(orgin, gridSize, rect)
        {
        }

        public override int GetCount()
        {
            return gridAry.Length;
        }

        /// <summary>
        /// Column count is the rounded column of MaxX, minus that of MinX, plus one when MaxX
        /// passes maxX. Math.Round rounds halves to even. Origin X 0, Size 10, MinX 2, MaxX 27: 1,
        /// then 3 plus 1, giving 3.
        /// </summary>
        private int XCount()
        {
            double minX = Analyst.Grid.OrginPoint.X - Analyst.Grid.Size / 2;
            double maxX = Analyst.Grid.OrginPoint.X + Analyst.Grid.Size * 0.5 -
                Math.Sign(Analyst.Grid.Size) * ((Math.Abs(Analyst.Grid.Size) * 0.5 - MathUtil.eps) * 2);
            int xCount = (int)Math.Round((Analyst.Grid.BoundRect.MinX - minX) / Analyst.Grid.Size);
            int tempCount = (int)Math.Round((Analyst.Grid.BoundRect.MaxX - minX) / Analyst.Grid.Size);
            if (Analyst.Grid.BoundRect.MaxX > maxX)
                tempCount++;

            return tempCount - xCount;
        }

        /// <summary>
        /// Mirror of XCount for rows, rounding from maxY and adding one when MaxY is below minY.
        /// </summary>
        private int YCount()
        {
            double minY = Analyst.Grid.OrginPoint.Y + Analyst.Grid.Size / 2;
            double maxY = Analyst.Grid.OrginPoint.Y - Analyst.Grid.Size * 0.5 +
                Math.Sign(Analyst.Grid.Size) * (Math.Abs(Analyst.Grid.Size) * 0.5 - MathUtil.eps) * 2;
            int yCount = (int)Math.Round((Analyst.Grid.BoundRect.MinY - maxY) / Analyst.Grid.Size);
            int tempCount = (int)Math.Round((Analyst.Grid.BoundRect.MaxY - maxY) / Analyst.Grid.Size);
            if (Analyst.Grid.BoundRect.MaxY < minY)
                tempCount++;

            return tempCount - yCount;
        }

        public override Analyst.Grid Get(int index)
        {
            return gridAry[index];
        }
        public override void Init()
        {
            double minX = Analyst.Grid.OrginPoint.X - Analyst.Grid.Size / 2;
            double minY = Analyst.Grid.OrginPoint.Y + Analyst.Grid.Size / 2;
            double maxX = Analyst.Grid.OrginPoint.X - Analyst.Grid.Size * 0.5 +
                Math.Sign(Analyst.Grid.Size) * (Math.Abs(Analyst.Grid.Size) * 0.5 - MathUtil.eps) * 2;
            double maxY = Analyst.Grid.OrginPoint.Y - Analyst.Grid.Size * 0.5 +
                Math.Sign(Analyst.Grid.Size) * Math.Abs(Analyst.Grid.Size) * 0.5;

            // The first column is the rounded column of MinX. With Size of zero or less, the row
            // loop below never meets its exit test.
            int i = (int)Math.Round((Analyst.Grid.BoundRect.MinX - minX) / Analyst.Grid.Size);
            int xCount = 0, yCount = 0;
            xCount = i;

            // Starts at the rounded row of MinY and steps back one cell at a time until the cell
            // edge lies at or below MaxY.
            i = (int)Math.Round((Analyst.Grid.BoundRect.MinY - maxY) / Analyst.Grid.Size);
            for (; ; )
            {
                if (maxY + Analyst.Grid.Size * i <= Analyst.Grid.BoundRect.MaxY)
                {
                    yCount = i;
                    break;
                }
                i -= Math.Sign(Analyst.Grid.Size);
            }

            // XCount and YCount read only static state, so the repeated calls here and in the loop
            // tests give the same values.
            grids = new Analyst.Grid[XCount(), YCount()];
            gridAry = new Analyst.Grid[XCount() * YCount()];
            int index = 0;
            for (int row = 0; row < XCount(); row++)
            {
                for (int col = 0; col < YCount(); col++)
                {
                    int x = xCount + row;
                    int y = yCount + col;
                    grids[row, col] = new Analyst.Grid(x, y, index++);
                    // gridAry is filled through GetIndex of the absolute x and y, so its order
                    // follows that mapping, not the running index.
                    gridAry[GetIndex(x, y)] = grids[row, col];
                }
            }
        }
    }
}
