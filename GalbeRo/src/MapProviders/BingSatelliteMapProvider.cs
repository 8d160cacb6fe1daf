/*
 * Supplies Bing satellite tiles. GetTileImage builds the address with MakeTileImageUrl and fetches
 * it over HTTP through the base. This provider reports OffsetType.Mars, while the two road
 * providers in these files keep the base's offset type. Unlike them, its constructor is public, so
 * Instance is shared but more objects can still be made.
 */
using System;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    public class BingSatelliteMapProvider : BingMapProviderBase
    {
        #region Init
        public static readonly BingSatelliteMapProvider Instance;
        /// <summary>
        /// Its own fixed id, which tells this provider apart from the Bing road ones.
        /// </summary>
        readonly Guid id = new Guid("ED2E58B9-7FB5-40A0-9EA5-E6B4E4C1F2E8");
        readonly string name = string.Intern("BingSatellite");
        readonly string cnName = string.Intern("卫星图(必应)");
        static BingSatelliteMapProvider()
        {
            Instance = new BingSatelliteMapProvider();
        }

        /// <summary>
        /// Keeps the base's Web Mercator projection, the tile grid the Google sources share.
        /// </summary>
        public BingSatelliteMapProvider()
        {
        }
        #endregion

        #region IGMapProvider Members
        public override Util.OffsetType OffsetType
        {
            get
            {
                return OffsetType.Mars;
            }
        }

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
        /// The satellite tile, addressed by its quadkey.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(MakeTileImageUrl(pos, zoom, LanguageStr));
        }
        #endregion

        /// <summary>
        /// Only the server number and the quadkey fill this template, so the language passed in
        /// never reaches the address.
        /// </summary>
        string MakeTileImageUrl(GPoint pos, int zoom, string language) { string url = string.Format(ConstVar.BING_SAT_URL, GetServerNum(pos, 4), TileXYToQuadKey(pos.X, pos.Y, zoom)); return url; }
    }
}
