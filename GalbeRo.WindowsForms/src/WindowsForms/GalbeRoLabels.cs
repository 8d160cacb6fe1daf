namespace GalbeRo.WindowsForms
{
    /// <summary>
    /// Texts shown for the marker tooltip modes.
    /// </summary>
    public static class GalbeRoLabels
    {
        /// <summary>
        /// MarkerTooltipMode.Always
        /// </summary>
        public static string Always
        {
            get { return "总是显示"; }
        }

        /// <summary>
        /// MarkerTooltipMode.OnDemand
        /// </summary>
        public static string OnDemand
        {
            get { return "按需显示"; }
        }

        /// <summary>
        /// MarkerTooltipMode.OnMouseOver
        /// </summary>
        public static string OnMouseOver
        {
            get { return "鼠标悬停时显示"; }
        }
    }
}
