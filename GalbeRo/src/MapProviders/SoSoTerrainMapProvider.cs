/*
 * Singleton terrain tile provider on the SoSo base: each request fills UrlFormat with tile X, a
 * corrected Y and the zoom, then downloads the tile over HTTP.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SoSoTerrainMapProvider : SoSoMapProviderBase
    {
        public static string UrlFormat = Com.Upon83.Ucq6RrKK4g(@"fEL23vCwVDpDTGRR7Y1KUbTj/06Rcj2ef5X6q67o");
        public static readonly SoSoTerrainMapProvider Instance;
        private readonly Guid id = new Guid(Com.Upon83.K9MsTsCO8(@"OWMzMzQyMzMtNDgzNS00ODI2LThlNTYtYmU0MzM3NGU3ZTA5LO5A9hk3nvZV++sXbv69FA=="));

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        private readonly string name = Com.Upon83.BjTzx15yL4qJr(@"WBSgoIXqrX7nVgy1CSIF9mu34nvYfyf7gHIASAb03XvI7+HP7ZhOwPOJ+/fa6sSpld45b0nTi49GRZBVV23THVBgZRUBU7ZvEiSUFCgLrt6+bwlqbAql5csqPP4x7B59GU6iCQ5UWPri");

        public override string Name
        {
            get
            {
                return name;
            }
        }

        private readonly string cnName = Com.Upon83.G5Vz4jhAXt2qQ(@"V4cuPHmF7bcp2I73c2eFzA==");
        public override string CnName
        {
            get
            {
                return cnName;
            }
        }
        private SoSoTerrainMapProvider()
        {

        }
        /// <summary>
        /// Static field initializers, UrlFormat among them, run before this body, so Instance is
        /// created only after the format string is set. The private constructor keeps code outside
        /// the class from making other instances.
        /// </summary>
        static SoSoTerrainMapProvider()
        {
            Instance = new SoSoTerrainMapProvider();
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Y comes from CorrectYPos with the zoom's maximum row, not straight from pos.Y. X,
            // this Y and zoom are string.Format arguments 0, 1 and 2.
            int yPos = CorrectYPos(pos, MaxYAtZoom(zoom));
            return GetTileImageUsingHttp(string.Format(UrlFormat, pos.X, yPos, zoom));
        }
    }
}
