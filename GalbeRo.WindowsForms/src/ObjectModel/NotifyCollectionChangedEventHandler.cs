namespace GalbeRo.ObjectModel
{
  /// <summary>
  /// For compilation with .NET 3.0 support
  /// </summary>
  /// <param name="sender">The collection that changed</param>
  /// <param name="e">What changed</param>
  public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);
}
