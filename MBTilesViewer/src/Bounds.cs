namespace MBTilesViewer
{
    /// <summary>
    /// A rectangle given by its edges, e.g. the longitude/latitude bounds in an MBTiles file's
    /// metadata.
    /// </summary>
    /// <typeparam name="T">The type of the edge values.</typeparam>
    public class Bounds<T>
    {
        /// <summary>
        /// The west edge (the least X, e.g. longitude).
        /// </summary>
        public T XMin { get; set; }

        /// <summary>
        /// The south edge (the least Y, e.g. latitude).
        /// </summary>
        public T YMin { get; set; }

        /// <summary>
        /// The east edge (the greatest X).
        /// </summary>
        public T XMax { get; set; }

        /// <summary>
        /// The north edge (the greatest Y).
        /// </summary>
        public T YMax { get; set; }
    }
}
