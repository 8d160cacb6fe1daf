/*
 * Delivers 3D map tiles for one city as a singleton provider. GetTileImage keeps the position
 * inside the grid with LongMod. In every retry round it tries the image prefix and then the vector
 * prefix, building each URL with MakeTileImageUrl and a random server letter. It returns the first
 * image the HTTP download yields, or null after all attempts fail.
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
    /// 鹤岗伊度实景地图
    /// </summary>
    public class SelvaNorHegangMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorHegangMapProvider Instance;

        readonly Guid id = new Guid("A33E6FD6-B32A-4CB1-8317-7DC03FAB8EEA");

        /// <summary>
        /// Both prefixes are placed into FormatImgUrl by MakeTileImageUrl; the image prefix is
        /// requested first.
        /// </summary>
        readonly string VectorTilePrefix = "elbdata/hegang/hegang_map_1.16.4_v4/";
        readonly string ImageTilePrefix = "elbdata/hegang/hegang_model_1.16.4_v4/";

        /// <summary>
        /// Builds Instance once on first use of the type; callers share that one object.
        /// </summary>
        static SelvaNorHegangMapProvider()
        {
            Instance = new SelvaNorHegangMapProvider();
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
                return "SelvaNorHegang";
            }
        }
        public override string CnName
        {
            get
            {
                return "鹤岗伊度实景地图(3D)";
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
            // If RetryCount is 3, up to six requests are made, alternating image and vector; a
            // non-null result stops the loops at once.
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
            // Zoom 16 or more appends the fixed time parameter, while zoom 15 leaves the URL as it
            // is.
            if (zoom >= 16)
            {
                url += "&time=1668156780408";
            }
            return url;
        }
    }
}
