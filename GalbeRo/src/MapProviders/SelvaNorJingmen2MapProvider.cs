/*
 * Declares a map provider with a fixed Id, Name and Chinese CnName, whose tile lookup returns null
 * for any tile, so no image ever reaches the caller.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 荆门电子地图
    /// SelvaNorJingmen2MapProvider
    /// </summary> 
    public class SelvaNorJingmen2MapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Created once when the type initializes; the class also keeps its implicit public
        /// constructor, so separate instances remain possible and share the same identity values.
        /// </summary>
        public static readonly SelvaNorJingmen2MapProvider Instance = new SelvaNorJingmen2MapProvider();

        /// <summary>
        /// Same Guid for every instance, parsed from a braced literal.
        /// </summary>
        readonly Guid id = new Guid("{3BEEC47B-060B-4335-B954-F55E9597E49D}");

        readonly string name = "SelvaNorJingmen2EMap";

        readonly string cnName = "荆门电子地图";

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
        /// Ignores pos and zoom and returns null.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        private string HttpRequestTile(GPoint pos, int zoom, string txtToken)
        {
            return null;
        }
    }
}
