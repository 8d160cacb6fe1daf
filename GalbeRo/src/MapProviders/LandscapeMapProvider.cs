/*
 * A map provider exposed as one shared instance, identified by a fixed Guid and named from a
 * resource string; GetTileImage returns no image for any position or zoom.
 */
using System;

using GalbeRo.Internals;

namespace GalbeRo.MapProviders
{
    public class LandscapeMapProvider : SolarGISMapProviderBase
    {
        public static readonly LandscapeMapProvider Instance;

        readonly Guid _id = new Guid("30F7F255-F74C-4D37-A3ED-D3900FB11DE4");
        readonly string _name = Properties.Resources.LandscapeMap;
        private readonly string _cnName = Properties.Resources.LandscapeMap;

        public override Guid Id { get { return _id; } }

        public override string Name { get { return _name; } }

        public override string CnName { get { return _cnName; } }

        static LandscapeMapProvider()
        {
            Instance = new LandscapeMapProvider();
        }

        /// <summary>
        /// Private, so Instance, built once by the static constructor, is the only object of this
        /// type.
        /// </summary>
        private LandscapeMapProvider()
        {
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }
}
