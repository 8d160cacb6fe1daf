namespace GalbeRo.EG
{
    /// <summary>
    /// Reader of the content of a Google Earth quadtree packet (its node entries), handed to
    /// GalbeRoProvider.GetGETileTerrainUsingHttp by the Google Earth sources. No member of it is
    /// called yet.
    /// </summary>
    public class Q2ContentReader
    {
    }
}
