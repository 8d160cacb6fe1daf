/*
 * Serves as the shared base for sea map providers. It fixes the projection to the Mercator
 * singleton, leaves the offset type at its default, and holds a static maxServer count of 3 that
 * is set once in the static constructor.
 */
using GalbeRo;
using GalbeRo.Projections;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
  public abstract class SeaMapProviderBase : GalbeRoProvider
  {
    public static readonly int maxServer;
    GalbeRoProvider[] overlays;

    public SeaMapProviderBase()
    {
    }

    public override PureProjection Projection
    {
      get { return MercatorProjection.Instance; }
    }

    public override GalbeRoProvider[] Overlays
    {
      get { return overlays; }
    }

    public override OffsetType OffsetType
    {
      get { return default(OffsetType); }
    }

    static SeaMapProviderBase()
    {
      maxServer = 3;
    }
  }
}
