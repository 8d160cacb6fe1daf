namespace GalbeRo.CommonTypes.AGS
{
    /// <summary>
    /// 范围矩形，对应ArcGIS缓存conf.cdi中的EnvelopeN元素，单位为缓存坐标系的单位
    /// </summary>
    public class EnvelopeN
    {
        public double XMin { get; private set; }

        public double YMin { get; private set; }

        public double XMax { get; private set; }

        public double YMax { get; private set; }

        /// <summary>
        /// 宽度：XMax - XMin
        /// </summary>
        public double Width
        {
            get { return XMax - XMin; }
        }

        /// <summary>
        /// 高度：YMax - YMin
        /// </summary>
        public double Height
        {
            get { return YMax - YMin; }
        }

        /// <summary>
        /// The same rectangle as a BoundingBox (a tiling scheme's FullExtent)
        /// </summary>
        public BoundingBox ToBoundingBox()
        {
            return new BoundingBox(XMin, YMin, XMax, YMax);
        }

        public EnvelopeN(double xMin, double yMin, double xMax, double yMax)
        {
            XMin = xMin;
            YMin = yMin;
            XMax = xMax;
            YMax = yMax;
        }
    }
}
