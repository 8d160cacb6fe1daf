using System.Collections.Generic;
using GalbeRo.CommonTypes;

namespace GalbeRo.GridSet
{
    /// <summary>
    /// 格网集的基类：按起点和格网大小把一个区域分成格网。构造时把起点、大小和区域记入
    /// Analyst.Grid的静态成员，然后调用Init建立格网，所以同一时刻只有最后构造的格网集的参数有效
    /// </summary>
    public abstract class IGridSet
    {
        /// <summary>
        /// Index of each cell already numbered, keyed by its column in the high and its row in the
        /// low 32 bits.
        /// </summary>
        private readonly Dictionary<long, int> indexes = new Dictionary<long, int>();

        /// <summary>
        /// 格网集
        /// </summary>
        /// <param name="orgin">格网起点坐标，为左上角坐标</param>
        /// <param name="gridSize">格网大小</param>
        /// <param name="rect">参与求格网集的区域范围</param>
        protected IGridSet(Point2D orgin, double gridSize, BoundingBox rect)
        {
            Analyst.Grid.OrginPoint = orgin;
            Analyst.Grid.Size = gridSize;
            Analyst.Grid.BoundRect = rect;
            Init();
        }

        /// <summary>
        /// 格网个数
        /// </summary>
        public abstract int GetCount();

        /// <summary>
        /// 取第index个格网，index从0到GetCount() - 1
        /// </summary>
        public abstract Analyst.Grid Get(int index);

        /// <summary>
        /// 建立格网，由构造函数调用
        /// </summary>
        public abstract void Init();

        /// <summary>
        /// 格网(x, y)在本格网集中的序号。格网按第一次求序号的先后编号，从0起，同一格网总得到同一序号，
        /// 所以对n个不同格网各求一次，序号正好是0到n - 1
        /// </summary>
        protected int GetIndex(int x, int y)
        {
            long key = ((long)x << 32) | (uint)y;
            int index;
            if (!indexes.TryGetValue(key, out index))
            {
                index = indexes.Count;
                indexes.Add(key, index);
            }
            return index;
        }
    }
}
