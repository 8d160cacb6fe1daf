/*
 * Acts as one tile provider: GetTileImage fills the URL template loaded in the constructor with
 * coordinates from MakeTileUrl and downloads the image with the inherited HTTP helper. The
 * coordinates come from the grid position, the zoom and static settings in SelvaNorMapCommonR that
 * are read on every request.
 */
namespace GalbeRo.MapProviders
{
   using System;

   public class SelvaNorShangqiuMapProvider : SelvaNor3DOnlineMapProviderBase
   {
      /// <summary>
      /// A single shared instance is created at type initialization. The constructor therefore
      /// depends on SelvaNorMapCommonR being usable at that moment.
      /// </summary>
      public static readonly SelvaNorShangqiuMapProvider Instance = new SelvaNorShangqiuMapProvider();

      readonly Guid id = new Guid("459DCD48-ACA4-41cc-B4EE-AC2B5E5B4C8D");

      readonly string ServerAddress;
      readonly string ServerAddress2;

      public override Guid Id
      {
         get { return id; }
      }

      public override string Name
      {
         get{ return "SelvaNorShangqiuMapProvider";}
      }

      public override string CnName
      {
         get { return "城市经营商丘"; }
      }

      public override PureImage GetTileImage(GPoint pos, int zoom)
      {
         string url = MakeTileUrl(pos, zoom, ServerAddress);

         return GetTileImageUsingHttp(url);
      }
      string MakeTileUrl(GPoint pos, int zoom, string urlFormat)
      {
         if (SelvaNorMapCommonR.ExtType == 1)
         {

            // The count from UnMIvOdYPofTLONsbFT sets the centre; subtracting num / 2 makes
            // positions left of it produce negative coordinates.
            int num = SelvaNorMapCommonR.UnMIvOdYPofTLONsbFT(pos, zoom);
            double ext_g1 = SelvaNorMapCommonR.g1;

            // num = 6 and pos.x = 1 give (1 - 3) * 58.43 = -116.86, then g1 is subtracted.
            double num4 = ((double)pos.x - num / 2.0) * 58.43 - ext_g1;
            double num5 = ((double)pos.y - num / 2.0) * 58.376 - ext_g1;

            return urlFormat.Replace("$x", num4.ToString()).Replace("$y", num5.ToString()).Replace("$z", zoom.ToString());
         }
         else
         {
            int num = SelvaNorMapCommonR.UnMIvOdYPofTLONsbFT(pos, zoom);
            double num2 = SelvaNorMapCommonR.zuJmdFo97q(pos, zoom);
            double num3 = SelvaNorMapCommonR.EZ1MW0o94R(pos, zoom);
            double a45p = SelvaNorMapCommonR.a45p;
            // The steps shrink from 1000 by num2 or num3 and by a45p; these values come from
            // SelvaNorMapCommonR for each position and zoom.
            double num4 = ((double)pos.x - (double)num / 2.0) * (1000.0 - num2 - a45p);
            double num5 = ((double)pos.y - (double)num / 2.0) * (1000.0 - num3 - a45p);
            if (num > 5)
            {
               double num6 = Math.Abs((num == 7) ? 9.9967 : 100.5);
               // num = 7 with a45p = 0 gives an x step of 993.5033 and a y step of 990.0033.
               num4 = ((double)pos.x - (double)num / 2.0) * (1003.5 - num6 - a45p);
               num5 = ((double)pos.y - (double)num / 2.0) * (1000.0 - num6 - a45p);
            }
            // Ceiling rounds up, so -116.2 becomes -116.
            num4 = Math.Ceiling(num4);
            num5 = Math.Ceiling(num5);
            return urlFormat.Replace("$x", num4.ToString()).Replace("$y", num5.ToString()).Replace("$z", zoom.ToString());
         }
      }

      public SelvaNorShangqiuMapProvider()
      {
         // The template is assigned before any tile request can reach this instance.
         this.ServerAddress = SelvaNorMapCommonR.TUOrrxefep();

           
         this.ServerAddress2 = SelvaNorMapCommonR.oroulokpku();

      }
  
   }
}
