namespace GalbeRo.CommonTypes
{
    /// <summary>
    /// The kind of data a download fetches besides map tiles: elevations, OpenStreetMap features,
    /// traffic.
    /// </summary>
    public enum DownloadDataType
    {
        Elevation = 0,
        OSM = 1,
        Traffic = 2
    }
}
