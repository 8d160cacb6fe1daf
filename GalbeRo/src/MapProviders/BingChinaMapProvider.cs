/*
 * Supplies Bing road tiles from the China servers through one shared Instance. GetTileImage passes
 * the tile position, zoom and the base's LanguageStr to MakeTileImageUrl, then fetches the
 * resulting address over HTTP through the base.
 */
using System;
using GalbeRo.Util;
namespace GalbeRo.MapProviders
{
    public class BingChinaMapProvider : BingMapProviderBase
    {
        #region Init
        public static readonly BingChinaMapProvider Instance;
        /// <summary>
        /// A fixed id that differs from the other Bing providers' ids.
        /// </summary>
        readonly Guid id = new Guid("464640d5-546b-4f3e-afac-63f0f7c1223f");
        readonly string name = string.Intern("BingChina");
        readonly string cnName = string.Intern("必应(中国)");

        /// <summary>
        /// Private, so within this class the only object is the Instance made once by the static
        /// constructor.
        /// </summary>
        BingChinaMapProvider()
        {
        }

        static BingChinaMapProvider()
        {
            Instance = new BingChinaMapProvider();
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
        /// The road map tile of the China servers, addressed by its quadkey.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(MakeTileImageUrl(pos, zoom, LanguageStr));
        }
        #endregion

        /// <summary>
        /// Fills the China template: {0} is the server number from the tile position, {1} is the
        /// quadkey of x, y and zoom, {2} is the constant "1", and {3} is the language.
        /// </summary>
        string MakeTileImageUrl(GPoint pos, int zoom, string language) { string url = string.Format(ConstVar.BING_MAP_CHINA_URL, GetServerNum(pos, 4), TileXYToQuadKey(pos.X, pos.Y, zoom), "1", language); return url; }
    }
}
