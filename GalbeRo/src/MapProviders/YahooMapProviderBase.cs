/*
 * Gives the Yahoo providers common defaults, which subclasses replace: the Yahoo Mercator
 * projection, the MapABC offset type, a null overlay list, an empty Id and a null Name. The static
 * constructor sets the shared host string and server count once for every subclass.
 */
using System;
using GalbeRo.Projections;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    /// <summary>
    ///     Base for Yahoo map providers.
    /// </summary>
    public abstract class YahooMapProviderBase : GalbeRoProvider
    {
        public static readonly int maxServer;
        /// <summary>
        /// UrlFormat is static and not readonly, so reassigning it changes the value for every
        /// subclass at once.
        /// </summary>
        public static string UrlFormat;

        private GalbeRoProvider[] Overlays1;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public YahooMapProviderBase()
        {
        }

        public override Guid Id
        {
            get { return Guid.Empty; }
        }

        public override string Name
        {
            get { return null; }
        }

        public override PureProjection Projection
        {
            get { return MercatorProjectionYahoo.Instance; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return null; }
        }

        #region GetTileImage

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        #endregion

        public override OffsetType OffsetType
        {
            get { return OffsetType.MapABC; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static YahooMapProviderBase()
        {
            UrlFormat = "tile.yahoo.com";
            // maxServer is readonly, so after this assignment it stays 3 for the life of the
            // program.
            maxServer = 3;
        }
    }
}
