/*
 * Builds Google China street-map tile URLs and fetches each tile over HTTP, reporting any failure
 * as a null image. GetTileImage passes the fixed string "m" into MakeTileImageUrl, which fills the
 * base class's ServerChina format with a server number, Api, the layer code, the tile coordinates
 * and zoom.
 */
using System;
using GalbeRo;
using GalbeRo.Util;
/*
 * 谷歌中文地图
 */
namespace GalbeRo.MapProviders
{
    public class GoogleChinaStyleBlueMapProvider : GoogleMapProviderBase
    {
        public static readonly GoogleChinaStyleBlueMapProvider Instance = new GoogleChinaStyleBlueMapProvider();

        Guid id = new Guid("3AAD5309-60A5-4b1d-A616-B5F66623A211");
        string name = "GoogleChinaStyleBlueMap";
        string cnName = "Google中文(蓝)";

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
                string url = MakeTileImageUrl(pos, zoom, "m");// http://mt.google.com/vt/lyrs=m@189&hl=zh-CN&gl=cn&src=app&x=53&y=25&z=6&s=Galile

                PureImage img = GetTileImageUsingHttp(url);
                return img;
            }
            catch (Exception ex)
            {
                // Any exception from building the URL or downloading ends here, so callers get
                // null instead of an exception.
                return null;
            }
        }

        // http://mt2.google.com/vt/lyrs=r@126&hl=en&src=api&x=196&y=104&z=7&s=G
        // http://mt2.google.com/vt/lyrs=m@126&hl=en&src=api&x=1575&y=821&z=12&s=Gali
        string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            // The parameter named language lands in the format slot right after the fixed "m";
            // this class passes "m" into it again.
            string url = string.Format(GoogleMapProviderBase.ServerChina, GetServerNum(pos, 4), Api, "m", language, pos.X, pos.Y, zoom, Sec1, Sec2);
            return url;
        }
    }
}
