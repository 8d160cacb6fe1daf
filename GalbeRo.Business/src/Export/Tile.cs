using System.Threading;

namespace GalbeRo.Business.Export
{
    /// <summary>
    /// 瓦片信息
    /// </summary>
    public class Tile
    {
        /// <summary>
        ///图片数据 
        /// </summary>
        public byte[] Data;
        /// <summary>
        /// x坐标
        /// </summary>
        public long X;
        /// <summary>
        /// Y坐标
        /// </summary>
        public long Y;
        /// <summary>
        /// 级别
        /// </summary>
        public int Z;
        /// <summary>
        /// 是否添加水印
        /// </summary>
        public bool  IsWaterMark;
        /// <summary>
        /// 线程同步
        /// </summary>
        public ManualResetEvent ManualEvent;
    }
}
