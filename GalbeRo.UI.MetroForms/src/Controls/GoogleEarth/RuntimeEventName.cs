namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    /// <summary>
    /// The names the plug-in gives its mouse events (GEEventArgs.Data) on a placemark.
    /// </summary>
    public static class RuntimeEventName
    {
        /// <summary>
        /// A mouse button went down on the placemark.
        /// </summary>
        public const string PluginMouseDown = "mousedown";

        /// <summary>
        /// The pointer came onto the placemark.
        /// </summary>
        public const string PluginEventMouseOver = "mouseover";

        /// <summary>
        /// The pointer left the placemark.
        /// </summary>
        public const string PluginEventMouseOut = "mouseout";
    }
}
