using System;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// marker 坐标 替换默认的PointLatLng
    /// </summary>
    [Serializable]
    public class Marker
    {
        /// <summary>
        /// 坐标点
        /// </summary>
        public PointLatLng Point;
        /// <summary>
        /// 样式
        /// </summary>
        public string Style;
        /// <summary>
        /// 文字
        /// </summary>
        public string Text;
    }
}
