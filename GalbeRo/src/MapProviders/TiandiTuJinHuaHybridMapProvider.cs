/*
 * Serves hybrid map tiles by turning a zoom level and tile position into a URL, then fetching it
 * with the base class's GetTileImageUsingHttp. The static constructor sets the format strings
 * first and then creates the single Instance. Tiles are drawn in WGS84Projection. Overlays puts
 * TiandiTuJinHuaSatelliteMapProvider.Instance ahead of this provider, and GetTileImage chooses
 * among three URL formats by zoom.
 */
using System;
using System.Data.SQLite;
using GalbeRo.Projections;
using System.Net.Cache;
using System.Timers;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;


namespace GalbeRo.MapProviders
{
  public class TiandiTuJinHuaHybridMapProvider : GalbeRoProvider
  {
    public static readonly TiandiTuJinHuaHybridMapProvider Instance;

    public static string UrlFormat;

    public static string SecureUrlFormat1;

    public static string SecureUrlFormat2;

    private readonly Guid id = new Guid("{BD77F4BF-972B-4EBA-BD8F-FF9BCE90D3EA}");

    private readonly string name = "Tiandi TuJinHuaHybridChinaMap";

    private readonly string cnName = "天地图江苏(带标注)";

    /// <summary>
    /// Lazily filled on the first read of Overlays and reused afterwards.
    /// </summary>
    private GalbeRoProvider[] overlays;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static TiandiTuJinHuaHybridMapProvider()
    {
      UrlFormat = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(58440);
      SecureUrlFormat1 = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(58756);
      SecureUrlFormat2 = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(59172);
      // Runs after the format strings are set, so Instance never sees them unset.
      Instance = new TiandiTuJinHuaHybridMapProvider();
    }

    public override Guid Id
    {
      get { return id; }
    }

    public override PureProjection Projection
    {
      get { return WGS84Projection.Instance; }
    }

    public override string Name
    {
      get { return name; }
    }

    public override string CnName
    {
      get { return cnName; }
    }

    public override bool IsEmptyAreaNotReturnData
    {
      get { return true; }
    }

    public override GalbeRoProvider[] Overlays
    {
      get
      {
        // The satellite provider is placed at index 0 and this provider at index 1.
        return overlays ??
               (overlays = new GalbeRoProvider[] {TiandiTuJinHuaSatelliteMapProvider.Instance, this});
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override PureImage GetTileImage(GPoint pos, int zoom)
    {
      string url = null;
      // When eiHO8S4Gj(412) returns true, no format is applied and a null url is passed on.
      if (!ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eiHO8S4Gj(412))
      {
        // This default, with a server number from GetServerNum(pos, 7), survives only below zoom
        // 15. For example, zoom 10 keeps it.
        url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
        // Zoom 16 selects SecureUrlFormat1. Zoom 18 and any higher zoom select SecureUrlFormat2,
        // since that branch has no upper bound.
        if (zoom >= 15 && zoom <= 17)
        {
          url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
        }
        else if (zoom >= 18)
        {
          url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
        }
      }
      return GetTileImageUsingHttp(url, "");
    }
  }
}
