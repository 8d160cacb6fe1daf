/*
 * Serves map tiles for one source: GetTileImage builds a URL with MakeTileUrl and fetches it
 * through the base HTTP helper. The URL template comes once from SelvaNorMapCommonR in the
 * constructor. ExtType, g1 and a45p are read from that class on each call, so changing them
 * affects only tiles requested later.
 */
namespace GalbeRo.MapProviders
{
   using System;

   public class SelvaNorAnyangMapProvider : SelvaNor3DOnlineMapProviderBase
   {
      /// <summary>
      /// Creating the instance calls SelvaNorMapCommonR during type initialization.
      /// </summary>
      public static readonly SelvaNorAnyangMapProvider Instance = new SelvaNorAnyangMapProvider();

      readonly Guid id = new Guid("1E709C83-914E-4256-B541-105C701B897D");

      /// <summary>
      /// URL template whose $x, $y and $z are replaced for each tile; it is the only address
      /// GetTileImage uses.
      /// </summary>
      readonly string ServerAddress;
      readonly string ServerAddress2;

      public override Guid Id
      {
         get { return id; }
      }

      public override string Name
      {
         get{ return "SelvaNorAnyangMapProvider";}
      }

      public override string CnName
      {
         get { return "城市经营天地"; }
      }

      public override PureImage GetTileImage(GPoint pos, int zoom)
      {
         string url = MakeTileUrl(pos, zoom, ServerAddress);

         return GetTileImageUsingHttp(url);
      }
      /// <summary>
      /// The shared SelvaNorMapCommonR.ExtType selects the mode. Value 1 uses fixed steps minus g1,
      /// and any other value uses scaled steps that are then rounded up.
      /// </summary>
      string MakeTileUrl(GPoint pos, int zoom, string urlFormat)
      {
         if (SelvaNorMapCommonR.ExtType == 1)
         {


            int num = SelvaNorMapCommonR.aGR2WGd9mDXFluaHypu(pos, zoom);
            double ext_g1 = SelvaNorMapCommonR.g1;

            // Centre the column on half of num, then scale: pos.x = 10 and num = 4 give (10 - 2) *
            // 58.43 = 467.44, minus g1.
            double num4 = ((double)pos.x - num / 2.0) * 58.43 - ext_g1;
            double num5 = ((double)pos.y - num / 2.0) * 58.376 - ext_g1;

            return urlFormat.Replace("$x", num4.ToString()).Replace("$y", num5.ToString()).Replace("$z", zoom.ToString());
         }
         else
         {
            int num = SelvaNorMapCommonR.aGR2WGd9mDXFluaHypu(pos, zoom);
            double num2 = SelvaNorMapCommonR.zuJmdFo97q(pos, zoom);
            double num3 = SelvaNorMapCommonR.EZ1MW0o94R(pos, zoom);
            double a45p = SelvaNorMapCommonR.a45p;
            double num4 = ((double)pos.x - (double)num / 2.0) * (1000.0 - num2 - a45p);
            double num5 = ((double)pos.y - (double)num / 2.0) * (1000.0 - num3 - a45p);
            // When num exceeds 5, both steps are recomputed from num6 instead of the helper
            // values, and x uses 1003.5 where y uses 1000.
            if (num > 5)
            {
               double num6 = Math.Abs((num == 7) ? 9.9967 : 100.5);
               num4 = ((double)pos.x - (double)num / 2.0) * (1003.5 - num6 - a45p);
               num5 = ((double)pos.y - (double)num / 2.0) * (1000.0 - num6 - a45p);
            }
            // Ceiling rounds toward positive infinity, so 467.2 becomes 468 and -3.7 becomes -3.
            num4 = Math.Ceiling(num4);
            num5 = Math.Ceiling(num5);
            return urlFormat.Replace("$x", num4.ToString()).Replace("$y", num5.ToString()).Replace("$z", zoom.ToString());
         }
      }

      public SelvaNorAnyangMapProvider()
      {
         this.ServerAddress = SelvaNorMapCommonR.Cje5NDkd8l();

         this.ServerAddress2 = SelvaNorMapCommonR.S6s4BydhSb();

      }
  
   }
}
