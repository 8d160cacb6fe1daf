/*
 * Serves city tile sets from per-city hosts, plus three city sources that reuse other source
 * families. For the host-based sources, GetTileImage in the abstract base builds the address from
 * the subclass's Host and a zoom/column/row path, then hands it to the inherited
 * GetTileImageUsingHttp, so a subclass only supplies Host and its identity (Id, Name, CnName). The
 * Guilin and Huizhou sources instead build a pyramid-server pattern through SelvaNorMapHelper for
 * map set "433" and fetch through GetTileImageUsingHttp2 with a version tag and the "ymap" layer.
 * The Chaozhou source takes its tile behaviour from SelvaNorChaozhou2MapProvider and changes only
 * its identity. Each concrete class exposes one shared instance, built in its static constructor.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// The E都市 (e-dushi) city sources named in GalbeRoProviders: each asks its own city host
    /// for tiles in zoom/column/row folders, in the shape of the Dongying, Jining and Weihai
    /// sources.
    /// </summary>
    public abstract class SelvaNorEDushiMapProviderBase : SelvaNor3DOnlineMapProviderBase
    {
        /// <summary>
        /// The city's tile host, e.g. "https://erz.e-dushi.com".
        /// </summary>
        protected abstract string Host { get; }

        /// <summary>
        /// Replaces the inherited fetch, which appends zoom, column and row to UrlFormat, so the
        /// address these sources request is built from Host and a folder path, not from UrlFormat.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = this.MakeTileImageUrl(pos, zoom, string.Empty);
            // Returns whatever GetTileImageUsingHttp gives for the address, with no handling of
            // its own.
            return GetTileImageUsingHttp(url);
        }

        /// <summary>
        /// Private and not virtual: a city subclass can change the host but not the path layout, so
        /// a source that needs another layout must override GetTileImage itself.
        /// </summary>
        string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            // Tiles sit in zoom/column/row folders: pos (3, 5) at zoom 12 gives /data/12/3/5.b3dm.
            return Host + string.Format("/data/{0}/{1}/{2}.b3dm", zoom, pos.X, pos.Y);
        }
    }

    /// <summary>
    /// Cangzhou source. Like every city class down to Yibin, it supplies only its identity and
    /// host, and the base turns pos and zoom into the address.
    /// </summary>
    public class SelvaNorCangzhouMapProvider : SelvaNorEDushiMapProviderBase
    {
        /// <summary>
        /// Set once in the static constructor, which the runtime runs before the type is first
        /// used, so every caller shares this one object.
        /// </summary>
        public static readonly SelvaNorCangzhouMapProvider Instance;

        /// <summary>
        /// A fixed Guid keeps the same Id in every run. Each class in this file has a different
        /// one, so no two sources share an Id.
        /// </summary>
        readonly Guid _id = new Guid("DA284144-2E10-4816-A7B0-BDD278976EBE");
        readonly string _name = "SelvaNorCangzhouMapProvider";
        readonly string _cnName = "示例下载·沧州3D地图";

        static SelvaNorCangzhouMapProvider()
        {
            Instance = new SelvaNorCangzhouMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        /// <summary>
        /// Given without a trailing slash because the base path starts with "/data/"; a host ending
        /// in a slash would put a double slash into every address.
        /// </summary>
        protected override string Host
        {
            get { return "https://ecz.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Changzhou source, the same shape as Cangzhou; only Id, names and Host differ.
    /// </summary>
    public class SelvaNorChangzhouMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorChangzhouMapProvider Instance;

        readonly Guid _id = new Guid("59535500-5434-4849-A004-8FED466BEA8A");
        readonly string _name = "SelvaNorChangzhouMapProvider";
        readonly string _cnName = "示例下载·常州3D地图";

        /// <summary>
        /// Only creates the instance. Unlike the Guilin and Huizhou constructors further down, it
        /// does not call KnownMapDataSetLoader.AutoLoad, because the host-based fetch does not use
        /// the known data sets.
        /// </summary>
        static SelvaNorChangzhouMapProvider()
        {
            Instance = new SelvaNorChangzhouMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        /// <summary>
        /// Changing this value moves every tile request of the source to another host; the path
        /// after it stays the same.
        /// </summary>
        protected override string Host
        {
            get { return "https://echz.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Jinzhou source; same shape as the other host-based city sources.
    /// </summary>
    public class SelvaNorJinzhouMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorJinzhouMapProvider Instance;

        readonly Guid _id = new Guid("F6C24AE5-AF1D-4A4D-82C7-A6ED3405E999");
        readonly string _name = "SelvaNorJinzhouMapProvider";
        readonly string _cnName = "示例下载·锦州3D地图";

        static SelvaNorJinzhouMapProvider()
        {
            Instance = new SelvaNorJinzhouMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        protected override string Host
        {
            get { return "https://ejz.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Langfang source; same shape as the other host-based city sources.
    /// </summary>
    public class SelvaNorLangfangMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorLangfangMapProvider Instance;

        readonly Guid _id = new Guid("13783056-177D-4370-97B0-B95989B2D460");
        readonly string _name = "SelvaNorLangfangMapProvider";
        readonly string _cnName = "示例下载·廊坊3D地图";

        static SelvaNorLangfangMapProvider()
        {
            Instance = new SelvaNorLangfangMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        protected override string Host
        {
            get { return "https://elf.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Liuzhou source; same shape as the other host-based city sources.
    /// </summary>
    public class SelvaNorLiuzhouMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorLiuzhouMapProvider Instance;

        readonly Guid _id = new Guid("92F86A7E-1A14-47C7-A0E1-E0526B4C1987");
        readonly string _name = "SelvaNorLiuzhouMapProvider";
        readonly string _cnName = "示例下载·柳州3D地图";

        static SelvaNorLiuzhouMapProvider()
        {
            Instance = new SelvaNorLiuzhouMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        protected override string Host
        {
            get { return "https://elz.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Nantong source; same shape as the other host-based city sources.
    /// </summary>
    public class SelvaNorNantongMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorNantongMapProvider Instance;

        readonly Guid _id = new Guid("E80395A2-6059-40AE-833B-B1FD674960D0");
        readonly string _name = "SelvaNorNantongMapProvider";
        readonly string _cnName = "示例下载·南通3D地图";

        static SelvaNorNantongMapProvider()
        {
            Instance = new SelvaNorNantongMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        protected override string Host
        {
            get { return "https://ent.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Puyang source; same shape as the other host-based city sources.
    /// </summary>
    public class SelvaNorPuyangMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorPuyangMapProvider Instance;

        readonly Guid _id = new Guid("D0E023E1-BB43-4409-AACD-6A8E52CBBCC0");
        readonly string _name = "SelvaNorPuyangMapProvider";
        readonly string _cnName = "示例下载·濮阳3D地图";

        static SelvaNorPuyangMapProvider()
        {
            Instance = new SelvaNorPuyangMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        protected override string Host
        {
            get { return "https://epy.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Quanzhou source; same shape as the other host-based city sources.
    /// </summary>
    public class SelvaNorQuanzhouMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorQuanzhouMapProvider Instance;

        readonly Guid _id = new Guid("F22E3BC0-9293-4431-BA9B-DD58A921826C");
        readonly string _name = "SelvaNorQuanzhouMapProvider";
        readonly string _cnName = "示例下载·泉州3D地图";

        static SelvaNorQuanzhouMapProvider()
        {
            Instance = new SelvaNorQuanzhouMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        protected override string Host
        {
            get { return "https://eqz.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Rizhao source; same shape as the other host-based city sources.
    /// </summary>
    public class SelvaNorRizhaoMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorRizhaoMapProvider Instance;

        readonly Guid _id = new Guid("68884C84-E644-44A0-A575-E658D458D189");
        readonly string _name = "SelvaNorRizhaoMapProvider";
        readonly string _cnName = "示例下载·日照3D地图";

        static SelvaNorRizhaoMapProvider()
        {
            Instance = new SelvaNorRizhaoMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        protected override string Host
        {
            get { return "https://erz.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Wuxi source; same shape as the other host-based city sources.
    /// </summary>
    public class SelvaNorWuxiMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorWuxiMapProvider Instance;

        readonly Guid _id = new Guid("E8FA12E7-879F-4BAF-B22B-A88C72837FAD");
        readonly string _name = "SelvaNorWuxiMapProvider";
        readonly string _cnName = "示例下载·无锡3D地图";

        static SelvaNorWuxiMapProvider()
        {
            Instance = new SelvaNorWuxiMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        protected override string Host
        {
            get { return "https://ewx.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Xuancheng source; same shape as the other host-based city sources.
    /// </summary>
    public class SelvaNorXuanchengMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorXuanchengMapProvider Instance;

        readonly Guid _id = new Guid("7F458C14-A139-460B-AFA2-B62B5407F77C");
        readonly string _name = "SelvaNorXuanchengMapProvider";
        readonly string _cnName = "示例下载·宣城3D地图";

        static SelvaNorXuanchengMapProvider()
        {
            Instance = new SelvaNorXuanchengMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        protected override string Host
        {
            get { return "https://exc.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Xuzhou source; same shape as the other host-based city sources.
    /// </summary>
    public class SelvaNorXuzhouMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorXuzhouMapProvider Instance;

        readonly Guid _id = new Guid("2062A9DB-53C8-48F7-9A39-56CA664F956C");
        readonly string _name = "SelvaNorXuzhouMapProvider";
        readonly string _cnName = "示例下载·徐州3D地图";

        static SelvaNorXuzhouMapProvider()
        {
            Instance = new SelvaNorXuzhouMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        protected override string Host
        {
            get { return "https://exz.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Yancheng source; same shape as the other host-based city sources.
    /// </summary>
    public class SelvaNorYanchengMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorYanchengMapProvider Instance;

        readonly Guid _id = new Guid("B52ED02C-04D5-43B2-BE76-6B80146A26D8");
        readonly string _name = "SelvaNorYanchengMapProvider";
        readonly string _cnName = "示例下载·盐城3D地图";

        static SelvaNorYanchengMapProvider()
        {
            Instance = new SelvaNorYanchengMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        protected override string Host
        {
            get { return "https://eyc.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Yangzhou source; same shape as the other host-based city sources.
    /// </summary>
    public class SelvaNorYangzhouMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorYangzhouMapProvider Instance;

        readonly Guid _id = new Guid("BF345AFA-6928-4129-8650-FCE4E98DD004");
        readonly string _name = "SelvaNorYangzhouMapProvider";
        readonly string _cnName = "示例下载·扬州3D地图";

        static SelvaNorYangzhouMapProvider()
        {
            Instance = new SelvaNorYangzhouMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        protected override string Host
        {
            get { return "https://eyz.e-dushi.com"; }
        }
    }

    /// <summary>
    /// Yibin source, the last of the host-based city sources in this file.
    /// </summary>
    public class SelvaNorYibinMapProvider : SelvaNorEDushiMapProviderBase
    {
        public static readonly SelvaNorYibinMapProvider Instance;

        readonly Guid _id = new Guid("3DD5D066-3484-4BCF-A484-815229E993BB");
        readonly string _name = "SelvaNorYibinMapProvider";
        readonly string _cnName = "示例下载·宜宾3D地图";

        static SelvaNorYibinMapProvider()
        {
            Instance = new SelvaNorYibinMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        protected override string Host
        {
            get { return "https://eyb.e-dushi.com"; }
        }
    }

    /// <summary>
    /// 桂林3D地图: tiles of map set "433" on the SelvaNor 3D pyramid server, fetched as by
    /// the Guilin2 source, without its label data set.
    /// </summary>
    public class SelvaNorGuilinMapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorGuilinMapProvider Instance;

        private readonly Guid _id = new Guid("C38ABD60-5AD3-4A49-BE04-7A225C6069C6");
        private readonly string _name = "SelvaNorGuilinMapProvider";
        private readonly string _cnName = "电子地图3D桂林";

        /// <summary>
        /// AutoLoad runs before the instance is built, so the known data sets are in place before
        /// any tile is asked of this source. Its lock and flag make the call from each static
        /// constructor cheap after the first.
        /// </summary>
        static SelvaNorGuilinMapProvider()
        {
            KnownMapDataSetLoader.AutoLoad();
            Instance = new SelvaNorGuilinMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        /// <summary>
        /// Ignores the online base's fetch and goes to the pyramid server of
        /// SelvaNor3DMapProviderBase instead.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The helper fills in column, row and zoom and leaves no data-set key. string.Empty,
            // "@20201113" and "ymap" line up with the helper's language, version and layer slots,
            // giving layer=ymap@20201113 with an empty language.
            return GetTileImageUsingHttp2(pos, zoom, string.Empty, SelvaNorMapHelper.GetUrlFormat(pos, zoom, "433"), "@20201113", "ymap");
        }
    }

    /// <summary>
    /// 惠州3D地图: tiles of map set "433" on the SelvaNor 3D pyramid server, fetched as by
    /// the Dongyang (惠州市东洋) source.
    /// </summary>
    public class SelvaNorHuizhouMapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorHuizhouMapProvider Instance;

        private readonly Guid _id = new Guid("D7616D93-0D1E-409C-8F74-2BFC33E148AC");
        private readonly string _name = "SelvaNorHuizhouMapProvider";
        private readonly string _cnName = "电子地图3D惠州";

        static SelvaNorHuizhouMapProvider()
        {
            // As with Guilin, loading comes first so the data sets exist before the instance can
            // fetch.
            KnownMapDataSetLoader.AutoLoad();
            Instance = new SelvaNorHuizhouMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Asks for the same map set "433" as Guilin; only the version tag differs (@20190831
            // against @20201113), so the two sources request different versions of one set.
            return GetTileImageUsingHttp2(pos, zoom, string.Empty, SelvaNorMapHelper.GetUrlFormat(pos, zoom, "433"), "@20190831", "ymap");
        }
    }

    /// <summary>
    /// E都市-潮州: the same tiles and addresses as SelvaNorChaozhou2MapProvider, under its own
    /// Id and names.
    /// </summary>
    public class SelvaNorChaozhouMapProvider : SelvaNorChaozhou2MapProvider
    {
        /// <summary>
        /// new hides the base's field: SelvaNorChaozhouMapProvider.Instance is this class's object,
        /// while SelvaNorChaozhou2MapProvider.Instance stays the base's own object.
        /// </summary>
        public static readonly new SelvaNorChaozhouMapProvider Instance;

        private readonly Guid _id = new Guid("D33ADA6C-41AD-44E5-90DA-9C74F92BD110");

        static SelvaNorChaozhouMapProvider()
        {
            // Building this object runs the base constructors as well, so it fetches tiles exactly
            // as the base source does.
            Instance = new SelvaNorChaozhouMapProvider();
        }

        /// <summary>
        /// A different Guid from the base source, so the two keep separate Ids even though they
        /// fetch the same tiles.
        /// </summary>
        public override Guid Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Overrides the base names, so the two sources can also be told apart by Name and CnName.
        /// </summary>
        public override string Name
        {
            get { return "SelvaNorChaozhouMapProvider"; }
        }

        public override string CnName
        {
            get { return "E都市-潮州"; }
        }
    }
}
