/*
 * Satellite tile provider in the WGS84 projection, exposed as the singleton Instance. GetTileImage
 * chooses one of three URL templates by zoom band and fills it with zoom, tile X, tile Y and a
 * server number from GetServerNum(pos, 7). It then downloads the tile through
 * GetTileImageUsingHttp. Overlays lists only the provider itself and is cached after the first
 * read.
 */
using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图-XX图层
    /// </summary>
    public class TiandiTuJinHuaSatelliteMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuJinHuaSatelliteMapProvider Instance = new TiandiTuJinHuaSatelliteMapProvider();
        public static string UrlFormat = "{0}/{1}/{2}.png";
        /// <summary>
        /// The {3} slot receives the server number, and this template serves zooms 15 to 17.
        /// </summary>
        public static string SecureUrlFormat1 = "{0}/{1}/{2}/{3}.png";
        public static string SecureUrlFormat2 = "{0}/{1}/{2}/{3}.png";
        readonly System.Guid id = new System.Guid("4C4F023B-0829-480E-8A15-36B2AC35E828");
        readonly string name = "TiandituSatellite";
        readonly string cnName = "天地图进化影像";
        private GalbeRoProvider[] overlays = null;
        #region override
        public override System.Guid Id
        {
            get
            {
                return id;
            }
        }
        public override PureProjection Projection
        {
            get { return GalbeRo.Projections.WGS84Projection.Instance; }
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
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            // Zoom 18 or more uses SecureUrlFormat2, zoom below 15 uses UrlFormat, and 15 to 17
            // falls to the last branch; zoom 16 at X=54427, Y=26356 gives 16/54427/26356/n.png.
            if (zoom >= 18) 
            {
                url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            else if(zoom<15)
            {
                // UrlFormat has no {3}, so the server number is passed but string.Format ignores
                // it.
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            else
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            return GetTileImageUsingHttp(url, "");
        }
        #endregion
    }
}
