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

    /// <summary>
    /// shows tooltip when asked for by pointing at the marker, as OnMouseOver does; kept apart
    /// from OnMouseOver so lists can label it on its own
    /// </summary>
    OnDemand,

    /// <summary>
    /// the same as OnMouseOver
    /// </summary>
    OnlyOnHover = OnMouseOver,

    /// <summary>
    /// the same as Never
    /// </summary>
    Disable = Never,
  }
}
