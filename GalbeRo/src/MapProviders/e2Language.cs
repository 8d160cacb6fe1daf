using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// The label language of the E都市 (e-dushi) sources.
    /// </summary>
    public static class e2Language
    {
        /// <summary>
        /// Every language the sources can ask for, as the tile servers write it.
        /// </summary>
        public static readonly string[] AllProperty = new string[] { "zh_cn", "en" };

        /// <summary>
        /// Position of the chosen language in AllProperty; 0, Chinese, unless changed.
        /// </summary>
        public static int Index;

        /// <summary>
        /// The chosen language, AllProperty[Index].
        /// </summary>
        public static string Language
        {
            get { return AllProperty[Index]; }
        }
    }
}
