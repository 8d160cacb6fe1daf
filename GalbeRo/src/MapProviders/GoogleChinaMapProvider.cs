using System;
using GalbeRo.Util;
namespace GalbeRo.MapProviders
{
    public class GoogleChinaMapProvider : GoogleMapProviderBase
    {
        #region Init
        public static readonly GoogleChinaMapProvider Instance;
        readonly Guid id = new Guid("6F9494E0-2A00-4419-BD54-18557C7B37AE");
        readonly string name = string.Intern("GoogleChina");
        readonly string cnName = string.Intern("谷歌地图(中国)");
        /// <summary>
        /// Public, settable field on the shared instance; any value written here is seen by every
        /// user of GoogleChinaMapProvider.Instance.
        /// </summary>
        public string GoogleStreetVersion;

        /// <summary>
        /// Private constructor: Instance, built once in the static constructor, is the only object
        /// of this type.
        /// </summary>
        GoogleChinaMapProvider()
        {
        }
        static GoogleChinaMapProvider()
        {
            Instance = new GoogleChinaMapProvider();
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
        /// The street map tile from the Google China servers.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(MakeTileImageUrl(pos, zoom, LanguageStr));
        }
        #endregion

        /// <summary>
        /// The street layer in this source's GoogleStreetVersion ("m@385"), or while that is unset
        /// in the Google map's, which the map tab's street version box sets.
        /// </summary>
        string MakeTileImageUrl(GPoint pos, int zoom, string language) { string url = MakeTileImageUrl(GoogleStreetVersion ?? GoogleMapProvider.Instance.GoogleStreetVersion, pos, zoom); return url; }
    }
}
