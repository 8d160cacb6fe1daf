namespace GalbeRo.WindowsForms
{
  /// <summary>
  /// helper line options
  /// </summary>
  public enum HelperLineOptions
  {
    /// <summary>
    /// disable helper line
    /// </summary>
    DontShow,

    /// <summary>
    /// always draw helper line 
    /// </summary>
    ShowAlways,

    /// <summary>
    /// draw helper line only when a modifier key is used
    /// </summary>
    ShowOnModifierKey,

    /// <summary>
    /// disable helper line (the name the designer writes)
    /// </summary>
    DontShowHelperLine = DontShow,

    /// <summary>
    /// disable helper line, the name used when a drawing tool ends
    /// </summary>
    DontShowAll = DontShow,
  }
}
