/*
 * Supplies one shared provider object for online 3D map data within China. It is built on
 * SelvaNor3DMapProviderBase, and its Id, Name and CnName overrides return readonly fields that
 * stay fixed once the object is constructed.
 */
using System;
using System.Security.Cryptography;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 中国国内的线上3D地图数据
    /// </summary>
    public class SelvaNorAnjiMapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorAnjiMapProvider Instance;

        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;

        /// <summary>
        /// The runtime runs this once, before Instance is first read, so every caller gets this
        /// single object.
        /// </summary>
        static SelvaNorAnjiMapProvider()
        {
            Instance = new SelvaNorAnjiMapProvider();
        }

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

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        private string GetChunkURL(GPoint pos, int zoom, string language)
        {
            return null;
        }
    }
}
