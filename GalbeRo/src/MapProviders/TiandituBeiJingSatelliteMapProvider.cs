/*
 * Fetches satellite tiles from one of two URL templates chosen by zoom and passes the URL to the
 * base class's HTTP download. Below zoom 15 the template includes a server number. From zoom 15
 * up, the fixed-host template is used. Overlays holds only this provider.
 */
namespace GalbeRo.MapProviders
{
    using System;
    using System.Runtime.CompilerServices;

    public class TiandituBeiJingSatelliteMapProvider : TiandituProviderBase4326
    {
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        public static readonly TiandituBeiJingSatelliteMapProvider Instance;
        public static string UrlFormat;
        public static string SecureUrlFormat1;
        private GalbeRoProvider[] overlays;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TiandituBeiJingSatelliteMapProvider()
        {
            UrlFormat = "http://t{3}.tianditu.cn/DataServer?T=sat_w&x={1}&y={2}&l={0}";
            // Like UrlFormat, this template fills x with pos.X and y with pos.Y.
            SecureUrlFormat1 = "https://t1.tianditu.cn/DataServer?T=sat_w&x={1}&y={2}&l={0}";
            Instance = new TiandituBeiJingSatelliteMapProvider();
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
                // The array is created once on first read and cached. Its single entry is this
                // provider, so no other layer is drawn under it.
                if (null == this.overlays)
                {
                    this.overlays = new GalbeRoProvider[] {
                        this
                    };
                }
                return this.overlays;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            // Zoom 14 and below pick the first template, with GetServerNum(pos, 7) filling slot
            // {3}. Zoom 15 and above, with no upper limit, use the second template.
            if (zoom < 15)
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            else
            {
                // No server number is passed, because this template has no {3} slot.
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            return base.GetTileImageUsingHttp(url, "");
        }
    }
}
