/*
 * Provides a map tile layer in plain Mercator projection with no overlays. The static constructor
 * creates the single Instance, and the private constructor only sets the referer. GetTileImage
 * asks MakeImageUrl for a tile address, then downloads it through GetTileImageUsingHttp.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 搜狗地图切片,墨卡托投影坐标(EPSG::3857)
    /// 从 http://ditu.sogou.com/api/mappic/yunying/sogouMap.js 分析得出
    /// 
    /// 经过搜狗研究表名,每个省份只能切片,没法获取全国范围的矢量图.
    /// 从 http://ditu.sogou.com/api/mappic/yunying/sogouMap.js 分析得出
    /// </summary>
    public class SougouMapProvider : SougouMapProviderBase
    {
        public static readonly SougouMapProvider Instance;

        readonly Guid id = new Guid("04c4cfda-a31e-4374-9aed-5ed353ea0e75");
        readonly string[] servers = new string[] { "n.sinomaps.bdimg.com", "s.sinomaps.bdimg.com"};

        //  http://{1}/it/u={2};h={3};w={4};udt=20160302?qt=tile&styles=pl
        readonly string urlFormat;
        readonly string referer;

        SougouMapProvider()
        {
            referer = "http://ditu.sogou.com/dt?v=2.61&t=1&z=5&l=2";
        }

        static SougouMapProvider()
        {
            // Runs once before the type is first used; because the constructor is private,
            // Instance is the only object outside code can get.
            Instance = new SougouMapProvider();
        }
        #region AZProvider Members

        public override Guid Id
        {
            get
            {
                return id;
            }
        }


        public override string Name
        {
            get { return "Sougou Map"; }
        }

        public override string CnName
        {
            get { return "搜狗地图"; }  // 搜地图
        }

        /// <summary>
        /// Replaces the base class projection with PlainMercatorProjection, so tile coordinates for
        /// this provider follow that projection.
        /// </summary>
        public override PureProjection Projection
        {
            get
            {
                return PlainMercatorProjection.Instance;
            }
        }

        public override GalbeRoProvider[] Overlays
        {
            // Returns null rather than an empty array, so callers reading Overlays on this
            // provider get no array at all.
            get { return null; }
        }
        #endregion


        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = MakeImageUrl(pos, zoom);
            return GetTileImageUsingHttp(url);
        }

        string MakeImageUrl(GPoint pos, int zoom)
        {
            return null;
        }
    }
}
