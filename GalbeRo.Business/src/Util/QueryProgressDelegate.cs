/// <summary>
/// Reports the progress of a POI query: how many POIs were found so far, of how many in all
/// (0 when the total is not known yet). The query raises it from its worker thread; the map
/// tab shows the count.
/// </summary>
public delegate void QueryProgressDelegate(long completedCount, long total);
