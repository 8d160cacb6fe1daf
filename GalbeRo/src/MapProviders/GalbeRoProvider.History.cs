namespace GalbeRo.MapProviders
{
   public abstract partial class GalbeRoProvider
   {
      /// <summary>
      /// Whether the source's imagery has earlier versions that the map tab can show (its history
      /// panel: satellite and street versions). The Google sources carry their layer versions in
      /// their tile addresses (GoogleMapProviderBase), so they are the ones with a history.
      /// </summary>
      public bool HasHistory
      {
         get { return this is GoogleMapProviderBase; }
      }
   }
}
