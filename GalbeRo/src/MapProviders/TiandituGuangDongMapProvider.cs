/*
 * Fetches tiles over HTTP for a provider built on TiandituProviderBase4326, choosing between two
 * format strings that the static constructor loads once. There is no Projection override here, so
 * the projection comes from that base class. GetTileImage fills zoom, tile X and tile Y into the
 * chosen format, and Overlays returns the provider as its sole layer.
 */
namespace GalbeRo.MapProviders
{
    using System;
    using System.Runtime.CompilerServices;

    public class TiandituGuangDongMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituGuangDongMapProvider Instance;
        /// <summary>
        /// Gets four arguments (zoom, X, Y, server number), so {0} to {3} are available; it is
        /// public and writable, so a change applies to later requests.
        /// </summary>
        public static string UrlFormat;
        /// <summary>
        /// Always formatted with three arguments, so any placeholder above {2} makes string.Format
        /// throw FormatException.
        /// </summary>
        public static string SecureUrlFormat1;
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TiandituGuangDongMapProvider()
        {
            eBEFSiQ1oNwhUa8Ijh.eEUDWpgeHRwFyCfRQD.YiJSx1CzT7Q9Q();
            UrlFormat = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(95052);
            SecureUrlFormat1 = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(95368);
            // Created after both formats are set.
            Instance = new TiandituGuangDongMapProvider();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            // When eiHO8S4Gj(700) returns true, SecureUrlFormat1 is used at every zoom level.
            if (ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eiHO8S4Gj(700))
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            else
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
                // Only zoom 14 and zooms below 7 keep UrlFormat; for example, 6 and 14 keep it,
                // while 7, 13 and 15 switch to SecureUrlFormat1.
                if (zoom != 14 && zoom >= 7)
                {
                    url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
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
                // Created once on first read, and the same single-entry array is returned
                // afterwards.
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
