/*
 * Exposes one shared SoSo hybrid map provider, built once by the static constructor behind a
 * private constructor. It carries a fixed Guid, a name and a Chinese display name, plus a public
 * template for hybrid tile URLs.
 */
using System;




namespace GalbeRo.MapProviders
{
   /// <summary>
   /// SoSoMap混合地图提供类
   /// </summary>
   public class SoSoHybridMapProvider : SoSoMapProviderBase
   {

      public static readonly SoSoHybridMapProvider Instance;
      readonly Guid id = new Guid("E96D9228-58CB-47be-8689-CA9130A93353");
      readonly string name = "SoSoMap";
      readonly string cnName = "搜搜地图";

      private GalbeRoProvider[] _overlays;

      SoSoHybridMapProvider()
      {
      }

      static SoSoHybridMapProvider()
      {
         Instance = new SoSoHybridMapProvider();
      }


      public override Guid Id
      {
         get
         {
            return this.id;
         }
      }

      public override string Name
      {
         get
         {
            return this.name;
         }
      }

      public override string CnName
      {
         get
         {
            return this.cnName;
         }
      }

      public override GalbeRoProvider[] Overlays
      {
        get
        {
          return _overlays;
        }
      }
      /// <summary>
      /// Placeholders: {0} is the zoom, {1} tile X and {2} tile Y. The field is static and
      /// writable, so any caller can change it for every user.
      /// </summary>
      public static string UrlFormat = "http://rs.map.soso.com/maptilesv2?t=h&z={0}&x={1}&y={2}";



    public override PureImage GetTileImage(GPoint pos,int zoom)
      {
return null;
      }

      #region UnmanagedCode

      static int GetServerNum(GPoint pos, int max)
      {
         // This is the same spread as the other providers. X=4, Y=1 and max=3 give 6%3=0.
         return (int)(pos.X + 2 * pos.Y) % max;
      }

    #endregion
   }
}
