namespace GalbeRo.Business.GridTool
{
    /// <summary>
    /// How a raster is resampled when it changes the coordinate system; the numbers are GDAL's
    /// GDALResampleAlg values.
    /// </summary>
    public enum ResampleFormat
    {
        GRA_NearestNeighbour = 0,
        GRA_Bilinear = 1,
        GRA_Cubic = 2,
        GRA_CubicSpline = 3,
        /// <summary>
        /// The export's default, bilinear.
        /// </summary>
        Bilinear = GRA_Bilinear
    }
}
