/*
 * Serves map tiles from one tile server through a singleton provider. The static constructor sets
 * both URL templates and then builds the single instance. GetTileImage picks a template by zoom,
 * fills in the level, column and row, and passes the URL to the base class's HTTP fetch.
 * Projection is fixed to TiandituShanDongProjection, and Overlays lists only this provider.
 */
using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图山东综合数字化数据服务DSP2.0
    /// </summary>
    public class TiandiTuShanDongAggDigitalMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuShanDongAggDigitalMapProvider Instance;

        /// <summary>
        /// Template for zoom 17 and below: {0} is the level, {1} tile X, {2} tile Y. It is public
        /// and not readonly, so a replacement changes every later request.
        /// </summary>
        public static string UrlFormat;
        /// <summary>
        /// Template for zoom above 17, with the same placeholder order as UrlFormat.
        /// </summary>
        public static string SecureUrlFormat;

        /// <summary>
        /// Parsed from a literal, so Id returns the same value on every run.
        /// </summary>
        readonly Guid id = new Guid("09E338D7-0E38-4274-BA1D-98DF4C8F08A3");

        readonly string name;
        readonly string cnName;

        /// <summary>
        /// Private, so Instance is the only object of this type.
        /// </summary>
        TiandiTuShanDongAggDigitalMapProvider()
        {
            name = "TiandiTuShanDongAggDigitalMapProvider";
            cnName = "天地图山东综合数字化数据服务DSP2.0";
        }

        static TiandiTuShanDongAggDigitalMapProvider()
        {
            UrlFormat = "http://t1.dsp.sd.gov.cn/zbhzt/TileServer?Service=getImage&Type=RGB&L={0}&X={1}&Y={2}";
            SecureUrlFormat = "http://203.0.113.10:8080/zbhzt/TileServer?Service=getImage&Type=RGB&L={0}&X={1}&Y={2}";

            Instance = new TiandiTuShanDongAggDigitalMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override PureProjection Projection
        {
            get { return TiandituShanDongProjection.Instance; }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Built on the first read of Overlays and reused after that. There is no lock, so two
        /// first reads at the same time can each build an array, but both arrays hold the same
        /// single entry.
        /// </summary>
        GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            // Example: zoom 17 uses UrlFormat and zoom 18 uses SecureUrlFormat. In both cases
            // zoom, pos.X and pos.Y go into the template unchanged.
            if (zoom <= 17)
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y);
            }
            else
            {
                url = string.Format(SecureUrlFormat, zoom, pos.X, pos.Y);
            }
            return GetTileImageUsingHttp(url, "");
        }
    }
}
