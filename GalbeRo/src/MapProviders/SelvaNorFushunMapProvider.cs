/*
 * Provides 3D tiles for one city through a single shared instance. GetTileImage wraps the
 * requested position with LongMod, then loops RetryCount times over two prefixes, image before
 * vector. For each prefix it builds a URL via MakeTileImageUrl, inserts a random server letter and
 * fetches it. The first image obtained is returned, otherwise null.
 */
using System;

using System.Drawing.Imaging;
using System.Runtime.Caching;
using System.Runtime.InteropServices;
using System.Net.Configuration;
using System.Runtime.CompilerServices;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 抚顺伊度实景地图
    /// </summary>
    public class SelvaNorFushunMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorFushunMapProvider Instance;

        /// <summary>
        /// Identity exposed through Id; it differs from the Guids of the other providers shown
        /// here.
        /// </summary>
        readonly Guid id = new Guid("DD2FA71B-96D8-40A2-B0DF-D4572D639287");

        readonly string VectorTilePrefix = "elbdata/fushun/fushun_map_1.17.3_v0/";
        readonly string ImageTilePrefix = "elbdata/fushun/fushun_model_1.17.3_v0/";

        static SelvaNorFushunMapProvider()
        {
            Instance = new SelvaNorFushunMapProvider();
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
                return "SelvaNorFushun";
            }
        }
        public override string CnName
        {
            get
            {
                return "抚顺伊度实景地图(3D)";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            PureImage img = null;
            // Tile count for this zoom, used as the modulus that keeps X and Y inside the grid
            // before any URL is built.
            int max = NumTiles(zoom);
            GPoint m = pos;
            m.X = LongMod(m.X, max);
            m.Y = LongMod(m.Y, max);
            for (int i = 0; i < RetryCount; i++)
            {
                // Falling back from the image prefix to the vector prefix inside each round means
                // a missing image tile is replaced by a vector tile in the same attempt.
                foreach (string prefix in new[] { ImageTilePrefix, VectorTilePrefix })
                {
                    string url = MakeTileImageUrl(m, zoom, prefix);
                    int scid = Stuff.Random.Next(GalbeRoProvider.ServerLetters.Length);
                    url = string.Format(url, GalbeRoProvider.ServerLetters[scid]);
                    img = GetTileImageUsingHttp(url);
                    if (img != null)
                    {
                        return img;
                    }
                }
            }
            return img;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string MakeTileImageUrl(GPoint pos, int zoom, string prefix)
        {
            string url;
            url = string.Format(FormatImgUrl, @prefix, zoom, pos.X, pos.Y);
            // From zoom 16 upward the fixed time parameter is appended; below that the URL stays
            // as formatted.
            if (zoom >= 16)
            {
                url += "&time=1668156780408";
            }
            return url;
        }
    }
}
