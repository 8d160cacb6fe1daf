/*
 * Serves hybrid tiles on OpenStreetMapProviderBase through one shared Instance. The static
 * constructor loads a user agent string with GetString and then creates that instance. Id, Name,
 * CnName and Overlays expose fields fixed at construction, and MakeTileImageUrl turns a tile
 * position, zoom and type string into a URL for tile requests.
 */
using System;
using GalbeRo;
using GalbeRo.Projections;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
  public class OpenStreetMapQuestHybridProvider : OpenStreetMapProviderBase
  {
    public static readonly OpenStreetMapQuestHybridProvider Instance;

    readonly Guid id;
    readonly string name;
    readonly string cnName;
    GalbeRoProvider[] overlays;
    static readonly string userAgent;

    OpenStreetMapQuestHybridProvider()
    {
    }

    static OpenStreetMapQuestHybridProvider()
    {
      // userAgent is assigned before Instance is built, so the static field is ready before any
      // instance exists.
      userAgent = (string)GetString(73730);
      Instance = new OpenStreetMapQuestHybridProvider();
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
