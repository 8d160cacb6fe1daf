/*
 * Fetches tiles over HTTP from one of two URL formats and places them with China2000Projection.
 * The static constructor loads both formats and then creates Instance. GetTileImage chooses a
 * format from the zoom level and lowers the level by one for the secure format. This class does
 * not override IsEmptyAreaNotReturnData, so the base value applies.
 */
namespace GalbeRo.MapProviders
{
    using System;
    using System.Runtime.CompilerServices;

    public class TiandituXinJiangSatelliteMapProvider : GalbeRoProvider
    {
        public static readonly TiandituXinJiangSatelliteMapProvider Instance;
        public static string UrlFormat;
        /// <summary>
        /// Formatted with three arguments (shifted zoom, X, Y), so only {0} to {2} may appear.
        /// </summary>
        public static string SecureUrlFormat1;
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TiandituXinJiangSatelliteMapProvider()
        {
            eBEFSiQ1oNwhUa8Ijh.eEUDWpgeHRwFyCfRQD.YiJSx1CzT7Q9Q();
            UrlFormat = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(93158);
            SecureUrlFormat1 = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(93474);
            // Created after both formats are assigned.
            Instance = new TiandituXinJiangSatelliteMapProvider();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            // When eiHO8S4Gj(692) returns true, every zoom level goes to the secure format.
            if (ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eiHO8S4Gj(692))
            {
                // The secure format receives zoom - 1, so the URL asks for one level below the
                // request; for example, zoom 13 asks for level 12, and zoom 0 would pass -1.
                url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y);
            }
            else
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
                // Zoom 13 and above switch to SecureUrlFormat1 with the shifted level; zoom 12 and
                // below keep UrlFormat with the unshifted zoom and a server number.
                if (zoom >= 13)
                {
                    url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y);
                }
            }
            return base.GetTileImageUsingHttp(url, "");
        }

        public override PureProjection Projection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GalbeRo.Projections.China2000Projection.Instance;
            }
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

        public override GalbeRoProvider[] Overlays
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Lazily built on first read and cached, so every later call gets the same
                // one-element array.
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
