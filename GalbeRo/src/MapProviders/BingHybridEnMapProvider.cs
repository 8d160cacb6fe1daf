/*
 * Describes a composite Bing map with no tiles of its own: GetTileImage returns null for every
 * tile, and Overlays lists the Bing satellite provider followed by the Bing hybrid overlay
 * provider. Coordinates are marked as GCJ02.
 */
using System;
using GalbeRo;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    public class BingHybridEnMapProvider : BingMapProviderBase
    {
        public static readonly BingHybridEnMapProvider Instance = new BingHybridEnMapProvider();

        Guid id = new Guid("3FA93C4F-8A07-416a-89C6-7F4F1C54F915");
        string name = "BingHybridEn";
        string cnName = "Bing卫星图";

        GalbeRoProvider[] layers;

        public override OffsetType OffsetType
        {
            get { return OffsetType.GCJ02; }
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

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                // The array is built on the first read and then reused, so every later call
                // returns that same array.
                if (layers == null)
                {
                    layers = new GalbeRoProvider[] { BingSatelliteMapProvider.Instance, BingHybridMapOverlayProvider.Instance };
                }
                return layers;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

    }
}
