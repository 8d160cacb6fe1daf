namespace GalbeRo.Business.Export
{
    /// <summary>
    /// What an export makes of a task's tiles. The export screen offers Tile, Map,
    /// MultitemperalMap, MtvMap, SplicedMap, Photo, Kmz, Dem, Rangeimage, Grid and Vector (the
    /// download screen Map to Kmz); the Exporter writes each of them except MultitemperalMap and
    /// Dem. The other values are named by the screens' older lists and by the task list; the
    /// Exporter makes none of them. Multi and Rectify are the two kinds of run of an Exporter.
    /// </summary>
    public enum ExportType
    {
        None = 0,
        /// <summary>
        /// 瓦片：每张瓦片一个文件，目录为 级别/列(x)/行(y).扩展名
        /// </summary>
        Tile,
        /// <summary>
        /// 拼接大图：每个级别一幅图，覆盖任务范围的整张瓦片，附世界文件与元数据
        /// </summary>
        Map,
        /// <summary>
        /// 多时相地图：需要同一范围多个时相的影像，任务只有一个时相，不导出
        /// </summary>
        MultitemperalMap,
        /// <summary>
        /// MBTiles 数据库（*.mbtiles），供 MBTiles 浏览器打开
        /// </summary>
        MtvMap,
        /// <summary>
        /// 拼接图：每个级别一幅图，按任务矩形范围精确裁切，附世界文件与元数据
        /// </summary>
        SplicedMap,
        /// <summary>
        /// 相片：每个级别一幅按任务矩形裁切的 JPEG 图片
        /// </summary>
        Photo,
        /// <summary>
        /// KMZ：谷歌地球图层，每张瓦片一个地面叠加层，按级别分区显示
        /// </summary>
        Kmz,
        /// <summary>
        /// 高程：任务的瓦片是影像，没有高程，不导出（且需要授权）
        /// </summary>
        Dem,
        /// <summary>
        /// 范围影像：按任务范围（多边形边界或矩形）裁切，范围外透明或为无效色
        /// </summary>
        Rangeimage,
        /// <summary>
        /// 栅格：GeoTIFF（或 Erdas Imagine）栅格，内含坐标系与概略（金字塔）
        /// </summary>
        Grid,
        /// <summary>
        /// 矢量：任务范围、各级别瓦片格网与标注点的 Shapefile
        /// </summary>
        Vector,
        GEarthKmz,
        Excel2007,
        Excel,
        IphoneDb,
        GlobalMapperDb,
        Html,
        Html9,
        AZInternetMap,
        ArcGISServer,
        GeoServer,
        OfflinePack,
        Kml,
        DownloadMap,
        WMSMap,
        Para,
        OzfOVL,
        JpgEx,
        ArcGis,
        /// <summary>
        /// An Exporter's run over the chosen levels.
        /// </summary>
        Multi,
        /// <summary>
        /// An Exporter's run that moves the export to given coordinates (the rectify option, which
        /// needs a licence).
        /// </summary>
        Rectify
    }

    /// <summary>
    /// The file format an export saves by configuration. No caller names a value: the export
    /// screen sets the format through ExportParam.GridFormat.
    /// </summary>
    public enum SaveFormat
    {
    }

    /// <summary>
    /// The point of an export that the rectify option places at the given coordinates.
    /// </summary>
    public enum RectifyPosition
    {
        Center = 0,
        TopLeft = 1,
        Bottom = 2
    }

    /// <summary>
    /// Why an export run ended early.
    /// </summary>
    public enum StopType
    {
        /// <summary>
        /// Not stopped.
        /// </summary>
        None = 0,
        /// <summary>
        /// The user stopped it.
        /// </summary>
        ByUserStop = 1
    }

    /// <summary>
    /// The script settings of an offline site built by an export (ExportParam.IsBuildOfflineSite,
    /// which the export screen never turns on for the export types it offers).
    /// </summary>
    public class OfflineSiteJS
    {
    }
}
