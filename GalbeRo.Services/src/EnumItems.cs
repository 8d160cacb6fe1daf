namespace GalbeRo.Services
{
    /// <summary>
    /// Named value sets of the server's store.
    /// </summary>
    public class EnumItems
    {
        /// <summary>
        /// Map vendors whose online tiles are asked for with an API key of the server's own. A
        /// provider setting of the store named after one (setting/@name, any case) carries the key
        /// in its apikey element; ConfigManager keeps one entry per vendor.
        /// </summary>
        public enum MapProvider
        {
            /// <summary>
            /// Tianditu, whose tile addresses take the key as tk.
            /// </summary>
            Tianditu
        }
    }
}
