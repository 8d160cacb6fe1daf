/*
 * Carries a percentage and two integer counters as plain mutable fields.
 */
namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    public class GoogleEarthElevationDownloadStatus
    {
        public double Percent;
        public int RectCount;
        public int RectIndex;
    }
}
