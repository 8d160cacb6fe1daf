/*
 * Follows the same request path as the blue Google China provider, with its own Id and names:
 * GetTileImage builds a URL with MakeTileImageUrl, downloads it with GetTileImageUsingHttp and
 * turns any exception into a null image. The one difference in the request is the string passed as
 * the language argument, "r" instead of "m".
 */
using System;
using GalbeRo;
using GalbeRo.Util;
/*
 * 谷歌中文地图
 */
namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Tile source for the red-styled Google China street map.
    /// </summary>
    public class GoogleChinaStyleRedMapProvider : GoogleMapProviderBase
    {
        public static readonly GoogleChinaStyleRedMapProvider Instance = new GoogleChinaStyleRedMapProvider();

        Guid id = new Guid("C2E52518-A07C-45B1-93BD-B41B65ED5FC2");
        string name = "GoogleChinaStyleRedMap";
        string cnName = "Google中文(红)";

        public override PureProjection Projection
        {
            get { return MercatorProjectionYandex.Instance; }
        }
        public override Guid Id
        {
            get { return id; }
        }
        public override string Name
        {
            get { return name; }
        }
        public override string CnName
        {
            get { return cnName; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            try
            {
                // The "r" fills the format slot that follows the fixed "m" layer argument in
                // MakeTileImageUrl.
                string url = MakeTileImageUrl(pos, zoom, "r"); ;// http://mt.google.com/vt/lyrs=m@189&hl=zh-CN&gl=cn&src=app&x=53&y=25&z=6&s=Galile

                PureImage img = GetTileImageUsingHttp(url);
                return img;
            }
            catch (Exception ex)
            {
                // Every exception is swallowed, so failures reach callers only as a null result.
                return null;
            }
        }

        // http://mt2.google.com/vt/lyrs=r@126&hl=en&src=api&x=196&y=104&z=7&s=G
        // http://mt2.google.com/vt/lyrs=m@126&hl=en&src=api&x=1575&y=821&z=12&s=Gali
        string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            string url = string.Format(GoogleMapProviderBase.ServerChina, GetServerNum(pos, 4), Api, "m", language, pos.X, pos.Y, zoom, Sec1, Sec2);
            return url;
        }
    }
}
