namespace GalbeRo.MapProviders
{
   using System;

   /// <summary>
   /// One tile source per city. The URL template comes from SelvaNorMapCommonR, and the template's
   /// $x/$y/$z are filled from the tile grid position and zoom.
   /// </summary>
   public class SelvaNorXinxiangMapProvider : SelvaNor3DOnlineMapProviderBase
   {
      /// <summary>
      /// The constructor runs during static initialization, so SelvaNorMapCommonR must be able to
      /// supply the addresses when this type is first touched.
      /// </summary>
      public static readonly SelvaNorXinxiangMapProvider Instance = new SelvaNorXinxiangMapProvider();

      readonly Guid id = new Guid("16E8F04E-9404-49e2-B2EA-2E2CE4E1C051");

      readonly string ServerAddress;
      readonly string ServerAddress2;

      public override Guid Id
      {
         get { return id; }
      }

      public override string Name
      {
         get{ return "SelvaNorXinxiangMapProvider";}
      }

      public override string CnName
      {
         get { return "城市经营附件XL"; }
      }

      public override PureImage GetTileImage(GPoint pos, int zoom)
      {
         string url = MakeTileUrl(pos, zoom, ServerAddress);

         return GetTileImageUsingHttp(url);
      }
      /// <summary>
      /// Two modes are chosen by the shared SelvaNorMapCommonR.ExtType. Mode 1 keeps fractional
      /// coordinates; any other value rounds them up to whole numbers.
      /// </summary>
      string MakeTileUrl(GPoint pos, int zoom, string urlFormat)
      {
         if (SelvaNorMapCommonR.ExtType == 1)
         {

            int num = SelvaNorMapCommonR.jrowMWFwukThDQAtQG1(pos, zoom);
            double ext_g1 = SelvaNorMapCommonR.g1;

            // The position is centred on num/2. With num 4, pos.x 3 and g1 0, this gives (3 - 2) *
            // 58.43 = 58.43.
            double num4 = ((double)pos.x - num / 2.0) * 58.43 - ext_g1;
            double num5 = ((double)pos.y - num / 2.0) * 58.376 - ext_g1;

            // double.ToString follows the current culture, so the decimal separator in the URL
            // depends on the machine's locale.
            return urlFormat.Replace("$x", num4.ToString()).Replace("$y", num5.ToString()).Replace("$z", zoom.ToString());
         }
         else
         {
            int num = SelvaNorMapCommonR.jrowMWFwukThDQAtQG1(pos, zoom);
            double num2 = SelvaNorMapCommonR.zuJmdFo97q(pos, zoom);
            double num3 = SelvaNorMapCommonR.EZ1MW0o94R(pos, zoom);
            double a45p = SelvaNorMapCommonR.a45p;
            double num4 = ((double)pos.x - (double)num / 2.0) * (1000.0 - num2 - a45p);
            double num5 = ((double)pos.y - (double)num / 2.0) * (1000.0 - num3 - a45p);
            // Above 5, fixed factors replace num2/num3. With num 6 and a45p 0, x uses 1003.5 -
            // 100.5 = 903 and y uses 899.5.
            if (num > 5)
            {
               double num6 = Math.Abs((num == 7) ? 9.9967 : 100.5);
               num4 = ((double)pos.x - (double)num / 2.0) * (1003.5 - num6 - a45p);
               num5 = ((double)pos.y - (double)num / 2.0) * (1000.0 - num6 - a45p);
            }
            // Ceiling rounds toward positive infinity, so -500.4 becomes -500, not -501.
            num4 = Math.Ceiling(num4);
            num5 = Math.Ceiling(num5);
            return urlFormat.Replace("$x", num4.ToString()).Replace("$y", num5.ToString()).Replace("$z", zoom.ToString());
         }
      }

      /// <summary>
      /// ServerAddress is the template that GetTileImage passes to MakeTileUrl.
      /// </summary>
      public SelvaNorXinxiangMapProvider()
      {
         this.ServerAddress = SelvaNorMapCommonR.szHpZMo9gh();
         
         this.ServerAddress2 = SelvaNorMapCommonR.r15pE7oIPw();

      }
  
   }
}
