using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Builds tile addresses on the SelvaNor 3D pyramid server for the sources that fetch through
    /// GalbeRoProvider.GetTileImageUsingHttp2.
    /// </summary>
    public static class SelvaNorMapHelper
    {
        /// <summary>
        /// The address pattern of one tile of the map set mapCode, with no data-set key.
        /// </summary>
        public static string GetUrlFormat(GPoint pos, int zoom, string mapCode)
        {
            return GetUrlFormat(pos, zoom, mapCode, string.Empty);
        }

        /// <summary>
        /// The address pattern of one tile of the map set mapCode and data set dataSetKey, on the
        /// pyramid server of SelvaNor3DMapProviderBase. Column, row and zoom are filled in here;
        /// the slots left are {0} the language, {1} the version tag and {2} the layer, written
        /// as layer then version (e.g. "ymap@20210510"). Code and key are escaped, so braces or
        /// other signs in them cannot break the pattern.
        /// </summary>
        public static string GetUrlFormat(GPoint pos, int zoom, string mapCode, string dataSetKey)
        {
            return SelvaNor3DMapProviderBase.UrlFormat
                + "&code=" + Uri.EscapeDataString(mapCode)
                + "&key=" + Uri.EscapeDataString(dataSetKey)
                + "&x=" + pos.X + "&y=" + pos.Y + "&z=" + zoom
                + "&layer={2}{1}&lang={0}";
        }
    }
}
