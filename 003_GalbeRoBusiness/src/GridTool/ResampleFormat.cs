namespace GalbeRo.Business.GridTool
{
    /// <summary>
    /// How an export resamples when it changes the coordinate system. Only what the build names so
    /// far; the export brings the rest.
    /// </summary>
    public enum ResampleFormat
    {
        Bilinear = 0
    }
}
