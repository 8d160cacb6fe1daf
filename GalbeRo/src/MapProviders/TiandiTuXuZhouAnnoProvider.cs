/*
 * Picks a URL template for annotation tiles by zoom level and fetches the tile over HTTP, with one
 * shared instance built by the static constructor. Unlike the providers that inherit a projection,
 * this one returns the Jiangsu projection's shared instance, and its overlay list holds only
 * itself.
 */
using System;
using GalbeRo.Projections;
namespace GalbeRo.MapProviders
{
    public class TiandiTuXuZhouAnnoProvider : GalbeRoProvider
    {

        public static readonly TiandiTuXuZhouAnnoProvider Instance;

        /// <summary>
        /// Each template takes zoom as {0}, tile X as {1} and tile Y as {2}, and the two later ones
        /// also take a host number as {3}. These fields are public and writable, so reassigning one
        /// changes the URL for every later request.
        /// </summary>
        public static string UrlFormat = "http://www.tianditu.cn/customImg/jsxz/20141118/xz/xz/grid/{0}/{1}/{2}.png";
        public static string SecureUrlFormat1 = "http://t{3}.jiangsu.tianditu.com/DataServer?T=eva_w&x={1}&y={2}&l={0}";
        public static string SecureUrlFormat2 = "http://t{3}.jiangsu.tianditu.com/DataServer?T=cva_w&x={1}&y={2}&l={0}";
        private readonly Guid id = new Guid("27CD1DB0-B2CB-44f0-9EFA-0AC4A3C5E2E4");
        private readonly string name = "天地图徐州地图注记";
        private readonly string cnName = "天地图徐州地图注记";
        private GalbeRoProvider[] overlays;

        static TiandiTuXuZhouAnnoProvider()
        {
            Instance = new TiandiTuXuZhouAnnoProvider();      
        }
        public override Guid Id
        {
            get { return id; }
        }
        public override PureProjection Projection
        {
            get { return TiandituJiangsuProjection.Instance; }
        }
        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get { return cnName; }
        }
 
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                // The array is built on first read and then reused.
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // This URL is kept below zoom 15. string.Format ignores the host number argument
            // because this template has no {3}.
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            // Example: zoom 16 takes the first alternate template, zoom 18 takes the second, and
            // zoom 14 stays on the path-style URL.
            if (zoom >= 15 && zoom <= 17)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            else if (zoom > 17)
            {
                url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            return GetTileImageUsingHttp(url, "");
        }
    }
}
