/*
 * Supplies 3D map tiles for one city through a singleton provider. GetTileImage reduces the tile
 * position with LongMod, then in each retry round asks MakeTileImageUrl for a URL under the image
 * prefix and then the vector prefix. It fills in a random server letter, downloads over HTTP and
 * returns the first image that arrives.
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
    /// 郴州伊度实景地图
    /// </summary>
    public class SelvaNorChenzhouMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorChenzhouMapProvider Instance;

        readonly Guid id = new Guid("21288384-EEBC-4400-980A-5FDC439AA111");

        /// <summary>
        /// Path segments passed to FormatImgUrl as its first argument; the image prefix is always
        /// tried before the vector one.
        /// </summary>
        readonly string VectorTilePrefix = "elbdata/chenzhou/chenzhou_map_1.0.3_v/";
        readonly string ImageTilePrefix = "elbdata/chenzhou/chenzhou_model_1.0.3_v/";

        /// <summary>
        /// Creates the shared Instance once, when the type is first used.
        /// </summary>
        static SelvaNorChenzhouMapProvider()
        {
            Instance = new SelvaNorChenzhouMapProvider();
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
                return "SelvaNorChenzhou";
            }
        }
        public override string CnName
        {
            get
            {
                return "郴州伊度实景地图(3D)";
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
            // With RetryCount 2 this makes up to four requests in the order image, vector, image,
            // vector; with RetryCount 0 none is made and null is returned.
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
            url = string.Format(FormatImgUrl, @prefix, zoom, pos.X, pos.Y);
            // Only zoom 16 and above get the fixed time parameter appended; at zoom 15 the
            // formatted URL is returned unchanged.
            if (zoom >= 16)
            {
                url += "&time=1668156780408";
            }
            return url;
        }
    }
}
