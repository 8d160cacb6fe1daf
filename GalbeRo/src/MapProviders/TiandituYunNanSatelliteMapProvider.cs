/*
 * Serves satellite tiles in China2000Projection by formatting a URL from zoom and tile position
 * and fetching it with GetTileImageUsingHttp. The static constructor sets both format strings
 * before creating Instance. Overlays holds only this provider. GetTileImage passes the secure
 * format a zoom one lower than the caller's.
 */
using System;
using System.Data.SQLite;
using GalbeRo.Projections;
using System.Security.Cryptography;
using System.Net.Cache;
using System.Timers;
using System.IO.Compression;
using System.Runtime.CompilerServices;


namespace GalbeRo.MapProviders
{
  public class TiandituYunNanSatelliteMapProvider : GalbeRoProvider
  {
    public static readonly TiandituYunNanSatelliteMapProvider Instance;

    public static string UrlFormat;

    public static string SecureUrlFormat1;

    private readonly Guid id = new Guid("{EBDC5088-1AEC-4B2A-8103-F4D15CF305B3}");

    private readonly string name = "Tiandi TuYunNanMap";

    private readonly string cnName = "天地图云南卫星(带晕圈)";

    /// <summary>
    /// Built on first read as a one-element array holding this provider.
    /// </summary>
    private GalbeRoProvider[] overlays;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static TiandituYunNanSatelliteMapProvider()
    {
      UrlFormat = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(72414);
      SecureUrlFormat1 = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(72730);
      // Created after both format strings are assigned.
      Instance = new TiandituYunNanSatelliteMapProvider();
    }

    public override PureProjection Projection
    {
      get { return China2000Projection.Instance; }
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
      get { return overlays ?? (overlays = new GalbeRoProvider[] {this}); }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override PureImage GetTileImage(GPoint pos, int zoom)
    {
      string url;
      // When eiHO8S4Gj(504) returns true, every zoom goes to SecureUrlFormat1 with the level
      // shifted down by one.
      if (ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eiHO8S4Gj(504))
      {
        url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y);
      }
      else
      {
        // This unshifted URL, with a server number from GetServerNum(pos, 7), is kept only for
        // zooms 0 to 6.
        url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
        // From zoom 7 upward the requested level is zoom - 1. For example, zoom 10 fetches level
        // 9, while zoom 6 keeps UrlFormat at level 6.
        if (zoom >= 7)
        {
          url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y);
        }
      }
      return GetTileImageUsingHttp(url, "");
    }
  }
}
