/*
 * Declares a map provider that returns fixed identity values from readonly fields and null from
 * its tile lookup for every position and zoom.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 晋中电子地图
    /// SelvaNorJinzhong2MapProvider
    /// </summary> 
    public class SelvaNorJinzhong2MapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Created once at type initialization; extra instances remain possible through the
        /// implicit public constructor, each with the same Id, Name and CnName.
        /// </summary>
        public static readonly SelvaNorJinzhong2MapProvider Instance = new SelvaNorJinzhong2MapProvider();

        /// <summary>
        /// Braced Guid literal giving each instance one fixed identity.
        /// </summary>
        readonly Guid id = new Guid("{9888D490-5B87-486B-BC49-C01BC59EA98B}");

        readonly string name = "SelvaNorJinzhong2EMap";

        readonly string cnName = "晋中电子地图";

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
        /// Ignores pos and zoom; every call yields null.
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
