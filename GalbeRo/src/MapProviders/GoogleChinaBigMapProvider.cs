/*
 * Builds road-map tile URLs for a Chinese Google tile host and downloads each tile over HTTP.
 * GetTileImage passes the tile position and zoom to MakeTileImageUrl. That method fills the layer
 * version, X, Y and zoom into a fixed format string. The URL then goes to the base class's HTTP
 * fetch. Projection overrides the base value with MercatorProjectionBaiDu.Instance.
 */
#region using

using System;
using GalbeRo.Properties;
using GalbeRo.Util;

#endregion

namespace GalbeRo.MapProviders
{
    /// <summary>
    ///     Google 大图 MapProviders， 没有坐标偏移, 采集自 http://www.google.cn/maps
    /// </summary>
    // 谷歌中国大图：
    // http://mt0.google.cn/maps/vt?lyrs=m@157000000&hl=zh-CN&gl=cn&x=3358&y=1535&z=12&s=Ga
    // http://mt0.google.cn/maps/vt?lyrs=s@157000000&hl=zh-CN&gl=cn&x=3358&y=1535&z=12&s=Ga
    // http://mt0.google.cn/maps/vt?lyrs=y@157000000&hl=zh-CN&gl=cn&x=3358&y=1535&z=12&s=Ga
    // http://mt0.google.cn/maps/vt?lyrs=t@131,r@157000000&gl=CN&x=12480&y=5700&z=14&s=G
    public class GoogleChinaBigMapProvider : GoogleMapProviderBase
    {
        /// <summary>
        /// Single shared instance; the private constructor keeps other code from creating more.
        /// </summary>
        public static readonly GoogleChinaBigMapProvider Instance = new GoogleChinaBigMapProvider();

        private readonly Guid _id = new Guid("D5F81500-EE86-4ecc-86F7-01A95318912F");
        private readonly string _name = Resources.MapGoogleChinaBigMap;
        private readonly string _cnName = "谷歌中国大图";

        /// <summary>
        /// Public and mutable, so a new value changes every URL built after it is set.
        /// </summary>
        public string GoogleStreetVersion = "172000000";

        private string _urlFormat = "http://mt3.google.cn/maps/vt?lyrs=m@{0}&hl=zh-CN&gl=cn&x={1}&y={2}&z={3}&s=Ga";

        private GoogleChinaBigMapProvider()
        {
        }

        public override PureProjection Projection
        {
            get { return MercatorProjectionBaiDu.Instance; }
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
            // For version 172000000, tile (3358, 1535) and zoom 12, the query carries
            // lyrs=m@172000000 with hl=zh-CN, gl=cn, x=3358, y=1535 and z=12.
            string url = string.Format(_urlFormat, GoogleStreetVersion, pos.X, pos.Y, zoom);

            return url;
        }
    }
}
