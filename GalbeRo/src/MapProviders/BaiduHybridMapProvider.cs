/*
 * Serves satellite hybrid tiles from a Baidu-style server as a singleton provider. A request
 * checks the shared memory cache first, then builds a URL from position, zoom and Version and
 * downloads it through the base class's caching fetch. When nothing comes back, the base class's
 * range handling answers.
 */
using GalbeRo.Projections;
using System;
using System.Security.Policy;
using GalbeRo.Util;
using System.Web.UI;

namespace GalbeRo.MapProviders
{
    public class BaiduHybridMapProvider : BaiduMapProviderBase
    {
        public static readonly string HybridUrlFormat = "http://shangetu{UsingServer}.map.bdimg.com/it/u=x={X};y={Y};z={Zoom};v={Version};type=web&fm=46";
        public static readonly BaiduHybridMapProvider Instance = new BaiduHybridMapProvider();

        public string Version = "020";

        readonly Guid guid = new Guid("337189B0-6946-4C76-A230-05234854456D");
        readonly string UrlFormat = HybridUrlFormat;
        readonly string cacheLocation;

        GalbeRoProvider[] overlays;

        BaiduHybridMapProvider()
        { }

        public override Guid Id
        {
            get
            { return guid; }
        }

        public override string Name
        {
            get { return "Baidu最新卫星图(无坐标偏移)" + Version + "版"; }
        }

        public override string CnName
        {
            get { return "百度最新卫星图(无坐标偏移 " + Version + "版)"; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            { return null; }
        }


        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            {
                // The key joins the position's text form, the zoom and a fixed suffix; FetchCache
                // then prefixes it with the cache type.
                string key = String.Format("{0}&{1}&FG=2", pos, zoom);

                var img = FetchCache(key, CacheType.TileImage);
                // With CouldFetch set, whatever the cache held is returned, even null, so no
                // request is made.
                if (img != null || CouldFetch) return img;

                int serverNum = GetServerNum(pos, maxServer);

                string url = MakeTileGoogleCNImageUrl(pos, zoom, serverNum);

                string[] point = new string[] { pos.X.ToString(), pos.Y.ToString(), (18 - zoom).ToString() };
                string path = MakeImageLocalPath(point, ImageFormat);

                // A downloaded tile stays in the memory cache for 300 days under the same key.
                img = GetImageFrom(url, key, CacheType.TileImage, TimeSpan.FromDays(300));
                if (img != null)
                {
                    return img;
                }
                img = GetImageFrom(url, key, CacheType.TileImage, TimeSpan.FromDays(300));

                if (img != null)
                {
                    return img;
                }
            }

            // Reached when both downloads return null: an out-of-grid position gets a direct fetch
            // of tile 0,0, and anything else gets null.
            return base.GetTileImage(pos, zoom);
        }


        string MakeTileGoogleCNImageUrl(GPoint pos, int zoom, int serverNum)
        {
            // Shift binds looser than subtraction, so this is (pos.X * 256 - 20037508) shifted
            // left by zoom + 2. For example, X 0 at zoom 0 gives -20037508 << 2 = -80150032.
            long x = pos.X * 256L - 20037508L << zoom + 20 - 18;
            long y = 20037508L - pos.Y * 256L << zoom + 20 - 18;
            // Divides by 100 and drops the last two digits: 123456 becomes 1234 - 34 = 1200.
            x = x / 100 - (x / 100) % 100;
            y = y / 100 - (y / 100) % 100;
            char[] array = new char[zoom + 5];
            for (int l = 1; l <= array.Length; l++)
            {
                long mask = 1 << l + 1;
                long lat = x & mask; array[array.Length - l] = (lat == 0) ? '0' : '1';
                if (l + 1 < array.Length)
                {
                    array[array.Length - l]++;
                }
            }
            string url = HybridUrlFormat.Replace("{UsingServer}", serverNum.ToString()).Replace("{X}", new String(array)).Replace("{Y}", y.ToString()).Replace("{Zoom}", zoom.ToString()).Replace("{Version}", Version);
            return url;
        }


    }
}
