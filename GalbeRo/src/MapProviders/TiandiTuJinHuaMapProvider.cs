/*
 * Supplies map tiles in WGS84 coordinates through one shared instance, choosing one of three URL
 * templates by zoom level and fetching the tile over HTTP. The static constructor fills the
 * templates before it creates Instance. GetTileImage puts the zoom into {0}, the tile X into {1}
 * and the tile Y into {2} of whichever template the zoom selects.
 */
using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    public class TiandiTuJinHuaMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuJinHuaMapProvider Instance;

        public static string UrlFormat;

        public static string SecureUrlFormat1;

        public static string SecureUrlFormat2;

        readonly Guid id;
        readonly string name;
        readonly string cnName;

        GalbeRoProvider[] overlays;

        static TiandiTuJinHuaMapProvider()
        {
            UrlFormat = @"ws://203.0.113.10/TDTLocalSearch/connect?_v=3f6afb82&_i=%5B%7B%22q%22%3A{0}%2C%22x%22%3A{1}%2C%22y%22%3A{2}%2C%22d%22%3A10%7D%1dkh2Kg7e%5Kwi7BrCEo";

            SecureUrlFormat1 = @"https://10.0.0.17:8000/tk/rZsgD1/isLC8Rt78?dt=1&x={1}&y={2}&z={0}";
            SecureUrlFormat2 = @"https://10.0.0.17:8000/tk/rZsgD1/isLC8Rt78?dt=1&x={1}&y={2}&z={0}&cre=Ucpod&eby=gEfNS&ge=3&sl=1XBuy1FgH6lW9DO5PRL&ukn=gNi&ant=FB7LHx1Ft&ver=WnV";
            Instance = new TiandiTuJinHuaMapProvider();
        }

        public override Guid Id { get { return id; } }

        public override PureProjection Projection
        {
            get { return WGS84Projection.Instance; }
        }

        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get { return cnName; }
        }

        public override bool IsEmptyAreaNotReturnData {
            get { return true; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // Built on first read and then reused, so the provider lists only itself as
                    // its overlay.
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            // Zoom above 17 uses the second secure template, 15 to 17 the first, and anything
            // lower the plain template; for example, zoom 17 picks SecureUrlFormat1 and zoom 18
            // picks SecureUrlFormat2.
            if (zoom > 17)
            {
                url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
            }
            else if (zoom >= 15)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            else
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }

            return GetTileImageUsingHttp(url, "");
        }
    }
}
