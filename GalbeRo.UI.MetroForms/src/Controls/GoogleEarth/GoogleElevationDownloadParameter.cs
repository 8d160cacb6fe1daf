using System.Collections.Generic;

namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    /// <summary>
    /// What an elevation download samples: the areas, the spacing of the points and the coordinate
    /// system they are written in.
    /// </summary>
    public class GoogleElevationDownloadParameter
    {
        /// <summary>
        /// Metres between neighbouring sample points.
        /// </summary>
        public int Inteval { get; set; }

        /// <summary>
        /// WKT of the coordinate system the points are written in.
        /// </summary>
        public string DstPrj { get; set; }

        /// <summary>
        /// The latitude/longitude areas to sample, one after the other.
        /// </summary>
        public List<RectLatLng> Bounds { get; set; }
    }
}
