/*
 * Singleton satellite provider on the Sougou base: it uses the Google China Mercator projection
 * and the GoogleChinaSatelliteMapProvider singleton as its overlay. Tiles are fetched over HTTP
 * from the URL that MakeTileUrl builds.
 */
using System;
using System.Security.Cryptography;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// SogouMap provider
    /// </summary>
    public partial class SougouSatelliteMapProvider : SougouMapProviderBase
    {
        public static readonly SougouSatelliteMapProvider Instance;

        /// <summary>
        /// Parsed with new Guid when an instance is constructed, so bad text would throw
        /// FormatException inside the static constructor.
        /// </summary>
        readonly Guid id = new Guid(Com.Upon83.K9MsTsCO8(@"MWFmODBmMjItZTY2Ny00NDJmLWJlZjUtZDA0Nzg0ODlhNWRksIkRZYhbfrof2IJUZQ++wQ=="));
        /// <summary>
        /// Three decoded entries, one fewer than the hybrid provider's list.
        /// </summary>
        readonly string[] domains = new string[]
        {
            Com.Upon83.Yemrw4phXDIWA(@"sECwIMVLyv2tHGW8uY3Sng=="),
            Com.Upon83.Yemrw4phXDIWA(@"dewOa6P+wSoHhcPIviYocw=="),
            Com.Upon83.Yemrw4phXDIWA(@"yiJt64oheMNc2Q2e1b8/9g==")
        };

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        readonly string name = Com.Upon83.BjTzx15yL4qJr(@"Jqvqsh1DNNWam8+WZZ0Z3nYHOPItAzqzYrWAg+DwaYuelZfAAnXH8zqto2MY5SpOAFu6KulK");

        public override string Name
        {
            get
            {
                return name;
            }
        }

        readonly string cnName = Com.Upon83.G5Vz4jhAXt2qQ(@"rNiXL6LBX/dk+eLG3ccVew==");
        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        public override PureProjection Projection
        {
            get
            {
                return MercatorProjectionGoogleChina.Instance;
            }
        }

        GalbeRoProvider[] overlays;

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // The overlay is the Google China satellite singleton, created on first read
                    // and then reused by this instance.
                    overlays = new GalbeRoProvider[] { GoogleChinaSatelliteMapProvider.Instance };
                }
                return overlays;
            }
        }

        /// <summary>
        /// Runs once, before the type is first used. The class still has an implicit public
        /// constructor, so Instance is not the only object that can exist.
        /// </summary>
        static SougouSatelliteMapProvider()
        {
            Instance = new SougouSatelliteMapProvider();
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = MakeTileUrl(pos, zoom);
            return GetTileImageUsingHttp(url);
        }
    }
}
