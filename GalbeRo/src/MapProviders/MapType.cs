using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// The kind of tiles a source serves, where one source can serve more than one kind. The
    /// default value 0 is the plain street map.
    /// </summary>
    public enum MapType
    {
        /// <summary>
        /// Satellite imagery of China without labels.
        /// </summary>
        DelChinaSatellite = 1,

        /// <summary>
        /// The label layer drawn over satellite imagery of China.
        /// </summary>
        AnnoChinaSatellite = 2,
    }
}
