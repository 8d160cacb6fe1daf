using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Fixed sizes used by the SelvaNor land-survey (二调) sources.
    /// </summary>
    public static class Defaults
    {
        /// <summary>
        /// Size of one tile in the server's map units (256); the sources step rows by it.
        /// </summary>
        public static readonly int EduSandhiImageWidget = 256;

        /// <summary>
        /// Size of one tile in the server's map units (256); the sources step columns by it.
        /// </summary>
        public static readonly int EduSandhiImageHeight = 256;
    }
}
