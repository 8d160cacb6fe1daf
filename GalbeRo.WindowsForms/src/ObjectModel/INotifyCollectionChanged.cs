namespace GalbeRo.ObjectModel
{
  /// <summary>
  /// For compilation with .NET 3.0 support
  /// </summary>
  public interface INotifyCollectionChanged
  {
    /// <summary>
    /// For compilation with .NET 3.0 support
    /// </summary>
    event NotifyCollectionChangedEventHandler CollectionChanged;
  }
}
