namespace GalbeRo.MapProviders
{
   /// <summary>
   /// What the coordinate helpers (Util/CoordinateTransformUtil) call on the provider base.
   /// </summary>
   public abstract partial class GalbeRoProvider
   {
      /// <summary>
      /// Radius of the earth in kilometres: the semi-major axis of the source's projection.
      /// </summary>
      public double EarthRadiusKM
      {
         get
         {
            return Projection.Axis / 1000.0;
         }
      }
   }
}
