/*
 * Carries the inputs for creating a download task: the data type, the geographic type, boundary
 * points, markers, a visual style, an XY bounding box, a starting level and a custom TileDB
 * storage directory. Every member is a plain field or property with no validation, so callers must
 * keep the values consistent themselves.
 */
using System.Collections.Generic;
using GalbeRo.CommonTypes;

namespace GalbeRo.Business.Download
{
    public class NewDownloadTaskParam
    {
        /// <summary>
        /// 要下载的数据类型
        /// </summary>
        public DownloadDataType DownloadDataType;
        /// <summary>
        /// 要下载数据的地理位置
        /// </summary>
        public DownloadGeoType DownloadGeoType;
        /// <summary>
        /// 要下载数据的边界点集合
        /// </summary>
        public List<PointLatLng> Bounaries;
        public List<Marker> Markers;
        /// <summary>
        /// 栅格数据时设置当前下载类型的显示样式信息
        /// </summary>
        public VisualStyle VisualStyle;


        /// <summary>
        /// Each bounding-box property reads and writes its own backing field without any checks, so
        /// a MinX greater than MaxX is accepted as given.
        /// </summary>
        private double _MinX;
        /// <summary>
        /// 要下载的XY轴上的最小值
        /// </summary>
        public double MinX { get { return _MinX; } set { _MinX = value; } }
        private double _MinY;
        /// <summary>
        /// 要下载的XY轴上的最小值
        /// </summary>
        public double MinY { get { return _MinY; } set { _MinY = value; } }
        private double _MaxX;
        /// <summary>
        /// 要下载的XY轴上的最大值
        /// </summary>
        public double MaxX { get { return _MaxX; } set { _MaxX = value; } }
        private double _MaxY;
        /// <summary>
        /// 要下载的XY轴上的最大值
        /// </summary>
        public double MaxY { get { return _MaxY; } set { _MaxY = value; } }
        /// <summary>
        /// 从此等级开始下载
        /// </summary>
        public double CurrentLevel { get { return _CurrentLevel; } set { _CurrentLevel = value; } }
        /// <summary>
        /// The level is stored as a double, so callers that need an integer level must convert it
        /// themselves.
        /// </summary>
        private double _CurrentLevel;

        /// <summary>
        /// This field backs StorageDir and is not exposed under any other name.
        /// </summary>
        private string _TileDBPath;
        /// <summary>
        /// 要下载的切片数据按TileDB存储时，自定义的存储路径
        /// </summary>
        public string StorageDir { get { return _TileDBPath; } set { _TileDBPath = value; } }
    }
}
