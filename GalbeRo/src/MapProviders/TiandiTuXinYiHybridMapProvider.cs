/*
 * Provides a hybrid tile layer in WGS84 that lists the XinYi satellite provider before itself as
 * overlays. GetTileImage picks one of three URL templates by zoom, formats it with zoom, tile X,
 * tile Y and a server number from GetServerNum, and downloads the tile over HTTP. The static
 * constructor sets the templates before it builds the shared Instance. Because the templates are
 * public and not read-only, they can be reassigned at run time.
 */
using System;

using GalbeRo.Projections;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图供应商 
    /// </summary>
    public class TiandiTuXinYiHybridMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuXinYiHybridMapProvider Instance;

        /// <summary>
        /// 卫星影像地址
        /// </summary>
        public static string UrlFormat;
        public static string SecureUrlFormat1;
        public static string SecureUrlFormat2;

        readonly Guid id;
        readonly string name;
        readonly string cnName;

        static TiandiTuXinYiHybridMapProvider()
        {
            UrlFormat = "http://rmaps.xy1000.net/rmaps_server.aspx?quadkey={3}&luancun=2";

            SecureUrlFormat1 = "http{3}://rmaps.xy1000.net/rmaps_server.aspx?quadkey={3}&luancun=2";
            SecureUrlFormat2 = "http{3}://rmaps.xy1000.net/rmaps_server.aspx?quadkey={3}&luancun=2";

            Instance = new TiandiTuXinYiHybridMapProvider();
        }

        GalbeRoProvider[] overlays;

        public override Guid Id
        {
            get { return id; }
        }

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

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // The satellite provider comes first, then this one; the array is built on
                    // first access and reused afterwards.
                    overlays = new GalbeRoProvider[] { TiandiTuXinYiSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;

            url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));

            // Zoom above 17 uses SecureUrlFormat2, 15 to 17 uses SecureUrlFormat1, and below 15
            // keeps UrlFormat; e.g. zoom 16 takes the second branch.
            if (zoom > 17)
            {
                url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            else if (zoom >= 15)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            return GetTileImageUsingHttp(url, "");
        }
    }
}
