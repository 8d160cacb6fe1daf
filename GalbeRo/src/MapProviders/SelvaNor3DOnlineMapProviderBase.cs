using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// The tile fetch and the address parts that the online city sources share.
    /// </summary>
    public abstract partial class SelvaNor3DOnlineMapProviderBase
    {
        /// <summary>
        /// The map-type word some servers take in place of "index" and again as a parameter; none
        /// is set unless a source sets it.
        /// </summary>
        protected string zmType;

        /// <summary>
        /// The data-age number sent with each request of the land-survey (二调) sources.
        /// </summary>
        protected int _age;

        /// <summary>
        /// Vertical shift, in map units, added to every row before it is sent (0: none).
        /// </summary>
        protected double CorrectOffsetY;

        /// <summary>
        /// The scale sent below a source's top zoom; 1 means the server's own scale, the value
        /// sent at the top zoom.
        /// </summary>
        protected virtual double CorrectScale()
        {
            return 1d;
        }

        /// <summary>
        /// Address pattern on the online pyramid server for the sources that keep map and model
        /// tiles in folders: {0} the folder, {1} zoom, {2} column, {3} row, and an escaped {{0}}
        /// left for the server letter that is filled in afterwards.
        /// </summary>
        protected string FormatImgUrl
        {
            get { return UrlFormat + "&server={{0}}&path={0}&z={1}&x={2}&y={3}"; }
        }

        /// <summary>
        /// Fetches the tile at pos and zoom from the shared online pyramid server, UrlFormat with
        /// the zoom, column and row added.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = UrlFormat + "&z=" + zoom + "&x=" + pos.X + "&y=" + pos.Y;
            return GetTileImageUsingHttp(url);
        }
    }
}
