namespace GalbeRo
{
    /// <summary>
    /// A correction between two of the coordinate systems used by Chinese maps: WGS84 (GPS, no
    /// offset), GCJ-02 (the national offset of most Chinese maps) and BD-09 (Baidu's own offset).
    /// Each member names its source and its target.
    /// </summary>
    public enum RectifyType
    {
        WGS84ToGCJ02,
        WGS84ToBD09,
        GCJ02ToWGS84,
        GCJ02ToBD09,
        BD09ToWGS84,
        BD09ToGCJ02
    }
}
