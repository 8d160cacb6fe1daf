using System;
using System.Globalization;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Shared base of the Google sources: Web Mercator tiles counted from the top-left, the
    /// layer versions the URLs carry, and the China server address.
    /// </summary>
    public abstract class GoogleMapProviderBase : GalbeRoProvider
    {
        /// <summary>
        /// {0} server number, {1} api path, {2} layer, {3} style or language, {4} x, {5} y,
        /// {6} zoom, {7} the part of the secure word after x, {8} the secure word.
        /// </summary>
        public static readonly string ServerChina = "http://mt{0}.google.cn/{1}/lyrs={2}&hl=zh-CN&gl=cn&apistyle={3}&x={4}{7}&y={5}&z={6}&s={8}";

        /// <summary>
        /// The satellite version the program was released with; a version picked in the map tab
        /// replaces GoogleSatelliteVersion until the user goes back to it.
        /// </summary>
        public readonly string GoogleFinalSatelliteVersion = "192";

        public string GoogleSatelliteVersion;
        public string GoogleStreetVersion = "m@385";
        public string GoogleTerrainNameVersion = "385";
        public string GoogleTerrainVersion = "132";

        /// <summary>
        /// Whether the versions may be corrected from the server; the map tab turns it off while
        /// it probes or shows a chosen version.
        /// </summary>
        public bool TryCorrectVersion = true;

        protected string Api = "vt";
        protected string Sec1 = "&s=";
        protected string Sec2 = "Galileo";

        protected GoogleMapProviderBase()
        {
            GoogleSatelliteVersion = GoogleFinalSatelliteVersion;
        }

        /// <summary>
        /// The address of a tile of one layer version, e.g. "m@385" for streets or "s@192" for
        /// the satellite layer.
        /// </summary>
        protected string MakeTileImageUrl(string layer, GPoint pos, int zoom)
        {
            return string.Format(CultureInfo.InvariantCulture, ServerChina, GetServerNum(pos, 4), Api, layer, LanguageStr,
               pos.X, pos.Y, zoom, Sec1, GetServerWord(pos, 8));
        }

        public override PureProjection Projection
        {
            get { return MercatorProjection.Instance; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return null; }
        }
    }
}
