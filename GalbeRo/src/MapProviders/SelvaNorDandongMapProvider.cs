/*
 * Serves 3D tiles for one city as a singleton provider on SelvaNor3DOnlineMapProviderBase. For a
 * tile, GetTileImage brings X and Y into range with LongMod against NumTiles(zoom). Each retry
 * round builds URLs through MakeTileImageUrl, image prefix first, then vector prefix. Each URL
 * gets a randomly chosen server letter and is fetched, and the first non-null image ends the
 * search.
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
    /// 丹东伊度实景地图
    /// </summary>
    public class SelvaNorDandongMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorDandongMapProvider Instance;

        /// <summary>
        /// Fixed identity returned by Id; every provider in this folder uses a different Guid.
        /// </summary>
        readonly Guid id = new Guid("597CB7DB-CD10-42B2-A8E3-6E6B1EE4C8AE");

        readonly string VectorTilePrefix = "elbdata/dandong/dandong_map_1.10.4_v2/";
        readonly string ImageTilePrefix = "elbdata/dandong/dandong_model_1.10.4_v2/";

        static SelvaNorDandongMapProvider()
        {
            Instance = new SelvaNorDandongMapProvider();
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
                return "SelvaNorDandong";
            }
        }
        public override string CnName
        {
            get
            {
                return "丹东伊度实景地图(3D)";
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
            for (int i = 0; i < RetryCount; i++)
            {
                foreach (string prefix in new[] { ImageTilePrefix, VectorTilePrefix })
                {
                    string url = MakeTileImageUrl(m, zoom, prefix);
                    // The URL is formatted a second time, so any placeholder left after
                    // MakeTileImageUrl is filled with a random entry of
                    // GalbeRoProvider.ServerLetters, chosen afresh for every request.
                    int scid = Stuff.Random.Next(GalbeRoProvider.ServerLetters.Length);
                    url = string.Format(url, GalbeRoProvider.ServerLetters[scid]);
                    img = GetTileImageUsingHttp(url);
                    if (img != null)
                    {
                        return img;
                    }
                }
            }
            // Reached only after every request returned null, so the caller receives null and must
            // handle a missing tile.
            return img;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string MakeTileImageUrl(GPoint pos, int zoom, string prefix)
        {
            string url;
            url = string.Format(FormatImgUrl, @prefix, zoom, pos.X, pos.Y);
            // The time parameter is added for zoom 16 and higher only.
            if (zoom >= 16)
            {
                url += "&time=1668156780408";
            }
            return url;
        }
    }
}
