/*
 * Provides hybrid tiles by layering TiandituHeilongjiangSatelliteMapProvider.Instance under this
 * provider. This layer comes either from the inherited Tianditu annotation code or from a regional
 * template. GetTileImage uses the base implementation outside zoom 15 to 17 and formats its own
 * URL inside that range.
 */
namespace GalbeRo.MapProviders
{
    using System;
    using System.Runtime.CompilerServices;

    public class TiandituHeilongjiangHybridMapProvider : TiandituAnnoMapProvider4326
    {
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        public static readonly TiandituHeilongjiangHybridMapProvider Instance;
        public static string SecureUrlFormat1;
        private GalbeRoProvider[] overlays;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TiandituHeilongjiangHybridMapProvider()
        {
            SecureUrlFormat1 = "http://t1.HLJmap.gov.cn/HLJMap/services/PGISMap/IMGA/MapServer/tile?x={2}&y={1}&l={0}";
            Instance = new TiandituHeilongjiangHybridMapProvider();
        }

        public override Guid Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return  this.id;}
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

        public override GalbeRoProvider[] Overlays
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The array is built on first read and cached. The satellite layer comes first and
                // this layer second.
                if (null == this.overlays)
                {
                    this.overlays = new GalbeRoProvider[] {
                        TiandituHeilongjiangSatelliteMapProvider.Instance,
                        this
                    };
                }
                return this.overlays;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Zooms below 15 or above 17 take the inherited path, so only zooms 15, 16 and 17
            // reach the regional template.
            if (zoom < 15 || 17 < zoom)
            {
                return base.GetTileImage(pos, zoom);
            }
            // The template swaps the axes: x takes pos.Y and y takes pos.X. For example, zoom 16,
            // X 100, Y 200 gives x=200&y=100&l=16.
            string url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            return base.GetTileImageUsingHttp(url, "");
        }
    }
}
