using System;
using System.IO;
using System.Net;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Reads tile images straight from a web address.
    /// </summary>
    public static class MyImage
    {
        /// <summary>
        /// Downloads url, sending referer as the Referer header, with the shared web settings of
        /// GalbeRoProvider, and reads the bytes through GalbeRoProvider.TileImageProxy. Returns
        /// null when the request fails or the server sends nothing.
        /// </summary>
        public static PureImage FromUrl(string url, string referer)
        {
            byte[] data;
            try
            {
                data = GalbeRoProvider.DownloadData(url, referer, null);
            }
            catch (WebException)
            {
                return null;
            }
            if (data == null || data.Length == 0)
            {
                return null;
            }
            return GalbeRoProvider.TileImageProxy.FromStream(new MemoryStream(data));
        }
    }
}
