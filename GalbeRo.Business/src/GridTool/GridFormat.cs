namespace GalbeRo.Business.GridTool
{
    /// <summary>
    /// 格网导出图片类型
    /// </summary> 
    public enum GridFormat
    {
        /// <summary>
        /// Numbers are set explicitly, so reordering members keeps each format's value.
        /// </summary>
        Png = 0,
        Jpeg = 1,
        GTiff = 2,
        Img = 3,
        Bmp = 4,
        Gif = 5,
        /// <summary>
        /// KML super-overlay (GDAL's KMLSUPEROVERLAY driver).
        /// </summary>
        Kml = 6,
        /// <summary>
        /// The export screen's site format; no raster driver writes it.
        /// </summary>
        IFlySite = 7,
        /// <summary>
        /// USGS ASCII DEM (GDAL's USGSDEM driver).
        /// </summary>
        Dem = 8,
        /// <summary>
        /// Arc/Info binary grid; GDAL reads it but writes none.
        /// </summary>
        AIG = 9,

        // The names the screens use for the same formats.
        PNG = Png,
        JPEG = Jpeg,
        BMP = Bmp,
        Tiff = GTiff,
        TIFF = GTiff,
        /// <summary>
        /// ERDAS Imagine (.img).
        /// </summary>
        Rasd_Imagine = Img
    }
}
