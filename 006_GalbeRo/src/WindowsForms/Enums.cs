namespace GalbeRo.WindowsForms
{
  /// <summary>
  /// map tool mode
  /// </summary>
  public enum MapToolBar
  {
    /// <summary>
    /// drag map
    /// </summary>
    Drag,

    /// <summary>
    /// zoom in mode
    /// </summary>
    ZoomIn,

    /// <summary>
    /// zoom out mode
    /// </summary>
    ZoomOut,

    /// <summary>
    /// add point mode
    /// </summary>
    Point,
  }

  /// <summary>
  /// map scale modes
  /// </summary>
  public enum ScaleModes
  {
    /// <summary>
    /// scales to integers - better fetching speed
    /// </summary>
    Integer,

    /// <summary>
    /// scales to fractional numbers - more smooth scaling
    /// </summary>
    Fractional,
  }
}
