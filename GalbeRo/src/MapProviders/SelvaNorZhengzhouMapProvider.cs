/*
 * Singleton provider for Zhengzhou that returns a fixed GUID, internal name and Chinese display
 * name from readonly fields and gives null for every tile request.
 */
using System;
using GalbeRo.MapProviders;

namespace GalbeRo.MapProviders
{
    public class SelvaNorZhengzhouMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        /// <summary>
        /// Filled by the static constructor, which the runtime runs once before this field is first
        /// read.
        /// </summary>
        public static readonly SelvaNorZhengzhouMapProvider Instance;
        /// <summary>
        /// Distinct from the GUIDs of the five other providers here, so Id separates Zhengzhou from
        /// them.
        /// </summary>
        private readonly Guid m_Id = new Guid("af2614f7-c9da-4d7c-8038-337b5d8ed633");
        private readonly string m_Name = "SelvaNorZhengzhouMap";
        private readonly string m_CnName = "e度时-郑州";

        static SelvaNorZhengzhouMapProvider()
        {
            Instance = new SelvaNorZhengzhouMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return this.m_Id;
            }
        }

        public override string Name
        {
            get
            {
                return this.m_Name;
            }
        }

        public override string CnName
        {
            get
            {
                return this.m_CnName;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }
}
