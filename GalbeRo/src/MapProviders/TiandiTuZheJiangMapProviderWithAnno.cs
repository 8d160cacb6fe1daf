/*
 * Serves tiles for one regional map from two URL templates chosen by zoom, using the WGS84
 * projection. Overlays stacks TiandiTuJinHuaMapProvider.Instance first and this provider second.
 * GetTileImage formats the chosen template and hands the URL to the base HTTP download.
 */
namespace GalbeRo.MapProviders
{
    using GalbeRo.Projections;
    using System;
    using System.Runtime.CompilerServices;

    public class TiandiTuZheJiangMapProviderWithAnno : GalbeRoProvider
    {
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        public static readonly TiandiTuZheJiangMapProviderWithAnno Instance;
        public static string UrlFormat;
        public static string SecureUrlFormat1;
        private GalbeRoProvider[] overlays;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TiandiTuZheJiangMapProviderWithAnno()
        {
            UrlFormat = "http://zj.tiditu.cn/zjjzditu/services/hq/MapServer/tile/{0}/{2}/{1}.jpg";
            SecureUrlFormat1 = "http://tile.zjditu.cn/zjjzditu/services/hq/MapServer/tile/{0}/{2}/{1}.jpg";
            Instance = new TiandiTuZheJiangMapProviderWithAnno();
        }

        public override Guid Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return  this.id;}
        }

        public override PureProjection Projection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return WGS84Projection.Instance;
            }
        }

        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return  this.name;}
        }

        public override string CnName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return  this.cnName;}
        }

        /// <summary>
        /// This property is fixed at true, whatever the tile or zoom.
        /// </summary>
        public override bool IsEmptyAreaNotReturnData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public override GalbeRoProvider[] Overlays
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The array is built on first read and cached, so later reads return the same
                // array. Its order puts the other provider before this one.
                if (null == this.overlays)
                {
                    this.overlays = new GalbeRoProvider[] {
                        TiandiTuJinHuaMapProvider.Instance,
                        this
                    };
                }
                return this.overlays;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Both templates place Y before X in the path, because {1} is pos.X and {2} is pos.Y.
            // For example, zoom 12, X 3400, Y 1500 gives .../tile/12/1500/3400.jpg.
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            // Zooms 15, 16 and 17 replace the first URL with the second template. Zoom 14 or 18
            // keeps the first one.
            if (15 <= zoom && zoom <= 17)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            return base.GetTileImageUsingHttp(url, "");
        }
    }
}
