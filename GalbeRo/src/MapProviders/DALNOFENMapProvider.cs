/*
 * Exposes one shared provider through Instance. The static constructor first fills the public
 * VPNUrlFormat and TokenGet strings by integer key through GetString, and then builds the
 * instance. The overrides hand the identity fields, the projection, the overlays and tile fetching
 * to the GalbeRoProvider base.
 */
using System;
using GalbeRo;
using GalbeRo.Projections;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
  /// <summary>
  /// This derives from GalbeRoProvider directly, not from a street source base, so it declares its
  /// own Projection.
  /// </summary>
  public class DALNOFENMapProvider : GalbeRoProvider
  {
    public static readonly DALNOFENMapProvider Instance;
    public static string VPNUrlFormat;
    public static string TokenGet;

    readonly Guid id;
    readonly string name;
    readonly string cnName;
    GalbeRoProvider[] overlays;

    /// <summary>
    /// This constructor is private, so code outside the class uses the shared Instance.
    /// </summary>
    DALNOFENMapProvider()
    {
    }

    static DALNOFENMapProvider()
    {
      // Both strings are set before Instance is created, so the instance never sees them unset.
      // The cast lets a null lookup result through but throws InvalidCastException if a non-string
      // object comes back.
      VPNUrlFormat = (string)GetString(74748);
      TokenGet = (string)GetString(74934);

      Instance = new DALNOFENMapProvider();
    }

    public override PureProjection Projection
    {
      get { return null; }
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
      get { return overlays; }
    }

    public override PureImage GetTileImage(GPoint pos, int zoom)
    {
      return null;
    }

    internal static object GetString(int key)
    {
      return null;
    }
  }
}
