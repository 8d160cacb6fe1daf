namespace GalbeRo.Business.Download
{
    /// <summary>
    /// How far the tiles of a task's levels are from complete.
    /// </summary>
    public class MapLevelInfo
    {
        /// <summary>
        /// The tiles not stored: failed, missing at the source or not fetched yet.
        /// </summary>
        public long LackPiccount { get; set; }
    }
}
