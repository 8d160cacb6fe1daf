/*
 * Builds tile URLs for one map source and fetches each tile over HTTP through the base provider.
 * The static constructor loads three format strings and then creates the shared Instance.
 * GetTileImage picks one of the formats by zoom level and fills in zoom, tile X and tile Y. Tiles
 * are placed with TiandituJiangsuProjection, and Overlays exposes the provider itself as its only
 * layer.
 */
namespace GalbeRo.MapProviders
{
    using System;
    using System.Runtime.CompilerServices;

    public class TiandiTuJiangSuMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuJiangSuMapProvider Instance;
        /// <summary>
        /// Public and writable, so reassigning it changes the URL of every later request; it is
        /// filled with zoom, X, Y and a server number, so it may use placeholders {0} to {3}.
        /// </summary>
        public static string UrlFormat;
        /// <summary>
        /// Both secure formats get only three arguments, so they may use {0} to {2}; a higher index
        /// makes string.Format throw FormatException.
        /// </summary>
        public static string SecureUrlFormat1;
        public static string SecureUrlFormat2;
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TiandiTuJiangSuMapProvider()
        {
            eBEFSiQ1oNwhUa8Ijh.eEUDWpgeHRwFyCfRQD.YiJSx1CzT7Q9Q();
            UrlFormat = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(93802);
            SecureUrlFormat1 = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(94118);
            SecureUrlFormat2 = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(94514);
            // Created last, after all three formats are set; the static constructor finishes
            // before Instance can be read, so callers never see an unset format.
            Instance = new TiandiTuJiangSuMapProvider();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = null;
            // A URL is built only when eiHO8S4Gj(696) returns false.
            if (!ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eiHO8S4Gj(696))
            {
                // This is the default for zoom 8 and below and for 18 and above; it is formatted
                // even when a branch below replaces it, so GetServerNum(pos, 7) runs on every
                // request that gets here.
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
                // Zoom 9 to 14 go to SecureUrlFormat1 and 15 to 17 go to SecureUrlFormat2; for
                // example, zoom 14 takes the first, 15 takes the second and 18 keeps UrlFormat.
                if (zoom > 8 && zoom <= 14)
                {
                    url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
                }
                else if (zoom >= 15 && zoom < 18)
                {
                    url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
                }
            }
            return base.GetTileImageUsingHttp(url, "");
        }

        public override Guid Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.id;
            }
        }

        public override PureProjection Projection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GalbeRo.Projections.TiandituJiangsuProjection.Instance;
            }
        }

        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.name;
            }
        }

        public override string CnName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cnName;
            }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public override GalbeRoProvider[] Overlays
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Built on first read and cached, so later reads return the same one-element array
                // that holds this provider.
                if (this.overlays == null)
                {
                    GalbeRoProvider[] providerArray1 = new GalbeRoProvider[] { this };
                    this.overlays = providerArray1;
                }
                return this.overlays;
            }
        }
    }
}
