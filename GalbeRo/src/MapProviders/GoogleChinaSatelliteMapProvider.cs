using System;
using GalbeRo.Util;
namespace GalbeRo.MapProviders
{
    public class GoogleChinaSatelliteMapProvider : GoogleMapProviderBase
    {
        #region Init
        public static readonly GoogleChinaSatelliteMapProvider Instance;
        readonly Guid id = new Guid("C6BD15DA-95A9-4BB8-9717-AD498F917087");
        /// <summary>
        /// The name is spelled "Satelite"; lookups by name must use it exactly as written.
        /// </summary>
        readonly string name = string.Intern("GoogleSateliteChina");
        readonly string cnName = string.Intern("谷歌卫星图(中国)");


        static GoogleChinaSatelliteMapProvider()
        {
            Instance = new GoogleChinaSatelliteMapProvider();
        }

        /// <summary>
        /// Keeps the base's Web Mercator projection, the tile grid of the other Google sources.
        /// </summary>
        public GoogleChinaSatelliteMapProvider()
        {
        }

        #endregion

        #region IGMapProvider Members
        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        /// <summary>
        /// The satellite tile from the Google China servers.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(MakeTileImageUrl(pos, zoom, LanguageStr));
        }
        #endregion

        /// <summary>
        /// The satellite layer in the Google map's GoogleSatelliteVersion, which the map tab's
        /// version scan and box set.
        /// </summary>
        string MakeTileImageUrl(GPoint pos, int zoom, string language) { string url = MakeTileImageUrl("s@" + GoogleMapProvider.Instance.GoogleSatelliteVersion, pos, zoom); return url; }
    }
}
