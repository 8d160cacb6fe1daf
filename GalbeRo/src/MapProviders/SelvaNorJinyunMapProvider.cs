/*
 * Declares a map provider whose Id, Name and CnName are constants held in readonly fields, and
 * whose tile lookup returns null for each request.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 晋允电子地图
    /// SelvaNorJinyunMapProvider
    /// </summary> 
    public class SelvaNorJinyunMapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Shared instance built once at type initialization; other instances from the implicit
        /// public constructor share the same identity values.
        /// </summary>
        public static readonly SelvaNorJinyunMapProvider Instance = new SelvaNorJinyunMapProvider();

        /// <summary>
        /// Constant identifier parsed from a braced string literal.
        /// </summary>
        readonly Guid id = new Guid("{D04F1FDB-1D67-4A70-B21C-76C96EB08580}");

        readonly string name = "SelvaNorJinyunEMap";

        readonly string cnName = "晋允电子地图";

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

        /// <summary>
        /// Returns null for every pos and zoom given.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any arguments.
        /// </summary>
        private string HttpRequestTile(GPoint pos, int zoom, string nul)
        {
            return null;
        }
    }
}
