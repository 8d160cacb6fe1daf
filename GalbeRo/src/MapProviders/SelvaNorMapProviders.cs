/*
 * Six map providers for different regions share the same tile-fetching logic on top of
 * SelvaNor3DOnlineMapProviderBase. Each class exposes one shared Instance, a fixed Name and
 * CnName, and an Id. Its GetTileImage turns a tile grid position and zoom into a URL by filling
 * one of two templates, then fetches the image through the base's GetTileImageUsingHttp. The
 * values used to build the URL come from the base: zmType, _age, CorrectOffsetY, CorrectScale()
 * and MaxZoom. Each call also stores its URL in the base's Lasturl.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorEnshiMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        private readonly Guid id;

        private readonly string tileUrlFormat;
        private readonly string tileUrlFormat2;

        /// <summary>
        /// The static constructor creates this single shared object the first time the type is
        /// used, so callers reach the provider through Instance.
        /// </summary>
        public static readonly SelvaNorEnshiMapProvider Instance;

        static SelvaNorEnshiMapProvider()
        {
            Instance = new SelvaNorEnshiMapProvider();
        }

        /// <summary>
        /// Id returns the id field, which is readonly and so can only be set during construction.
        /// </summary>
        public override Guid Id
        {
            get { return id; }
        }

        /// <summary>
        /// Name is a fixed ASCII identifier and CnName a fixed Chinese label; each class returns
        /// its own constants.
        /// </summary>
        public override string Name
        {
            get { return "SelvaNorEnshiel"; }
        }

        public override string CnName
        {
            get { return "鄂州恩施二调"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            try
            {
                // Slots in the first template are {0} "index", {1} the negated Y offset, {2} the X
                // offset, {3} zmType, {4} _age, {5} CorrectScale() and {6} zoom. Y is multiplied
                // by EduSandhiImageWidget, shifted by CorrectOffsetY, negated and reduced by 0.5.
                // With pos.Y of 3 and CorrectOffsetY of 0, slot {1} is -(3 × EduSandhiImageWidget)
                // - 0.5. X is simply pos.X times EduSandhiImageHeight.
                var url = string.Format(tileUrlFormat, "index"
                    , -(pos.Y * Defaults.EduSandhiImageWidget + CorrectOffsetY) - 0.5d
                    , pos.X * Defaults.EduSandhiImageHeight
                    , zmType
                    , _age,
                    CorrectScale(), zoom);

                // At MaxZoom or deeper, the second template replaces the URL. Slot {0} becomes
                // zmType instead of "index", and slot {5} becomes a fixed 1 instead of
                // CorrectScale(). The first template is still formatted beforehand, so an
                // exception there returns null even at zooms that would use the second template.
                if (zoom>= MaxZoom)
                {
                    url = string.Format(tileUrlFormat2, zmType
                        , -(pos.Y * Defaults.EduSandhiImageWidget + CorrectOffsetY) - 0.5d
                        , pos.X * Defaults.EduSandhiImageHeight
                        , zmType
                        , _age,
                        1, zoom);
                }
                // Lasturl is written before the fetch, so it holds this URL even if the HTTP
                // request then throws.
                Lasturl = url;
                return GetTileImageUsingHttp(url);
            }
            catch
            {
                // Any exception, from formatting or from the fetch, is swallowed, and the caller
                // receives null instead of an image.
                return null;
            }
        }

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            return "";
        }
    }

    /// <summary>
    /// Same tile logic as the Enshi provider; only Name and CnName differ.
    /// </summary>
    public class SelvaNorJingzhouMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        private readonly Guid id;

        private readonly string tileUrlFormat;
        private readonly string tileUrlFormat2;

        public static readonly SelvaNorJingzhouMapProvider Instance;

        static SelvaNorJingzhouMapProvider()
        {
            Instance = new SelvaNorJingzhouMapProvider();
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "SelvaNorJingzhou"; }
        }

        public override string CnName
        {
            get { return "荆州二调"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            try
            {
                // The Y and X values are doubles, so string.Format writes them with the current
                // culture's number format unless the template specifies otherwise.
                var url = string.Format(tileUrlFormat, "index"
                                                      , -(pos.Y * Defaults.EduSandhiImageWidget + CorrectOffsetY) - 0.5d
                                                      , pos.X * Defaults.EduSandhiImageHeight
                                                      , zmType
                                                      , _age,
                    CorrectScale(), zoom);

                // Changing MaxZoom in the base moves the point where this provider switches to
                // tileUrlFormat2.
                if (zoom>=MaxZoom)
                {
                    url = string.Format(tileUrlFormat2, zmType
                        , -(pos.Y * Defaults.EduSandhiImageWidget + CorrectOffsetY) - 0.5d
                        , pos.X * Defaults.EduSandhiImageHeight
                        , zmType
                        , _age,
                        1, zoom);
                }
                Lasturl = url;
                // The image comes entirely from the base's GetTileImageUsingHttp; this method only
                // decides which URL to request.
                return GetTileImageUsingHttp(url);
            }
            catch
            {
                return null;
            }
        }

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            return "";
        }
    }

    /// <summary>
    /// Same tile logic as the Enshi provider, with its own singleton, Name and CnName.
    /// </summary>
    public class SelvaNorSuizhouMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        private readonly Guid id;

        private readonly string tileUrlFormat;
        private readonly string tileUrlFormat2;

        public static readonly SelvaNorSuizhouMapProvider Instance;

        static SelvaNorSuizhouMapProvider()
        {
            Instance = new SelvaNorSuizhouMapProvider();
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "SelvaNorSuizhou"; }
        }

        public override string CnName
        {
            get { return "随州二调"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            try
            {
                var url = string.Format(tileUrlFormat, "index"
                                                      , -(pos.Y * Defaults.EduSandhiImageWidget + CorrectOffsetY) - 0.5d
                                                      , pos.X * Defaults.EduSandhiImageHeight
                                                      , zmType
                                                      , _age,
                    CorrectScale(), zoom);

                // Zoom equal to MaxZoom already uses the second template, because the comparison
                // is >=.
                if (zoom>=MaxZoom)
                {
                    url = string.Format(tileUrlFormat2, zmType
                        , -(pos.Y * Defaults.EduSandhiImageWidget + CorrectOffsetY) - 0.5d
                        , pos.X * Defaults.EduSandhiImageHeight
                        , zmType
                        , _age,
                        1, zoom);
                }
                Lasturl = url;
                // Lasturl is shared base state, so concurrent calls on this one Instance may
                // overwrite each other's recorded URL.
                return GetTileImageUsingHttp(url);
            }
            catch
            {
                return null;
            }
        }

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            return "";
        }
    }

    /// <summary>
    /// Same tile logic as the Enshi provider, with its own singleton, Name and CnName.
    /// </summary>
    public class SelvaNorXiangyangMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        private readonly Guid id;

        private readonly string tileUrlFormat;
        private readonly string tileUrlFormat2;

        public static readonly SelvaNorXiangyangMapProvider Instance;

        static SelvaNorXiangyangMapProvider()
        {
            Instance = new SelvaNorXiangyangMapProvider();
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "SelvaNorXiangyang"; }
        }

        public override string CnName
        {
            get { return "襄阳二调"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            try
            {
                var url = string.Format(tileUrlFormat, "index"
                                                      , -(pos.Y * Defaults.EduSandhiImageWidget + CorrectOffsetY) - 0.5d
                                                      , pos.X * Defaults.EduSandhiImageHeight
                                                      , zmType
                                                      , _age,
                    CorrectScale(), zoom);

                if (zoom>= MaxZoom)
                {
                    // The scale slot is pinned to 1 here, so CorrectScale() has no effect at the
                    // deepest zooms.
                    url = string.Format(tileUrlFormat2, zmType
                        , -(pos.Y * Defaults.EduSandhiImageWidget + CorrectOffsetY) - 0.5d
                        , pos.X * Defaults.EduSandhiImageHeight
                        , zmType
                        , _age,
                        1, zoom);
                }
                Lasturl = url;
                return GetTileImageUsingHttp(url);
            }
            catch
            {
                return null;
            }
        }

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            return "";
        }
    }

    /// <summary>
    /// Same tile logic as the Enshi provider, with its own singleton, Name and CnName.
    /// </summary>
    public class SelvaNorXianningMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        private readonly Guid id;

        private readonly string tileUrlFormat;
        private readonly string tileUrlFormat2;

        public static readonly SelvaNorXianningMapProvider Instance;

        static SelvaNorXianningMapProvider()
        {
            Instance = new SelvaNorXianningMapProvider();
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "SelvaNorXianning"; }
        }

        public override string CnName
        {
            get { return "咸宁二调"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            try
            {
                // pos.Y is negated in slot {1}, so larger tile rows produce more negative values
                // in the URL.
                var url = string.Format(tileUrlFormat, "index"
                                                      , -(pos.Y * Defaults.EduSandhiImageWidget + CorrectOffsetY) - 0.5d
                                                      , pos.X * Defaults.EduSandhiImageHeight
                                                      , zmType
                                                      , _age,
                    CorrectScale(), zoom);

                if (zoom>=MaxZoom)
                {
                    url = string.Format(tileUrlFormat2, zmType
                        , -(pos.Y * Defaults.EduSandhiImageWidget + CorrectOffsetY) - 0.5d
                        , pos.X * Defaults.EduSandhiImageHeight
                        , zmType
                        , _age,
                        1, zoom);
                }
                Lasturl = url;
                return GetTileImageUsingHttp(url);
            }
            catch
            {
                // A null here means the tile is missing for this position and zoom; no error
                // detail reaches the caller.
                return null;
            }
        }

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            return "";
        }
    }

    /// <summary>
    /// Same tile logic as the Enshi provider, apart from how the failure path returns.
    /// </summary>
    public class SelvaNorYichangMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        private readonly Guid id;

        private readonly string tileUrlFormat;
        private readonly string tileUrlFormat2;

        public static readonly SelvaNorYichangMapProvider Instance;

        static SelvaNorYichangMapProvider()
        {
            Instance = new SelvaNorYichangMapProvider();
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "SelvaNorYichang"; }
        }

        public override string CnName
        {
            get { return "宜昌二调"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            try
            {
                var url = string.Format(tileUrlFormat, "index"
                                                      , -(pos.Y * Defaults.EduSandhiImageWidget + CorrectOffsetY) - 0.5d
                                                      , pos.X * Defaults.EduSandhiImageHeight
                                                      , zmType
                                                      , _age,
                    CorrectScale(), zoom);

                // As in the other providers, the high-zoom URL puts zmType in both slot {0} and
                // slot {3}.
                if (zoom >= MaxZoom)
                {
                    url = string.Format(tileUrlFormat2, zmType
                        , -(pos.Y * Defaults.EduSandhiImageWidget + CorrectOffsetY) - 0.5d
                        , pos.X * Defaults.EduSandhiImageHeight
                        , zmType
                        , _age,
                        1, zoom);
                }
                Lasturl = url;
                return GetTileImageUsingHttp(url);
            }
            catch
            {
            }

            // The empty catch falls through to this return, so a failure yields null just as in
            // the other providers.
            return null;
        }

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            return "";
        }
    }
}
