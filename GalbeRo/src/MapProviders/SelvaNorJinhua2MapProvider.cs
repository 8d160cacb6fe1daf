/*
 * Declares a map provider exposing a constant Guid, Name and CnName via overrides, while its tile
 * method answers every position and zoom with null.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 舟山电子地图
    /// SelvaNorJinhua2MapProvider
    /// </summary> 
    public class SelvaNorJinhua2MapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Built once at type initialization; since the implicit public constructor stays
        /// available, other instances may exist, all reporting this same Id.
        /// </summary>
        public static readonly SelvaNorJinhua2MapProvider Instance = new SelvaNorJinhua2MapProvider();

        /// <summary>
        /// Braced Guid literal; every instance gets this value.
        /// </summary>
        readonly Guid id = new Guid("{2EE5155C-5144-455F-8BEB-0964F5CF1002}");

        readonly string name = "SelvaNorJinhua2EMap";

        readonly string cnName = "舟山电子地图";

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
        /// Returns null for any pos and zoom.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        /// <summary>
        /// Gives null whatever the arguments.
        /// </summary>
        private string HttpRequestTile(GPoint pos, int zoom, string txtToken)
        {
            return null;
        }
    }
}
