/*
 * Fetches terrain tiles from a Chinese Google tile host over HTTP. GetTileImage builds the URL
 * from two version values, this class's GoogleTerrainVersion and GoogleTerrainNameVersion, plus
 * tile X, Y and zoom. It hands the URL to the base class's download helper. No projection or
 * offset override is made here.
 */
#region using

using System;
using GalbeRo.Properties;
using GalbeRo.Util;

#endregion

namespace GalbeRo.MapProviders
{
    /// <summary>
    ///     Google MapProviders， 采集自 http://ditu.google.cn/
    /// </summary>
    // Google中国（中文） 地形图： 
    // http://mt1.google.cn/vt/lyrs=t&x=847&s=&y=421&z=10
    // http://mt2.google.cn/vt/lyrs=t&x=847&s=&y=421&z=10
    public class GoogleTerrainNoAnnoMapProvider : GoogleMapProviderBase
    {
        /// <summary>
        /// Only instance; the constructor is private.
        /// </summary>
        public static readonly GoogleTerrainNoAnnoMapProvider Instance = new GoogleTerrainNoAnnoMapProvider();

        private readonly Guid _id = new Guid("0BD3FBA3-886D-4eec-A1B3-14364B9335C0");
        private readonly string _name = Resources.MapGoogleTerrainNoAnno;
        private readonly string _cnName = "谷歌地形（无标注）";
        /// <summary>
        /// Takes its initial value from the GoogleTerrainMapVersion resource; MakeTileImageUrl
        /// reads this field for the t@ slot on every call.
        /// </summary>
        public string GoogleTerrainVersion = Resources.GoogleTerrainMapVersion;

        /// <summary>
        /// Five slots: {0} after t@, {1} after r@, then X, Y and zoom; this path uses v= where the
        /// other templates use lyrs=.
        /// </summary>
        private string _myUrlFormat = "http://mt3.google.cn/vt/v=t@{0},r@{1}&hl=zh-CN&gl=cn&x={2}&y={3}&z={4}&s=Galil";

        private GoogleTerrainNoAnnoMapProvider()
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
            // With terrain version T, name version R, tile (847, 421) and zoom 10, the query reads
            // v=t@T,r@R with x=847, y=421 and z=10.
            var url = string.Format(_myUrlFormat, GoogleTerrainVersion, GoogleTerrainNameVersion, pos.X, pos.Y, zoom);
            return url;
        }
    }
}
