/*
 * Supplies satellite imagery tiles from a Chinese Google tile host, fetched over HTTP. A tile
 * request goes through GetTileImage to MakeTileImageUrl. That method puts the satellite version,
 * X, Y and zoom into the format string. The URL then goes to the base class's HTTP download. The
 * version starts from the resource value GoogleSatelliteMapVersion but can be replaced at run time
 * through the public field.
 */
#region using

using System;
using GalbeRo.Properties;
using GalbeRo.Util;

#endregion

namespace GalbeRo.MapProviders
{
    /// <summary>
    ///     Google 大三维地图 MapProviders， 没有坐标偏移, 采集自 http://www.google.cn/maps
    /// </summary>
    // 谷歌中国大图：
    // http://mt0.google.cn/maps/vt?lyrs=m@157000000&hl=zh-CN&gl=cn&x=3358&y=1535&z=12&s=Ga
    // http://mt0.google.cn/maps/vt?lyrs=s@157000000&hl=zh-CN&gl=cn&x=3358&y=1535&z=12&s=Ga
    // http://mt0.google.cn/maps/vt?lyrs=y@157000000&hl=zh-CN&gl=cn&x=3358&y=1535&z=12&s=Ga
    // http://mt0.google.cn/maps/vt?lyrs=t@131,r@157000000&gl=CN&x=12480&y=5700&z=14&s=G
    public class GoogleChinaSatelliteBigMapProvider : GoogleMapProviderBase
    {
        /// <summary>
        /// Only instance; the constructor is private.
        /// </summary>
        public static readonly GoogleChinaSatelliteBigMapProvider Instance = new GoogleChinaSatelliteBigMapProvider();

        private readonly Guid _id = new Guid("0E8A9E83-91E4-4531-9A56-D46B19E950EA");
        private readonly string _name = Resources.MapGoogleChinaSatelliteBigMap;
        private readonly string _cnName = "谷歌卫星大图";

        public string GoogleSatelliteVersion = Resources.GoogleSatelliteMapVersion;

        /// <summary>
        /// Placeholders are {0} version, {1} X, {2} Y and {3} zoom; unlike the road big-map format,
        /// this one asks for hl=en and sets no gl region.
        /// </summary>
        private string _urlFormat = "http://mt2.google.cn/maps/vt?lyrs=s@{0}&hl=en&x={1}&y={2}&z={3}&s=Gali";

        // http://ditu.google.cn/maps/vt/lyrs=s@126&gl=cn&x=777&y=386&z=10

        private GoogleChinaSatelliteBigMapProvider()
        {
        }

        public override PureProjection Projection
        {
            // Returns the same projection instance as the Chinese road big-map provider, so both
            // interpret tile positions with the same projection.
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
            // With version V, tile (3358, 1535) and zoom 12, the request asks for lyrs=s@V with
            // x=3358, y=1535 and z=12.
            string url = string.Format(_urlFormat, GoogleSatelliteVersion, pos.X, pos.Y, zoom);

            return url;
        }
    }
}
