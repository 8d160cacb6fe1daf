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

    /// <summary>
    /// no tool chosen: the map pans
    /// </summary>
    None,

    /// <summary>
    /// roam the map: the map pans
    /// </summary>
    Roam,

    /// <summary>
    /// tools switched off: the map pans
    /// </summary>
    Disabled,

    /// <summary>
    /// pin mode: a click hands a marker at the clicked point to the DrawMarker handler
    /// </summary>
    Pin,

    /// <summary>
    /// dragging mode: the map pans
    /// </summary>
    Dragging,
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
