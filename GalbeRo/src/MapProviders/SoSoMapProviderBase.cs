using System;
using GalbeRo.Projections;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Shared base of the Tencent (SoSo) sources: Web Mercator tiles in GCJ-02 whose rows the
    /// service counts from the bottom.
    /// </summary>
    public abstract class SoSoMapProviderBase : GalbeRoProvider
    {
        public override PureProjection Projection
        {
            get { return MercatorProjection.Instance; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return null; }
        }

        public override OffsetType OffsetType
        {
            get { return OffsetType.GCJ02; }
        }

        /// <summary>
        /// The last row of the tile matrix at a zoom.
        /// </summary>
        protected static int MaxYAtZoom(int zoom)
        {
            return (1 << zoom) - 1;
        }

        /// <summary>
        /// The service's row for a tile: rows counted from the bottom.
        /// </summary>
        protected static int CorrectYPos(GPoint pos, int maxY)
        {
            return (int)(maxY - pos.Y);
        }
    }
}
