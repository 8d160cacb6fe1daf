namespace GalbeRo.Util
{
    /// <summary>
    /// The kind of image a tile's bytes hold.
    /// </summary>
    public enum FileExtension
    {
        Jpg = 1,
        Bmp = 2,
        Png = 3,
    }
}
