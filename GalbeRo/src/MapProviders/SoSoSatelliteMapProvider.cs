/*
 * Exposes one shared SoSo satellite map provider, built once by the static constructor, with its
 * own Guid and a template for satellite tile URLs.
 */
using System;



namespace GalbeRo.MapProviders
{
   /// <summary>
   /// 搜搜卫星地图
   /// </summary>
   public class SoSoSatelliteMapProvider : SoSoMapProviderBase
   {

      public static readonly SoSoSatelliteMapProvider Instance;
      /// <summary>
      /// Name and CnName match the other SoSo providers, so only this Guid tells the satellite
      /// provider apart.
      /// </summary>
      readonly Guid id = new Guid("B31AFED8-0DE1-42C0-A8ED-29FFE120258B");
      readonly string name = "SoSoMap";
      readonly string cnName = "搜搜地图";

      SoSoSatelliteMapProvider()
      {
      }

      static SoSoSatelliteMapProvider()
      {
            Instance = new SoSoSatelliteMapProvider();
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
     /// <summary>
     /// There are four slots, and {2} is used twice: once in the path and once in the file name.
     /// </summary>
     public static string UrlFormat = "http://p0.map.gtimg.com/sateTiles/{0}/{1}/{2}/td104_{2}_{3}.jpg";


      public override PureImage GetTileImage(GPoint pos,int zoom)
      {
         return null;
      }

      #region UnmanagedCode

      static int GetServerNum(GPoint pos, int max)
      {
         return (int)(pos.X + 2 * pos.Y) % max;
      }

      #endregion
   }
}
