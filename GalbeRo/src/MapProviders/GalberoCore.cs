using System;

namespace GalbeRo
{
    /// <summary>
    /// Tile arithmetic shared by sources whose servers count levels down from a top level.
    /// </summary>
    public static class GalberoCore
    {
        /// <summary>
        /// The value of the single bit that stands for a zoom level in a pyramid whose top level is
        /// maxZoom: 2 to the power (maxZoom - zoom). The servers that use it number their levels
        /// the same way (level = maxZoom - zoom); for example zoom 17 with maxZoom 19 gives 4.
        /// </summary>
        public static int BitNumberAtZoom(int zoom, int maxZoom)
        {
            return 1 << (maxZoom - zoom);
        }
    }
}
