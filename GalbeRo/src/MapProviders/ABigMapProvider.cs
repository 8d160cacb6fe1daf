/*
 * A singleton provider with a fixed id, an empty Name and a Chinese display name; it yields no
 * tile images.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class ABigMapProvider : AMapProviderBase
    {
        public static readonly ABigMapProvider Instance = new ABigMapProvider();

        readonly Guid id = new Guid();

        readonly string name = "";
        readonly string cnName = "超图影像";

        /// <summary>
        /// Private, so Instance is the only object of this type.
        /// </summary>
        ABigMapProvider()
        {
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

        /// <summary>
        /// Returns null for every position and zoom.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }
}
