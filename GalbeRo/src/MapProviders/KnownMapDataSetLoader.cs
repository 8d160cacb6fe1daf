using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Loads the known map data sets that the SelvaNor 3D sources draw on, once per process.
    /// </summary>
    public static class KnownMapDataSetLoader
    {
        static readonly object sync = new object();
        static bool loaded;

        /// <summary>
        /// Loads the known data sets on the first call; later calls return at once. This build
        /// ships no data-set list (the sources pass their map codes and keys themselves), so the
        /// first call only records that loading has been done.
        /// </summary>
        public static void AutoLoad()
        {
            lock (sync)
            {
                if (loaded)
                {
                    return;
                }
                loaded = true;
            }
        }
    }
}
