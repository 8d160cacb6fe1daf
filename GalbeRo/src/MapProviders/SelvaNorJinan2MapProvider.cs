/*
 * Declares a map provider whose identity members return fixed per-class values and whose tile
 * lookup returns null for every position and zoom, so callers receive no image from it.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 济南电子地图
    /// SelvaNorJinan2MapProvider
    /// </summary> 
    public class SelvaNorJinan2MapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Shared instance, built once at type initialization; the implicit public constructor
        /// still allows other instances, and each reports the same Id.
        /// </summary>
        public static readonly SelvaNorJinan2MapProvider Instance = new SelvaNorJinan2MapProvider();

        /// <summary>
        /// Fixed identifier parsed from a braced literal; equal across all instances.
        /// </summary>
        readonly Guid id = new Guid("{8CBBB104-1C91-4709-A04D-3DB9A22ECDBF}");

        readonly string name = "SelvaNorJinan2EMap";

        readonly string cnName = "济南电子地图";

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
        /// Returns null whatever pos and zoom are given.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        private string HttpRequestTile(GPoint pos, int zoom, string nul)
        {
            return null;
        }
    }
}
