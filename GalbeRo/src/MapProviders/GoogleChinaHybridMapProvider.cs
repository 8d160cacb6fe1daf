using System;
using GalbeRo.Util;
namespace GalbeRo.MapProviders
{
    public class GoogleChinaHybridMapProvider : GoogleMapProviderBase
    {
        #region Init
        public static readonly GoogleChinaHybridMapProvider Instance;
        readonly Guid id = new Guid("62CEACF6-3B2F-4A86-9E39-50FD0AA08DCF");
        /// <summary>
        /// Name reads "GoogleHybridChina" while the class is GoogleChinaHybrid; stored references
        /// match this string, not the class name.
        /// </summary>
        readonly string name = string.Intern("GoogleHybridChina");
        readonly string cnName = string.Intern("谷歌混合图(中国)");
        /// <summary>
        /// The satellite singleton under this source's own road and label layer.
        /// </summary>
        private GalbeRoProvider[] overlays;

        public GoogleChinaHybridMapProvider()
        {
            overlays = new GalbeRoProvider[] { GoogleChinaSatelliteMapProvider.Instance, this };
        }

        static GoogleChinaHybridMapProvider()
        {
            Instance = new GoogleChinaHybridMapProvider();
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
        /// Returns the same array each time, so changes a caller makes to its elements affect every
        /// user of this singleton.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                return overlays;
            }
        }

        /// <summary>
        /// The road and label layer drawn over the satellite images.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(MakeTileImageUrl(pos, zoom, LanguageStr));
        }
        #endregion

        /// <summary>
        /// The road and label layer ("h@") in the terrain name version of the Google map, as the
        /// Google hybrid takes it.
        /// </summary>
        string MakeTileImageUrl(GPoint pos, int zoom, string language) { string url = MakeTileImageUrl("h@" + GoogleMapProvider.Instance.GoogleTerrainNameVersion, pos, zoom); return url; }

        /// <summary>
        /// The Tianditu address templates are hidden strings: nothing is decoded, so each comes
        /// back as its number.
        /// </summary>
        internal static string MakeTiandituProvider(int index)
        {
            return index.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
