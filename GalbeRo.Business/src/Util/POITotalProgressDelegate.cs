/// <summary>
/// Reports the total progress of a POI query over the blocks of a large area, in per cent. The
/// query raises it from its worker thread.
/// </summary>
public delegate void POITotalProgressDelegate(int progress);
