using System;
using GalbeRo.Internals;
using GalbeRo.MapProviders;

namespace GalbeRo
{
    /// <summary>
    /// The map manager every map control and download shares (Singleton&lt;AZMaps&gt;.Instance):
    /// how tiles are read and where they come from.
    /// </summary>
    public class AZMaps
    {
        /// <summary>
        /// Where tiles come from.
        /// </summary>
        public AccessMode Mode = AccessMode.ServerAndCache;

        static AZMaps()
        {
            // Tiles are read as Windows Forms images unless something else asked first.
            if (GalbeRoProvider.TileImageProxy == null)
            {
                GalbeRoProvider.TileImageProxy = DefaultImageProxy.Instance;
            }
        }

        /// <summary>
        /// The tile of provider at pos and zoom, or null; the error, if fetching failed, is in
        /// result.
        /// </summary>
        public PureImage GetImageFrom(GalbeRoProvider provider, GPoint pos, int zoom, out Exception result)
        {
            result = null;
            try
            {
                return provider.GetTileImage(pos, zoom);
            }
            catch (Exception ex)
            {
                result = ex;
                return null;
            }
        }
    }
}
