/*
 * Fetches imagery tiles for one region and returns the China 2000 projection instead of one from a
 * base provider. Below zoom 15 each tile comes from an image path named after its X and Y. From
 * zoom 15 up it comes from a query URL whose level is one less than requested. The static
 * constructor makes the only instance, and the overlay list holds just that instance.
 */
using System;
using GalbeRo.Projections;
namespace GalbeRo.MapProviders
{
    public class TiandituXinJiangNoAnnoMapProvider : GalbeRoProvider
    {
        public static readonly TiandituXinJiangNoAnnoMapProvider Instance;

        /// <summary>
        /// Only {1} and {2} appear in this template, so tile X and Y name the file and the zoom is
        /// dropped from the URL.
        /// </summary>
        public static string UrlFormat = "http://www.tianditu.cn/customImg/xjnogbdt/20160218/xjdt/c{1}_r{2}.jpg";
        public static string SecureUrlFormat1 = "http://t{3}.xinjiang.tianditu.com/DataServer?T=img_w&x={1}&y={2}&l={0}";
        private readonly Guid id = new Guid("411E4455-F8FB-4762-9A2A-148F5EF0FD15");
        private readonly string name = "天地图新疆卫星注记地图";
        private readonly string cnName = "天地图新疆卫星注记地图";
        private GalbeRoProvider[] overlays;

        static TiandituXinJiangNoAnnoMapProvider()
        {
            Instance = new TiandituXinJiangNoAnnoMapProvider();          
        }
        public override PureProjection Projection
        {
            get { return China2000Projection.Instance; }
        }
        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get { return cnName; }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            get { return true; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // The array is created on first read and reused afterwards.
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            // Example: zoom 15 requests level 14 with the host number in {3}, while zoom 14 keeps
            // the path URL.
            if (zoom >= 15)
            {               
                url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y, GetServerNum(pos, 7));
            }

            return GetTileImageUsingHttp(url, "");
        }
    }

}
