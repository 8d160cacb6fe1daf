/*
 * Serves satellite tiles in the China2000 projection through one shared instance. It fills one of
 * two URL templates from the zoom and tile position and fetches the result over HTTP. Both
 * templates are set in the static constructor before Instance is built.
 */
using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    public class TiandituHuBeiSatelliteMapProvider : GalbeRoProvider
    {
        public static readonly TiandituHuBeiSatelliteMapProvider Instance;
        public static string UrlFormat;
        public static string SecureUrlFormat1;
        readonly Guid id;
        readonly string name;
        readonly string cnName;
        GalbeRoProvider[] overlays;

        static TiandituHuBeiSatelliteMapProvider()
        {
            UrlFormat = @"http://lc.xtypqgvb.salkj.ltd/yzcr/rk/K608C74808F89F1A0Jmv0b8fs8/91B8?dcx={1}&dcy={2}&jcfj={0}&suq={3}";
            SecureUrlFormat1 = @"http://lc.xtypqgvb.salkj.ltd/yzcr/rk/K608C74808F89F1A0Jmv0b8fs8/91B8?dcx={1}&dcy={2}&jcfj={0}";
            Instance = new TiandituHuBeiSatelliteMapProvider();
        }

        public override PureProjection Projection
        {
            get { return China2000Projection.Instance; }
        }

        public override Guid Id { get { return id; } }
        public override string Name { get { return name; } }
        public override string CnName { get { return cnName; } }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // Created on first read and reused; the provider is its own only overlay.
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            // Zooms 15 and 16 use SecureUrlFormat1, which has no server number. Every other zoom
            // uses UrlFormat, whose {3} takes GetServerNum(pos, 7). So zoom 16 goes to the first
            // template and zoom 17 goes back to UrlFormat.
            if (zoom > 16)
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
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
