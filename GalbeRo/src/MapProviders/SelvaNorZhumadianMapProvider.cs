/*
 * Maps a tile position and zoom to a URL for one source and fetches the image through the base
 * class. The URL template and a second address are loaded from SelvaNorMapCommonR when the shared
 * Instance is built. The coordinate mode and offsets are taken from that class on each call.
 */
namespace GalbeRo.MapProviders
{
   using System;

   public class SelvaNorZhumadianMapProvider : SelvaNor3DOnlineMapProviderBase
   {
      /// <summary>
      /// The static instance builds during type initialization, so SelvaNorMapCommonR must already
      /// provide the addresses by then.
      /// </summary>
      public static readonly SelvaNorZhumadianMapProvider Instance = new SelvaNorZhumadianMapProvider();

      readonly Guid id = new Guid("4C089FFD-3818-4ba5-AC7B-BDE0A659155F");

      readonly string ServerAddress;
      readonly string ServerAddress2;

      public override Guid Id
      {
         get { return id; }
      }

      public override string Name
      {
         get{ return "SelvaNorZhumadianMapProvider";}
      }

      public override string CnName
      {
         get { return "城市经营驻马店"; }
      }

      public override PureImage GetTileImage(GPoint pos, int zoom)
      {
         string url = MakeTileUrl(pos, zoom, ServerAddress);

         return GetTileImageUsingHttp(url);
      }
      string MakeTileUrl(GPoint pos, int zoom, string urlFormat)
      {
         // Only ExtType equal to 1 takes the fixed-step branch; 0, negative and any other value
         // fall through to the scaled, rounded one.
         if (SelvaNorMapCommonR.ExtType == 1)
         {


            int num = SelvaNorMapCommonR.uEdx2OF4LnCgRSSsr5a(pos, zoom);
            double ext_g1 = SelvaNorMapCommonR.g1;

            // This result is not rounded: pos.x = 4, num = 2 and g1 = 0.5 yield 175.29 - 0.5 =
            // 174.79.
            double num4 = ((double)pos.x - num / 2.0) * 58.43 - ext_g1;
            double num5 = ((double)pos.y - num / 2.0) * 58.376 - ext_g1;

            return urlFormat.Replace("$x", num4.ToString()).Replace("$y", num5.ToString()).Replace("$z", zoom.ToString());
         }
         else
         { 
         int num = SelvaNorMapCommonR.uEdx2OF4LnCgRSSsr5a(pos, zoom);
         double num2 = SelvaNorMapCommonR.zuJmdFo97q(pos, zoom);
         double num3 = SelvaNorMapCommonR.EZ1MW0o94R(pos, zoom);
         double a45p = SelvaNorMapCommonR.a45p;
         double num4 = ((double)pos.x - (double)num / 2.0) * (1000.0 - num2 - a45p);
         double num5 = ((double)pos.y - (double)num / 2.0) * (1000.0 - num3 - a45p);
         // num of 5 or less keeps the helper-based steps from just above; 6 and up replace them.
         if (num > 5)
         {
            double num6 = Math.Abs((num == 7) ? 9.9967 : 100.5);
            num4 = ((double)pos.x - (double)num / 2.0) * (1003.5 - num6 - a45p);
            num5 = ((double)pos.y - (double)num / 2.0) * (1000.0 - num6 - a45p);
         }
         // The values are rounded up after either step choice, so the URL receives integer-valued
         // doubles.
         num4 = Math.Ceiling(num4);
         num5 = Math.Ceiling(num5);
         // Replace is chained, so a template containing $x twice gets the same value in both
         // places.
         return urlFormat.Replace("$x", num4.ToString()).Replace("$y", num5.ToString()).Replace("$z", zoom.ToString());
         }
      }

      public SelvaNorZhumadianMapProvider()
      {
         this.ServerAddress = SelvaNorMapCommonR.vr7XmoilPh();

         this.ServerAddress2 = SelvaNorMapCommonR.oXH0iuFAul();

      }
  
   }
}
