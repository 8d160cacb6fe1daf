/*
 * Serves a hybrid layer whose tiles are fetched over HTTP and placed with China2000Projection.
 * Overlays lists the YunNan satellite provider ahead of this one. The static constructor loads two
 * formats and then creates Instance. GetTileImage picks a format by zoom and lowers the level by
 * one for the secure format.
 */
namespace GalbeRo.MapProviders
{
    using System;
    using System.Runtime.CompilerServices;

    public class TiandituYunNanHybridMapProvider : GalbeRoProvider
    {
        public static readonly TiandituYunNanHybridMapProvider Instance;
        public static string UrlFormat;
        /// <summary>
        /// Receives three arguments (zoom - 1, X, Y), so placeholders above {2} make string.Format
        /// throw FormatException.
        /// </summary>
        public static string SecureUrlFormat1;
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TiandituYunNanHybridMapProvider()
        {
            eBEFSiQ1oNwhUa8Ijh.eEUDWpgeHRwFyCfRQD.YiJSx1CzT7Q9Q();
            UrlFormat = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(92492);
            SecureUrlFormat1 = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(92808);
            // Created after both formats are set.
            Instance = new TiandituYunNanHybridMapProvider();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            // When eiHO8S4Gj(688) returns true, the zoom check is skipped and every level uses the
            // secure format.
            if (ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eiHO8S4Gj(688))
            {
                // The level in the URL is zoom - 1, as in the branch below; for example, zoom 7
                // asks for level 6.
                url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y);
            }
            else
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
                // Only zooms 0 to 6 keep UrlFormat with the unshifted zoom and a server number;
                // zoom 7 and above use SecureUrlFormat1.
                if (zoom >= 7)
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
                // Built once on first read and cached, so callers get the same two-element array
                // afterwards.
                if (this.overlays == null)
                {
                    // The satellite provider comes first and this provider second; this order is
                    // the order callers read from the array.
                    GalbeRoProvider[] providerArray1 = new GalbeRoProvider[] { TiandituYunNanSatelliteMapProvider.Instance, this };
                    this.overlays = providerArray1;
                }
                return this.overlays;
            }
        }
    }
}
