/*
 * Holds one geographic point as longitude, latitude and altitude doubles. Each property reads or
 * writes its own field directly, with no range checks. A new instance therefore starts at 0, 0, 0.
 */
namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    using System.Runtime.CompilerServices;

    public class AMKmlCoord
    {
        /// <summary>
        /// cx backs Longtitude, cy backs Latitude and cz backs Altitude.
        /// </summary>
        private double cx;
        private double cy;
        private double cz;

        public double Longtitude
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cx;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.cx = value;
            }
        }

        public double Latitude
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cy;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.cy = value;
            }
        }

        public double Altitude
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cz;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.cz = value;
            }
        }
    }
}
