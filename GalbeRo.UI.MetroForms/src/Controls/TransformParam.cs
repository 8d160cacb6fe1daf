using GalbeRo.Business.GridTool;

namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// Plain holder of one grid conversion job; it has no behaviour, so the fields hold whatever
    /// the caller last assigned.
    /// </summary>
    public class TransformParam
    {
        /// <summary>
        /// A format conversion of srcFile into dstFile, written as dstFormat by formatTool.
        /// </summary>
        public TransformParam(string srcFile, string dstFile, GridFormat dstFormat, GDALTool formatTool)
        {
            SrcFile = srcFile;
            DstFile = dstFile;
            DstFormat = dstFormat;
            FormatTool = formatTool;
        }

        /// <summary>
        /// Output file path for the converted grid.
        /// </summary>
        internal protected string DstFile;
        internal protected GridFormat DstFormat;
        /// <summary>
        /// 输出投影
        /// </summary>
        internal protected string DstProj;

        /// <summary>
        /// 格式转换工具类
        /// </summary>
        internal protected GDALTool FormatTool;

        /// <summary>
        /// Whether the conversion succeeded; Msg carries the accompanying text.
        /// </summary>
        internal protected bool IsSuc;

        internal protected string Msg;

        /// <summary>
        /// 投影转换工具类
        /// </summary>
        internal protected GDALTool ProjTool;

        /// <summary>
        /// 重采样方式
        /// </summary>
        internal protected ResampleFormat Resample;

        /// <summary>
        /// 输入SRS
        /// </summary>
        internal protected string SrcPrj;

        /// <summary>
        /// 输入文件
        /// </summary>
        internal protected string SrcFile;
    }
}
