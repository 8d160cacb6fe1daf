/*
 * Serves map tiles by building a request URL from a zoom level and tile position and handing it to
 * the base class's GetTileImageUsingHttp. The static constructor fills the three format strings
 * before it creates Instance. GetTileImage chooses a format by zoom. Overlays lists
 * TiandiTuJiangSuMapProvider.Instance ahead of this provider.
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
  public class TiandiTuJiangSuMapProviderWithAnno : GalbeRoProvider
  {
    public static readonly TiandiTuJiangSuMapProviderWithAnno Instance;

    /// <summary>
    /// Takes four arguments (zoom, X, Y, server number), while both secure formats take only zoom,
    /// X and Y.
    /// </summary>
    public static string UrlFormat;

    public static string SecureUrlFormat1;

    public static string SecureUrlFormat2;

    private readonly Guid id = new Guid("{AA8B98C9-86B1-42DD-B31D-013EC927A6F0}");

    private readonly string name = "Tiandi TuJiangSuMapWithAnno";

    private readonly string cnName = "天地图江苏(带标注)";

    /// <summary>
    /// Built on the first read of Overlays and reused after that.
    /// </summary>
    private GalbeRoProvider[] overlays;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static TiandiTuJiangSuMapProviderWithAnno()
    {
      UrlFormat = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(66760);
      SecureUrlFormat1 = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(67076);
      SecureUrlFormat2 = ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eyj01t0av(67480);
      // Created last, so the constructor and any later call already see all three format strings
      // set.
      Instance = new TiandiTuJiangSuMapProviderWithAnno();
    }

    public override Guid Id
    {
      get { return id; }
    }

    public override PureProjection Projection
    {
      get { return TiandituJiangsuProjection.Instance; }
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
        // The JiangSu base provider sits at index 0 and this provider at index 1.
        return overlays ??
               (overlays = new GalbeRoProvider[] {TiandiTuJiangSuMapProvider.Instance, this});
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override PureImage GetTileImage(GPoint pos, int zoom)
    {
      string url = null;
      // When eiHO8S4Gj(464) returns true, url stays null and that null goes to
      // GetTileImageUsingHttp.
      if (!ef1Bjw6JxXAGX04dxe.eYgJk0MPml23SOq7Fh.eiHO8S4Gj(464))
      {
        // Server number comes from GetServerNum(pos, 7). This URL is kept only for zooms outside
        // both ranges below, such as 8 or 18.
        url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
        // The bounds leave no gaps: zoom 12 uses SecureUrlFormat1, zoom 16 uses SecureUrlFormat2,
        // and zoom 8 keeps UrlFormat.
        if (zoom > 8 && zoom <= 14)
        {
          url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
        }
        else if (zoom >= 15 && zoom < 18)
        {
          url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
        }
      }
      return GetTileImageUsingHttp(url, "");
    }
  }
}
