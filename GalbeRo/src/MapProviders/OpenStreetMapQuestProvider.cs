/*
 * Builds on OpenStreetMapProviderBase like the hybrid provider, but as a separate type with its
 * own user agent key. The static constructor reads userAgent through GetString and then creates
 * the Instance that callers share.
 */
using System;
using GalbeRo;
using GalbeRo.Projections;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
  public class OpenStreetMapQuestProvider : OpenStreetMapProviderBase
  {
    public static readonly OpenStreetMapQuestProvider Instance;

    readonly Guid id;
    readonly string name;
    readonly string cnName;
    GalbeRoProvider[] overlays;
    static readonly string userAgent;

    /// <summary>
    /// This constructor is private, so code outside this class gets the provider through Instance
    /// rather than through new.
    /// </summary>
    OpenStreetMapQuestProvider()
    {
    }

    static OpenStreetMapQuestProvider()
    {
      // The cast accepts null but throws InvalidCastException if the lookup yields a non-string
      // object.
      userAgent = (string)GetString(74012);
      Instance = new OpenStreetMapQuestProvider();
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

    string MakeTileImageUrl(GPoint pos, int zoom, string type)
    {
      return null;
    }

    internal static object GetString(int key)
    {
      return null;
    }
  }
}
