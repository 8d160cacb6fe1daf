namespace GalbeRo.WindowsForms
{
  /// <summary>
  /// map marker tooltip display mode
  /// </summary>
  public enum MarkerTooltipMode
  {
    /// <summary>
    /// shows tooltip on marker when mouse is over it
    /// </summary>
    OnMouseOver,

    /// <summary>
    /// tooltip will never be shown
    /// </summary>
    Never,

    /// <summary>
    /// always show tooltips, even without mouse over
    /// </summary>
    Always,
  }
}
