namespace GalbeRo.UI.MetroForms.Controls.Export
{
    /// <summary>
    /// The names of the coordinate system files (.prj, ESRI WKT) that the export screen's output
    /// projection presets read from the coordinate system folder beside the program.
    /// </summary>
    public static class XianAndWgsCovert
    {
        /// <summary>
        /// China Geodetic Coordinate System 2000, geographic (EPSG:4490).
        /// </summary>
        public const string EPSG4490 = "EPSG4490.prj";

        /// <summary>
        /// CGCS2000 / 3-degree Gauss-Kruger zone 36 (EPSG:4524).
        /// </summary>
        public const string EPSG4524 = "EPSG4524.prj";

        /// <summary>
        /// WGS 84 / Pseudo-Mercator, the web map projection (EPSG:3857).
        /// </summary>
        public const string EPSG3857 = "EPSG3857.prj";
    }
}
