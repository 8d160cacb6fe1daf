using System;

namespace GalbeRo
{
    /// <summary>
    /// Mercator helpers for the SelvaNor city maps, whose tile paths are hashed from values taken
    /// at a fixed level.
    /// </summary>
    public static class MapProjection
    {
        /// <summary>
        /// The inverse hyperbolic sine of a value measured at a level: the value is taken in units
        /// of the level's scale 2^level, passed through asinh (the step from tan(lat) to Mercator
        /// y) and given back in the same units. Small values come back nearly unchanged; large ones
        /// grow only logarithmically.
        /// </summary>
        public static double iSinhByLevel(double value, int level)
        {
            double scale = Math.Pow(2.0, level);
            double x = value / scale;
            return Math.Log(x + Math.Sqrt(x * x + 1.0)) * scale;
        }

        /// <summary>
        /// iSinhByLevel to the third order: asinh(x) ≈ x - x^3 / 6, with x the value in units of
        /// 2^level. Close to iSinhByLevel while the value is small against the level's scale.
        /// </summary>
        public static double iSinhByLevel3(double value, int level)
        {
            double scale = Math.Pow(2.0, level);
            double x = value / scale;
            return (x - x * x * x / 6.0) * scale;
        }
    }
}
