/*
 * Obtains 3D map tiles for one city through a singleton provider. GetTileImage reduces X and Y
 * with LongMod against the tile count for the zoom. Each retry round builds a URL from the image
 * prefix and then from the vector prefix via MakeTileImageUrl. It fills in a random server letter,
 * downloads the URL and stops at the first image, returning null if none arrives.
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
    /// 张家界伊度实景地图
    /// </summary>
    public class SelvaNorZhangjiajieMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorZhangjiajieMapProvider Instance;

        /// <summary>
        /// Identity returned by Id; the other providers here each use a different Guid.
        /// </summary>
        readonly Guid id = new Guid("ED1879B0-6C32-43BD-85CA-7F6A1C8C81C2");

        /// <summary>
        /// Handed to FormatImgUrl as its first argument; the image prefix listed below is tried
        /// before this one in every round.
        /// </summary>
        readonly string VectorTilePrefix = "elbdata/zhangjiajie/zhangjiajie_map_1.15.3_v7/";
        readonly string ImageTilePrefix = "elbdata/zhangjiajie/zhangjiajie_model_1.15.3_v7/";

        /// <summary>
        /// Creates the single shared Instance when the type is first touched.
        /// </summary>
        static SelvaNorZhangjiajieMapProvider()
        {
            Instance = new SelvaNorZhangjiajieMapProvider();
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
                return "SelvaNorZhangjiajie";
            }
        }
        public override string CnName
        {
            get
            {
                return "张家界伊度实景地图(3D)";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            PureImage img = null;
            int max = NumTiles(zoom);
            GPoint m = pos;
            m.X = LongMod(m.X, max);
            m.Y = LongMod(m.Y, max);
            // With RetryCount 0 the loop body never runs and null is returned; with 2, four
            // requests at most are made.
            for (int i = 0; i < RetryCount; i++)
            {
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
            // FormatImgUrl takes prefix, zoom, X and Y in that order; then zoom 16 or higher adds
            // the fixed time parameter.
            url = string.Format(FormatImgUrl, @prefix, zoom, pos.X, pos.Y);
            if (zoom >= 16)
            {
                url += "&time=1668156780408";
            }
            return url;
        }
    }
}
