/*
 * Builds night-style tile URLs and downloads them over HTTP through the base class. GetTileImage
 * calls MakeTileImageUrl, which moves the tile indexes onto a grid centred on the origin and flips
 * Y. It then picks a server number and formats the URL.
 */
namespace GalbeRo.MapProviders
{
    using System;
    using System.Runtime.CompilerServices;

    public class BaiduNightMapProvider : BaiduMapProviderBase
    {
        private const string UrlFormat = "http://api{0}.map.bdimg.com/customimage/tile?&x={1}&y={2}&z={3}&customid=midnight";
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        public static readonly BaiduNightMapProvider Instance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static BaiduNightMapProvider()
        {
            Instance = new BaiduNightMapProvider();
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string tileImageUrl = this.MakeTileImageUrl(pos, zoom);
            return base.GetTileImageUsingHttp(tileImageUrl, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string MakeTileImageUrl(GPoint pos, int zoom)
        {
            // Subtracting half the tile count per axis, 2^(zoom-1), makes the centre column 0. At
            // zoom 3 that half is 4, so pos.X 1 gives -3. At zoom 0 the power is 0.5, which
            // truncates to 0.
            long tileX = pos.X - (long)Math.Pow(2d, zoom - 1);
            // Y is flipped as well as shifted, so rows count upward from the centre. At zoom 3,
            // pos.Y 2 gives 4 - 2 - 1 = 1.
            long tileY = (long)Math.Pow(2d, zoom - 1) - pos.Y - 1L;
            string xText = tileX.ToString();
            string yText = tileY.ToString();
            // Negative indexes are written with a leading M instead of a minus sign, so -3 becomes
            // M3. The same applies to Y below.
            if (xText.StartsWith("-"))
            {
                xText = "M" + xText.Substring(1);
            }
            if (yText.StartsWith("-"))
            {
                yText = "M" + yText.Substring(1);
            }
            // The server slot gets the base GetServerNum result for 3, and x and y take the
            // rewritten text.
            return string.Format(UrlFormat, GetServerNum(pos, 3), xText, yText, zoom);
        }
    }
}
