/*
 * Provides tiles for one source by mapping a grid position and zoom to a URL and downloading it
 * with the inherited GetTileImageUsingHttp. The URL pattern is fixed at construction. The
 * coordinate formula depends on the shared SelvaNorMapCommonR.ExtType and offsets at the time of
 * each request.
 */
namespace GalbeRo.MapProviders
{
   using System;

   public class SelvaNorHuangshiMapProvider : SelvaNor3DOnlineMapProviderBase
   {
      /// <summary>
      /// The static instance is created on first use of the type, and its constructor calls
      /// SelvaNorMapCommonR then.
      /// </summary>
      public static readonly SelvaNorHuangshiMapProvider Instance = new SelvaNorHuangshiMapProvider();

      readonly Guid id = new Guid("B92113EB-D1B9-452f-931F-9CD709051A3E");

      readonly string ServerAddress;
      readonly string ServerAddress2;

      public override Guid Id
      {
         get { return id; }
      }

      public override string Name
      {
         get{ return "SelvaNorHuangshiMapProvider";}
      }

      public override string CnName
      {
         get { return "城市经营黄石"; }
      }

      public override PureImage GetTileImage(GPoint pos, int zoom)
      {
         string url = MakeTileUrl(pos, zoom, ServerAddress);

         return GetTileImageUsingHttp(url);
      }
      /// <summary>
      /// Returns urlFormat with every $x, $y and $z replaced; if a placeholder is absent, that
      /// value is simply not inserted.
      /// </summary>
      string MakeTileUrl(GPoint pos, int zoom, string urlFormat)
      {
         if (SelvaNorMapCommonR.ExtType == 1)
         {

            int num = SelvaNorMapCommonR.yltmBCd1iArqLrbPy6u(pos, zoom);
            double ext_g1 = SelvaNorMapCommonR.g1;

            double num4 = ((double)pos.x - num / 2.0) * 58.43 - ext_g1;
            double num5 = ((double)pos.y - num / 2.0) * 58.376 - ext_g1;

            return urlFormat.Replace("$x", num4.ToString()).Replace("$y", num5.ToString()).Replace("$z", zoom.ToString());
         }
         else
         { 
         int num = SelvaNorMapCommonR.yltmBCd1iArqLrbPy6u(pos, zoom);
         double num2 = SelvaNorMapCommonR.zuJmdFo97q(pos, zoom);
         double num3 = SelvaNorMapCommonR.EZ1MW0o94R(pos, zoom);
         double a45p = SelvaNorMapCommonR.a45p;
         // With num = 4 and pos.x = 5 this is 3 * (1000 - num2 - a45p); num2 and num3 let the x
         // and y steps differ.
         double num4 = ((double)pos.x - (double)num / 2.0) * (1000.0 - num2 - a45p);
         double num5 = ((double)pos.y - (double)num / 2.0) * (1000.0 - num3 - a45p);
         if (num > 5)
         {
            // num = 7 selects 9.9967 and any other num above 5 selects 100.5, so with a45p = 0 the
            // x step for num 6 is 903.
            double num6 = Math.Abs((num == 7) ? 9.9967 : 100.5);
            num4 = ((double)pos.x - (double)num / 2.0) * (1003.5 - num6 - a45p);
            num5 = ((double)pos.y - (double)num / 2.0) * (1000.0 - num6 - a45p);
         }
         num4 = Math.Ceiling(num4);
         num5 = Math.Ceiling(num5);
         return urlFormat.Replace("$x", num4.ToString()).Replace("$y", num5.ToString()).Replace("$z", zoom.ToString());
         }
      }

      public SelvaNorHuangshiMapProvider()
      {
         // The template is fetched once here, and the readonly field keeps that value for the life
         // of this instance.
         this.ServerAddress = SelvaNorMapCommonR.sAmpAtps7S();

         this.ServerAddress2 = SelvaNorMapCommonR.aKyDfrprHU();

      }
   }
}
