/*
 * Fetches terrain tiles from a Chinese Google tile host, where each request names two layer
 * versions, t and r. GetTileImage builds the URL from GoogleTerrainVersion, GoogleStreetVersion,
 * tile X, Y and zoom. It then downloads the tile with the base class's HTTP helper. Projection is
 * MercatorProjectionBaiDu.Instance, as in the other big-map providers.
 */
#region using

using System;
using GalbeRo.Properties;
using GalbeRo.Util;

#endregion

namespace GalbeRo.MapProviders
{
    /// <summary>
    ///     Google 地形图 MapProviders， 没有坐标偏移, 采集自 http://www.google.cn/maps
    /// </summary>
    public class GoogleChinaTerrainBigMapProvider : GoogleMapProviderBase
    {
        public static readonly GoogleChinaTerrainBigMapProvider Instance = new GoogleChinaTerrainBigMapProvider();

        readonly Guid _id = new Guid("4C8BF429-B358-4470-BE1C-995A7AFA9482");
        readonly string _name = Resources.MapGoogleChinaTerrainBigMap;
        readonly string _cnName = "谷歌地形大图";

        /// <summary>
        /// Five placeholders: {0} terrain version after t@, {1} street version after r@, then X, Y
        /// and zoom; the argument order in MakeTileImageUrl must match.
        /// </summary>
        private string _urlFormat = "http://mt3.google.cn/maps/vt?lyrs=t@{0},r@{1}&hl=en&gl=cn&x={2}&y={3}&z={4}&s=Gal";

        //http://mt0.google.cn/maps/vt/lyrs=t@127,r@227000000&gl=cn&x=396&y=191&z=9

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
            // Both version values are read at call time, so a change to either applies from the
            // next tile on.
            string url = string.Format(_urlFormat, GoogleTerrainVersion, GoogleStreetVersion, pos.X, pos.Y, zoom);

            return url;
        }
    }
}
