/*
 * Fetches 3D tiles for one city through a shared singleton. GetTileImage first wraps the tile
 * coordinates with LongMod against NumTiles(zoom). It then runs RetryCount rounds, each trying the
 * image prefix before the vector prefix. Every URL comes from MakeTileImageUrl plus a random
 * server letter, and the first image downloaded is returned.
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
    /// 南昌伊度实景地图
    /// </summary>
    public class SelvaNorNanchangMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorNanchangMapProvider Instance;

        /// <summary>
        /// Fixed identifier returned by Id; distinct from every other provider's Guid in this
        /// folder.
        /// </summary>
        readonly Guid id = new Guid("BEE90F50-EE44-4435-B789-138D9C67045A");

        readonly string VectorTilePrefix = "elbdata/nanchang/nanchang_map_1.14.0_v5/";
        readonly string ImageTilePrefix = "elbdata/nanchang/nanchang_model_1.14.0_v5/";

        static SelvaNorNanchangMapProvider()
        {
            Instance = new SelvaNorNanchangMapProvider();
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
                return "SelvaNorNanchang";
            }
        }
        public override string CnName
        {
            get
            {
                return "南昌伊度实景地图(3D)";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            PureImage img = null;
            int max = NumTiles(zoom);
            // The wrapped coordinates go into a copy, and the same copy feeds every URL across all
            // retries.
            GPoint m = pos;
            m.X = LongMod(m.X, max);
            m.Y = LongMod(m.Y, max);
            for (int i = 0; i < RetryCount; i++)
            {
                foreach (string prefix in new[] { ImageTilePrefix, VectorTilePrefix })
                {
                    string url = MakeTileImageUrl(m, zoom, prefix);
                    // A new random server letter is chosen for each request, so repeated attempts
                    // may go to different servers.
                    int scid = Stuff.Random.Next(GalbeRoProvider.ServerLetters.Length);
                    url = string.Format(url, GalbeRoProvider.ServerLetters[scid]);
                    img = GetTileImageUsingHttp(url);
                    if (img != null)
                    {
                        return img;
                    }
                }
            }
            // When every attempt fails this returns null, the value of the last download.
            return img;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string MakeTileImageUrl(GPoint pos, int zoom, string prefix)
        {
            string url;
            url = string.Format(FormatImgUrl, @prefix, zoom, pos.X, pos.Y);
            // Zoom levels of 16 and above receive the fixed time parameter.
            if (zoom >= 16)
            {
                url += "&time=1668156780408";
            }
            return url;
        }
    }
}
