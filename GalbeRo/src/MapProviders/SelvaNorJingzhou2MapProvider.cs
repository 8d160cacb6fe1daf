/*
 * Declares a map provider that reports a constant Guid, Name and CnName through overridden
 * properties and answers every tile request with null.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 荆州电子地图
    /// SelvaNorJingzhou2MapProvider
    /// </summary> 
    public class SelvaNorJingzhou2MapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Shared instance made at type initialization; extra instances can still come from the
        /// implicit public constructor, and all carry identical identity values.
        /// </summary>
        public static readonly SelvaNorJingzhou2MapProvider Instance = new SelvaNorJingzhou2MapProvider();

        /// <summary>
        /// Constant identity, parsed from a braced Guid literal.
        /// </summary>
        readonly Guid id = new Guid("{49D3C78B-D668-4B69-9BAC-89AF05E9A70B}");

        readonly string name = "SelvaNorJingzhou2EMap";

        readonly string cnName = "荆州电子地图";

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
        /// Yields null for every pos and zoom, so no tile image is produced.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        /// <summary>
        /// Returns null regardless of its three arguments.
        /// </summary>
        private string HttpRequestTile(GPoint pos, int zoom, string nul)
        {
            return null;
        }
    }
}
