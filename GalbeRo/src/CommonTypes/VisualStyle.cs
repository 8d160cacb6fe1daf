namespace GalbeRo.CommonTypes
{
    /// <summary>
    /// 瓦片的显示效果：反色，或亮度、对比度、伽马调整。默认值（Normal，亮度和对比度0，伽马1）表示原样显示
    /// </summary>
    public class VisualStyle
    {
        /// <summary>
        /// 显示模式
        /// </summary>
        public enum StyleMode
        {
            /// <summary>
            /// 原样显示，按亮度、对比度、伽马调整
            /// </summary>
            Normal,

            /// <summary>
            /// 反色
            /// </summary>
            Negative
        }

        /// <summary>
        /// 显示模式
        /// </summary>
        public StyleMode Style { get; set; }

        /// <summary>
        /// 亮度偏移
        /// </summary>
        public float BrightnessOffset { get; set; }

        /// <summary>
        /// 对比度
        /// </summary>
        public float ContrastOffset { get; set; }

        /// <summary>
        /// 伽马值，1表示不调整
        /// </summary>
        public float GammaValue { get; set; }

        /// <summary>
        /// 调整后的图像存为PNG（true）还是JPEG（false）
        /// </summary>
        public bool PngSaveFormat { get; set; }

        public VisualStyle()
        {
            GammaValue = 1;
        }
    }
}
