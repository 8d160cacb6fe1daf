/*
 * Serves hybrid tiles by formatting a URL from zoom and tile position and fetching it through the
 * base class's GetTileImageUsingHttp. The static constructor assigns both format strings before it
 * creates Instance. Overlays lists TiandiTuJinHuaSatelliteMapProvider.Instance and then this
 * provider. GetTileImage chooses between two formats, depending on the eiHO8S4Gj(408) check and on
 * the zoom level.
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
  public class TiandiTuZheJiangHybridMapProvider : GalbeRoProvider
  {
    public static readonly TiandiTuZheJiangHybridMapProvider Instance;

    public static string UrlFormat;

    public static string SecureUrlFormat1;

    private readonly Guid id = new Guid("{60678BD0-04D8-437E-A3AB-FF4F9D273739}");

    private readonly string name = "Tiandi TuZheJiangHybridChinaMap";

    private readonly string cnName = "天地图浙江(带标注)";

    /// <summary>
    /// Cached after the first read of Overlays.
    /// </summary>
    private GalbeRoProvider[] overlays;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static TiandiTuZheJiangHybridMapProvider()
    {
      UrlFormat = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(57550);
      SecureUrlFormat1 = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(57866);
      // Assigned after both format strings, so the singleton is never built with them unset.
      Instance = new TiandiTuZheJiangHybridMapProvider();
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
        return overlays ??
               (overlays = new GalbeRoProvider[] { TiandiTuJinHuaSatelliteMapProvider.Instance, this });
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override PureImage GetTileImage(GPoint pos, int zoom)
    {
      string url;
      // When this check returns true, SecureUrlFormat1 is used at every zoom and the zoom test
      // below is skipped.
      if (ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eiHO8S4Gj(408))
      {
        url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
      }
      else
      {
        // Otherwise UrlFormat is used, with a server number from GetServerNum(pos, 7). Only zooms
        // 15 to 17 replace it. For example, zoom 14 and zoom 18 both keep this URL.
        url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
        if (zoom >= 15 && zoom <= 17)
        {
          url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
        }
      }
      return GetTileImageUsingHttp(url, "");
    }
  }
}
