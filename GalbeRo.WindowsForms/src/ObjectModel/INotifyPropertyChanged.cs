using System.ComponentModel;

namespace GalbeRo.ObjectModel
{
  /// <summary>
  /// For compilation with .NET 3.0 support
  /// </summary>
  public interface INotifyPropertyChanged
  {
    /// <summary>
    /// For compilation with .NET 3.0 support
    /// </summary>
    event PropertyChangedEventHandler PropertyChanged;
  }
}
