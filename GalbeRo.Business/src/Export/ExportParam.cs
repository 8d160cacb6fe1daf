using System;
using System.Collections.Generic;
using System.Drawing;
using GalbeRo.Business.GridTool;
using System.Drawing.Drawing2D;
using GalbeRo.Business.Download;
using GalbeRo.Util;

namespace GalbeRo.Business.Export
{
    /// <summary>
    /// Settings for one export run, filled before ExportTask starts; marked serializable so the
    /// whole set can be persisted or copied as one object.
    /// </summary>
    [Serializable]
    public class ExportParam
    {
        #region 地图瓦片操作
        /// <summary>
        /// 矩形区域
        /// </summary>
        public double RecX;
        /// <summary>
        /// 矩形区域
        /// </summary>
        public double RecY;
        /// <summary>
        /// 目标路径
        /// </summary>
        public string DstPath;
        /// <summary>
        /// 默认没有瓦片
        /// </summary>
        public byte[] notFoundTileData;
        #endregion
        /// <summary>
        /// 级别集合
        /// </summary>
        public List<int> Levels = new List<int>();
        /// <summary>
        /// 指定坐标系时采取的重采样方式
        /// </summary>
        public ResampleFormat ProjResample = ResampleFormat.Bilinear;
        /// <summary>
        /// 后台透明
        /// </summary>
        public bool IsBackgroundTranparent;
        /// <summary>
        /// 根据无效色构建垂直数据抽槽文件与水平数据抽槽文件
        /// </summary>
        public bool CreateMetaFile;
        /// <summary>
        /// 压缩
        /// </summary>
        public bool Compress;
        /// <summary>
        /// 压缩时选用的压缩级别
        /// </summary>
        public int CompressLevel;
        /// <summary>
        /// 导出类型 拼图模式 瓦片模式
        /// </summary>
        public ExportType ExportType;
        /// <summary>
        /// 性能指标：0.合并导出 1.多线程导出
        /// </summary>
        public int PerformanceIndex_MergeOrMulti;
        /// <summary>
        /// 根据配置获取保存的文件格式
        /// </summary>
        public SaveFormat SaveFormat;
        /// <summary>
        /// 导出图片的格式（拼接大图、栅格）
        /// </summary>
        public GridFormat GridFormat;
        /// <summary>
        /// 构建离线站点
        /// </summary>
        public bool IsBuildOfflineSite;
        /// <summary>
        /// 绘制覆盖图
        /// </summary>
        public bool IsDrawMarkers;
        /// <summary>
        /// 绘制标注文字
        /// </summary>
        public bool IsDrawMarkersText;
        /// <summary>
        /// 中心点标注类型
        /// </summary>
        public GalbeRoMarkerGoogleType MarkerType;
        /// <summary>
        /// 裁剪
        /// </summary>
        public bool IsClip;
        /// <summary>
        /// 预览
        /// </summary>
        public bool IsOfflineBrowse;
        /// <summary>
        /// Passed through to the exporter for building the offline site; only meaningful when
        /// IsBuildOfflineSite is set.
        /// </summary>
        public OfflineSiteJS OfflineSiteJS;
        /// <summary>
        /// 输出名字
        /// </summary>
        public string RootName;
        /// <summary>
        /// 图幅线
        /// </summary>
        public bool IsSheetLine;
        /// <summary>
        /// Consumed by the exporter; SplitStartCount below holds the split scroll position that
        /// goes with it.
        /// </summary>
        public bool IsSplit;
        /// <summary>
        /// Consumed by the exporter together with RectifyPosition, which picks the corner used for
        /// rectification.
        /// </summary>
        public bool Rectify;
        /// <summary>
        /// 校正类型 右上 左上 左下 右下
        /// </summary>
        public RectifyPosition RectifyPosition;
        /// <summary>
        /// 无效色
        /// </summary>
        public Color NoDataColor;

        /// <summary>
        /// 坐标系
        /// </summary>
        public string DstProjWkt;
        /// <summary>
        /// 拆分滚动条位置
        /// </summary>
        public int SplitStartCount;
        /// <summary>
        /// 线程数量
        /// </summary>
        public int ThreadsCount;
        /// <summary>
        /// Consumed by the exporter; no rule is enforced here on which SaveFormat values it applies
        /// to.
        /// </summary>
        public bool WorldFile;
        /// <summary>
        /// 导出色系 RGB YCbCr
        /// </summary>
        public string PhotoMetric;
    }
}
