namespace GalbeRo.WindowsForms
{
    /// <summary>
    /// Where a route's or polygon's tooltip marker sits.
    /// </summary>
    public enum MapRouteToolTipPosition
    {
        /// <summary>
        /// On the first point.
        /// </summary>
        Start,

        /// <summary>
        /// On the last point.
        /// </summary>
        End,

        /// <summary>
        /// In the middle of the shape's bounding box.
        /// </summary>
        Center,

        /// <summary>
        /// On the point halfway along the list of points.
        /// </summary>
        Middle,
    }
}
