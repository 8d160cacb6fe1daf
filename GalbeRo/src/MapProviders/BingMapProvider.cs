/*
 * Supplies Bing road tiles through one shared Instance. GetTileImage passes the tile position,
 * zoom and LanguageStr to MakeTileImageUrl, then fetches the resulting address over HTTP through
 * the base.
 */
using System;
using GalbeRo.Util;
namespace GalbeRo.MapProviders
{
    public class BingMapProvider : BingMapProviderBase
    {
        #region Init
        public static readonly BingMapProvider Instance;
        readonly Guid id = new Guid("D003A465-BE5D-4343-9ECE-00A7635CF864");
        /// <summary>
        /// Interned, so every equal name string shares one reference.
        /// </summary>
        readonly string name = string.Intern("Bing");
        readonly string cnName = string.Intern("必应");

        /// <summary>
        /// Private, so Instance, set once by the static constructor, is the only object of this
        /// class.
        /// </summary>
        BingMapProvider()
        {
        }

        static BingMapProvider()
        {
            Instance = new BingMapProvider();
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
        /// The road map tile, addressed by its quadkey.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(MakeTileImageUrl(pos, zoom, LanguageStr));
        }
        #endregion

        /// <summary>
        /// Takes the same first four arguments as the China provider and adds string.Empty as {4},
        /// so that slot of the template is filled with nothing.
        /// </summary>
        string MakeTileImageUrl(GPoint pos, int zoom, string language) { string url = string.Format(ConstVar.BING_MAP_URL, GetServerNum(pos, 4), TileXYToQuadKey(pos.X, pos.Y, zoom), "1", language, string.Empty); return url; }
    }
}
