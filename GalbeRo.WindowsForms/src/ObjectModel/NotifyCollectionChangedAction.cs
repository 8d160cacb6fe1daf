namespace GalbeRo.ObjectModel
{
  /// <summary>
  ///   For compilation with .NET 3.0 support
  /// </summary>
  public enum NotifyCollectionChangedAction
  {
    /// <summary>
    ///   For compilation with .NET 3.0 support
    /// </summary>
    Add,

    /// <summary>
    ///   For compilation with .NET 3.0 support
    /// </summary>
    Remove,

    /// <summary>
    ///   For compilation with .NET 3.0 support
    /// </summary>
    Replace,

    /// <summary>
    ///   For compilation with .NET 3.0 support
    /// </summary>
    Move,

    /// <summary>
    ///   For compilation with .NET 3.0 support
    /// </summary>
    Reset,
  }
}
