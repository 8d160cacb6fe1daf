/*
 * Provides the satellite member of the OpenStreetMapProviderBase family as one shared Instance.
 * Its static constructor reads userAgent by key through GetString before creating the instance.
 * The identity properties return readonly fields, and tile fetching pairs GetTileImage with
 * MakeTileImageUrl, which takes position, zoom and type.
 */
using System;
using GalbeRo;
using GalbeRo.Projections;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
  public class OpenStreetMapQuestSatteliteProvider : OpenStreetMapProviderBase
  {
    public static readonly OpenStreetMapQuestSatteliteProvider Instance;

    readonly Guid id;
    readonly string name;
    readonly string cnName;
    GalbeRoProvider[] overlays;
    static readonly string userAgent;

    OpenStreetMapQuestSatteliteProvider()
    {
    }

    static OpenStreetMapQuestSatteliteProvider()
    {
      userAgent = (string)GetString(74312);
      // This line runs after userAgent is set, so the static field is ready before any instance
      // exists.
      Instance = new OpenStreetMapQuestSatteliteProvider();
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
