/*
 * Adds identity fields and a public UrlFormat string to SeaMapProviderBase, which supplies the
 * projection, overlays and offset type. The static constructor loads UrlFormat by key through
 * GetString and then creates the shared Instance.
 */
using System;
using GalbeRo;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
  public class SeaMapProvider : SeaMapProviderBase
  {
    public static readonly SeaMapProvider Instance;
    public static string UrlFormat;

    readonly Guid id;
    readonly string name;
    readonly string cnName;

    SeaMapProvider()
    {
    }

    static SeaMapProvider()
    {
      UrlFormat = (string)GetString(75540);
      // Creating the instance runs the base constructor, which first triggers the static
      // constructor of SeaMapProviderBase, so maxServer is already set.
      Instance = new SeaMapProvider();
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

    internal static object GetString(int key)
    {
      return null;
    }
  }
}
