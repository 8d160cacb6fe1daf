/*
 * Builds tile URLs for one source and fetches them over HTTP through the base class. MakeTileUrl
 * picks one of two coordinate formulas by SelvaNorMapCommonR.ExtType. Both shift the grid position
 * by half of a count returned by PBBye1dDMZnjDjTu6fQ, and only the second rounds the result.
 */
namespace GalbeRo.MapProviders
{
   using System;

   /// <summary>
   /// Tile source for this city. The tile URL is computed from the grid position, the zoom and the
   /// shared SelvaNorMapCommonR settings.
   /// </summary>
   public class SelvaNorJingmenMapProvider : SelvaNor3DOnlineMapProviderBase
   {
      /// <summary>
      /// The instance is built at type initialization, so SelvaNorMapCommonR has to supply valid
      /// addresses by then.
      /// </summary>
      public static readonly SelvaNorJingmenMapProvider Instance = new SelvaNorJingmenMapProvider();

      readonly Guid id = new Guid("9D34D56A-119E-46cc-A8CF-288E2F57AAB9");

      /// <summary>
      /// Read once in the constructor and never reassigned; GetTileImage passes it to MakeTileUrl
      /// as the template.
      /// </summary>
      readonly string ServerAddress;
      readonly string ServerAddress2;

      public override Guid Id
      {
         get { return id; }
      }

      public override string Name
      {
         get{ return "SelvaNorJingmenMapProvider";}
      }

      public override string CnName
      {
         get { return "城市经营京门"; }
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

            // num / 2.0 is floating division, so an odd num such as 5 centres at 2.5 rather than
            // 2.
            int num = SelvaNorMapCommonR.PBBye1dDMZnjDjTu6fQ(pos, zoom);
            double ext_g1 = SelvaNorMapCommonR.g1;

            // x and y use different fixed steps, 58.43 and 58.376, and both subtract the same g1;
            // pos = (3, 3) and num = 2 give 116.86 - g1 and 116.752 - g1.
            double num4 = ((double)pos.x - num / 2.0) * 58.43 - ext_g1;
            double num5 = ((double)pos.y - num / 2.0) * 58.376 - ext_g1;

            // Values go in through ToString with no arguments, so fractions such as 116.86 keep
            // their decimal part.
            return urlFormat.Replace("$x", num4.ToString()).Replace("$y", num5.ToString()).Replace("$z", zoom.ToString());
         }
         else
         {
            int num = SelvaNorMapCommonR.PBBye1dDMZnjDjTu6fQ(pos, zoom);
            double num2 = SelvaNorMapCommonR.zuJmdFo97q(pos, zoom);
            double num3 = SelvaNorMapCommonR.EZ1MW0o94R(pos, zoom);
            double a45p = SelvaNorMapCommonR.a45p;
            double num4 = ((double)pos.x - (double)num / 2.0) * (1000.0 - num2 - a45p);
            double num5 = ((double)pos.y - (double)num / 2.0) * (1000.0 - num3 - a45p);
            if (num > 5)
            {
               double num6 = Math.Abs((num == 7) ? 9.9967 : 100.5);
               num4 = ((double)pos.x - (double)num / 2.0) * (1003.5 - num6 - a45p);
               num5 = ((double)pos.y - (double)num / 2.0) * (1000.0 - num6 - a45p);
            }
            // Rounding happens after the num > 5 override, so both step choices produce whole
            // numbers here.
            num4 = Math.Ceiling(num4);
            num5 = Math.Ceiling(num5);
            return urlFormat.Replace("$x", num4.ToString()).Replace("$y", num5.ToString()).Replace("$z", zoom.ToString());
         }
      }

      public SelvaNorJingmenMapProvider()
      {

         this.ServerAddress = SelvaNorMapCommonR.xdCVqlIDWE();

         this.ServerAddress2 = SelvaNorMapCommonR.zYgLDmIzdG();

      }
  
   }
}
