/*
 * A provider with a shared Instance, a fixed id, an empty Name and a Chinese display name; it
 * yields no tile images.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class ARoadMapNoAnnoProvider : AMapProviderBase
    {
        public static readonly ARoadMapNoAnnoProvider Instance = new ARoadMapNoAnnoProvider();

        readonly Guid id = new Guid();

        readonly string name = "";
        readonly string cnName = "A无注记地图";

        #region AMapProviderBase 成员

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get { return cnName; }
        }

        /// <summary>
        /// Returns null for every position and zoom. No constructor is declared, so other instances
        /// besides Instance can be created.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        #endregion
    }
}
