/*
 * Defines a group of tile map providers that derive from SelvaNor3DMapProviderBase and differ in
 * their fixed Guid, display names and tile URL template. Each class exposes one static Instance,
 * and callers reach its behaviour through the overridden Id, Name, CnName and GetTileImage
 * members. In the providers that fetch tiles, GetTileImage turns a tile position and zoom into a
 * URL with GetUrl and passes it to GetTileImageUsingHttp from the base class. Every field is
 * readonly and set at construction, so no mutable state is shared between calls.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorHuhehaote2MapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Single shared provider object, created during type initialization; code that needs this
        /// provider can use it instead of constructing another.
        /// </summary>
        public static readonly SelvaNorHuhehaote2MapProvider Instance = new SelvaNorHuhehaote2MapProvider();

        /// <summary>
        /// Constant identifier returned by Id; each provider in this file holds a different Guid,
        /// so the value tells them apart.
        /// </summary>
        private readonly Guid id = new Guid("{115FCEB4-23BE-4FFA-8A36-DBBD7684AEC8}");

        /// <summary>
        /// Placeholder {0} is the tile column, {1} the zoom level padded to two digits, and {2} the
        /// tile row, both written as eight lowercase hex digits. For example, column 26, zoom 5 and
        /// row 11 give L05/R0000000b/C0000001a.png.
        /// </summary>
        readonly string UrlFormat = "http://203.0.113.44:7070/HeHTbZhw/_alllayers/L{1:00}/R{2:x8}/C{0:x8}.png";

        readonly string makesureServerUrl = "http://203.0.113.43:8080";

        public override Guid Id
        {
            get
            {
                return id;
            }
        }
        public override string Name
        {
            get
            {
                return "易度汽ະຽກູກ料Hh Tbb";
            }
        }
        public override string CnName
        {
            get
            {
                return "易度年度影像图";
            }
        }

        /// <summary>
        /// Builds the tile URL from the position and zoom, then leaves the request to the base
        /// class helper and returns whatever image it produces for that URL.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(GetUrl(pos, zoom, makesureServerUrl));
        }

        /// <summary>
        /// The arguments go to string.Format in the order column, zoom, row, so pos.X fills {0} and
        /// pos.Y fills {2}. Reordering them without changing the template would request a different
        /// tile.
        /// </summary>
        private string GetUrl(GPoint pos, int zoom, string server)
        {
            return string.Format(UrlFormat, pos.X, zoom, pos.Y);
        }
    }

    public class SelvaNorHuizhou2MapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorHuizhou2MapProvider Instance = new SelvaNorHuizhou2MapProvider();

        /// <summary>
        /// Identifier returned by Id, distinct from the Guids of the other providers here.
        /// </summary>
        private readonly Guid id = new Guid("{27200520-79ED-44DD-BD21-178E931C3877}");

        readonly string UrlFormat = "";

        readonly string makesureServerUrl = "";

        public override Guid Id
        {
            get
            {
                return id;
            }
        }
        public override string Name
        {
            get
            {
                return "em闂介ijО甯偵surg";
            }
        }
        public override string CnName
        {
            get
            {
                return "易讯游影像图";
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        private string GetUrl(GPoint pos, int zoom, string server)
        {
            return null;
        }
    }

    public class SelvaNorHuzhou2MapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorHuzhou2MapProvider Instance = new SelvaNorHuzhou2MapProvider();

        private readonly Guid id = new Guid("{7169FFC1-0C19-4573-882D-BC2B78B3F49D}");

        /// <summary>
        /// Same layer layout as the other templates, with only the layer folder changed. The
        /// placeholder numbers must stay matched to the argument order used in GetUrl.
        /// </summary>
        readonly string UrlFormat = "http://203.0.113.44:7070/HuzBzThw/_alllayers/L{1:00}/R{2:x8}/C{0:x8}.png";

        readonly string makesureServerUrl = "http://203.0.113.36:8070";

        public override Guid Id
        {
            get
            {
                return id;
            }
        }
        public override string Name
        {
            get
            {
                return "易度eAAPZ猊湴瀒缱至Es化阏hZ";
            }
        }
        public override string CnName
        {
            get
            {
                return "易度湖州年度影像图";
            }
        }

        /// <summary>
        /// Same flow as the other fetching providers: build the URL, then fetch through the base
        /// class.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(GetUrl(pos, zoom, makesureServerUrl));
        }

        private string GetUrl(GPoint pos, int zoom, string server)
        {
            // The server argument does not enter the string; the whole address comes from
            // UrlFormat.
            return string.Format(UrlFormat, pos.X, zoom, pos.Y);
        }
    }

    public class SelvaNorHz2MapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorHz2MapProvider Instance = new SelvaNorHz2MapProvider();

        private readonly Guid id = new Guid("{A9C34798-4C59-4CDD-A128-BB1E78688763}");

        /// <summary>
        /// Another folder under the same tile root, using the same L/R/C path pattern.
        /// </summary>
        readonly string UrlFormat = "http://203.0.113.44:7070/HzBzThw/_alllayers/L{1:00}/R{2:x8}/C{0:x8}.png";

        readonly string makesureServerUrl = "http://203.0.113.87:82";

        public override Guid Id
        {
            get
            {
                return id;
            }
        }
        public override string Name
        {
            get
            {
                return "ys8Pg赍稆苼赍暁suAdit";
            }
        }
        public override string CnName
        {
            get
            {
                return "易度杭州年度影像图";
            }
        }

        /// <summary>
        /// The request goes only to the address built from UrlFormat.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(GetUrl(pos, zoom, makesureServerUrl));
        }

        private string GetUrl(GPoint pos, int zoom, string server)
        {
            return string.Format(UrlFormat, pos.X, zoom, pos.Y);
        }
    }

    public class SelvaNorJiandeMapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorJiandeMapProvider Instance = new SelvaNorJiandeMapProvider();

        private readonly Guid id = new Guid("{190159B2-E28E-4622-8646-8517CC8DCD2B}");

        /// <summary>
        /// Zoom uses the 00 format, so level 12 becomes L12 and level 3 becomes L03.
        /// </summary>
        readonly string UrlFormat = "http://203.0.113.44:7070/JangdBzThw/_alllayers/L{1:00}/R{2:x8}/C{0:x8}.png";

        readonly string makesureServerUrl = "http://203.0.113.43:8080";

        public override Guid Id
        {
            get
            {
                return id;
            }
        }
        public override string Name
        {
            get
            {
                return "eRAiD4/yvN5ugoZ7Nejiev";
            }
        }
        public override string CnName
        {
            get
            {
                return "易度建德年度影像图";
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(GetUrl(pos, zoom, makesureServerUrl));
        }

        private string GetUrl(GPoint pos, int zoom, string server)
        {
            // Hex formatting pads to eight digits, so column 255 becomes C000000ff.
            return string.Format(UrlFormat, pos.X, zoom, pos.Y);
        }
    }

    public class SelvaNorJiaxingMapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorJiaxingMapProvider Instance = new SelvaNorJiaxingMapProvider();

        private readonly Guid id = new Guid("{55C79383-7157-4A75-9A27-211C7524BBD5}");

        /// <summary>
        /// Row and column folders use the x8 format, so row 4096 is written as R00001000.
        /// </summary>
        readonly string UrlFormat = "http://203.0.113.44:7070/JiaxBzThw/_alllayers/L{1:00}/R{2:x8}/C{0:x8}.png";

        readonly string makesureServerUrl = "http://203.0.113.43:8080";

        public override Guid Id
        {
            get
            {
                return id;
            }
        }
        public override string Name
        {
            get
            {
                return "erFp分嶼绋褊重";
            }
        }
        public override string CnName
        {
            get
            {
                return "易度嘉兴年度影像图";
            }
        }

        /// <summary>
        /// The returned image comes straight from GetTileImageUsingHttp for this URL, with no
        /// further handling here.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(GetUrl(pos, zoom, makesureServerUrl));
        }

        private string GetUrl(GPoint pos, int zoom, string server)
        {
            return string.Format(UrlFormat, pos.X, zoom, pos.Y);
        }
    }
}
