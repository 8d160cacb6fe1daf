namespace GalbeRo.EG
{
    /// <summary>
    /// Reader of a Google Earth quadtree packet file (the q2 packet served by flatfile?q2-...),
    /// handed to GalbeRoProvider.GetGETileTerrainUsingHttp by the Google Earth sources. No member
    /// of it is called yet.
    /// </summary>
    public class Q2FileReader
    {
    }
}
