// Stand-in for the program's licence library. It finds no licence and no dongle: every check
// answers unregistered, and the program runs as a trial with the trial's limits.
namespace GalbeRo
{
    public static class SN
    {
        /// <summary>
        /// The product whose licence is asked for.
        /// </summary>
        public static string RegisterProductCode { get; set; }

        public static LicenseType Registered(RegisterProduct product)
        {
            return LicenseType.Trial;
        }

        /// <summary>
        /// Whether a function of a module is licensed: never.
        /// </summary>
        public static bool Registered(Function function, Function module)
        {
            return false;
        }

        public static bool Registered(ProductModuleType module)
        {
            return false;
        }

        public static LicenseType FastGetRegisterType()
        {
            return LicenseType.Trial;
        }

        /// <summary>
        /// The licence the dongle gave: there is no dongle, so the free one.
        /// </summary>
        public static LicenseType FastGetDogRegisterType()
        {
            return LicenseType.Free;
        }

        public static LicenseType CheckDog()
        {
            return LicenseType.Free;
        }

        public static bool IsDog()
        {
            return false;
        }

        public static bool CanDoOnlineCheck()
        {
            return false;
        }

        public static void LicenseLogout()
        {
        }

        public static void FastSetFree()
        {
        }
    }

    public enum LicenseType
    {
        None,
        Unregistered,
        Trial,
        Free,
        Demo,
        Promote,
        Promotion,
        Personal,
        Publisher,
        Standard,
        Profession,
        Advance,
        Pro,
        Company,
        Extended,
        Perpetual,
        NetLicense,
        NetWorkCountDistribute,
        PermanentDistribute,
        Exception,
        NORMAL,
        NOT,
        ENTERPRISE,
        TRIAL = Trial,
        PERSONAL = Personal,
    }

    public enum RegisterProduct
    {
        DT,
        GALBERO,
    }

    public enum ProductModuleType
    {
        GoogleEarth_ElevationDownload,
    }

    public enum Function
    {
        ALLOW_ACTION,
        BasicVersion,
        DOM及影像金字塔模块,
        DO_DOWNLOAD_广东省审图号地图_16级以上,
        DO_DOWNLOAD_聚合地图,
        DeskMapEvaluation,
        DownloadElevation,
        DownloadGoogleTerr,
        ElevationDownload,
        Export,
        ExportAZInternetMap,
        ExportDataPoint,
        ExportDem,
        ExportExcel,
        ExportExcel2007,
        ExportGlobalMapperDb,
        ExportHtml,
        ExportHtml9,
        ExportIphoneDb,
        ExportNationalFormat,
        ExportOfflinePack,
        ExportShapefile,
        FormatTransform,
        GoogleEarth,
        GoogleEarthElevation,
        HighLevelTiles,
        MapDataClipBoard,
        MapDataClipBoardFromShp,
        MapKeyLocking,
        POI,
        POIQuery,
        POIQueryCount,
        PointCollect,
        Proj,
        Query,
        RectifyType,
        ServicePublish,
        Split,
        ThirdPartyMap,
        TileDownload,
        TileService,
        UpgradeMapKey,
        二次开发,
    }
}
