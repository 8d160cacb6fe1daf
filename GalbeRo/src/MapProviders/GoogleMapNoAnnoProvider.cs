/*
 * Fetches Chinese-language road-map tiles from a Chinese Google tile host over HTTP. GetTileImage
 * formats the street version, tile X, Y and zoom into the URL template. It then passes the URL to
 * the base class's download helper. This class overrides neither Projection nor OffsetType, so the
 * base class's values apply.
 */
#region using

using System;
using GalbeRo.Util;
using GalbeRo.Properties;

#endregion

namespace GalbeRo.MapProviders
{
    /// <summary>
    ///     Google MapProviders， 采集自 http://ditu.google.cn/
    /// </summary>
    // Google中国（中文）：
    // http://mt1.google.cn/vt/lyrs=h@115&x=847&s=&y=421&z=10
    // http://mt2.google.cn/vt/lyrs=h@115&x=847&s=&y=421&z=10
    // http://mt3.google.cn/vt/lyrs=h@115&x=847&s=&y=421&z=10
    public class GoogleMapNoAnnoProvider : GoogleMapProviderBase
    {
        /// <summary>
        /// Only instance; the constructor is private.
        /// </summary>
        public static readonly GoogleMapNoAnnoProvider Instance = new GoogleMapNoAnnoProvider();

        private readonly Guid _id = new Guid("0B4462AC-760D-4722-8BEA-60E6593C23A7");
        private readonly string _name = Resources.MapGoogleMapNoAnno;
        private readonly string _cnName = "谷歌地图（无标注）";
        /// <summary>
        /// Initial value comes from the GoogleStreetMapVersion resource; the field is public, so
        /// callers can change it and later URLs pick up the new value.
        /// </summary>
        public string GoogleStreetVersion = Resources.GoogleStreetMapVersion;

        /// <summary>
        /// {0} is the version after m@, then {1} X, {2} Y and {3} zoom; language is fixed at zh-CN
        /// and region at cn.
        /// </summary>
        private string _urlFormat = "http://mt3.google.cn/vt/lyrs=m@{0}&hl=zh-CN&gl=cn&x={1}&y={2}&z={3}&s=Galil";

        private GoogleMapNoAnnoProvider()
        {
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = MakeTileImageUrl(pos, zoom, string.Empty);
            return GetTileImageUsingHttp(url);
        }

        string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            // Version V, tile (847, 421) and zoom 10 give lyrs=m@V with x=847, y=421 and z=10.
            string url = string.Format(_urlFormat, GoogleStreetVersion, pos.X, pos.Y, zoom);
            return url;
        }
    }
}
