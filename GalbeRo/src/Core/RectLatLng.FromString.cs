using System;
using System.Globalization;

namespace GalbeRo
{
    public partial struct RectLatLng
    {
        /// <summary>
        /// The rectangle of a tile file's "bounds" metadata: four comma-separated numbers in
        /// invariant culture, left, top, right, bottom (as a download task writes them), e.g.
        /// "73.5,53.6,135.1,18.1". Throws FormatException for text that is not four numbers,
        /// and ArgumentNullException for null.
        /// </summary>
        public static RectLatLng FromString(string ltrb)
        {
            if (ltrb == null)
            {
                throw new ArgumentNullException("ltrb");
            }
            string[] parts = ltrb.Split(',');
            if (parts.Length != 4)
            {
                throw new FormatException("Bounds must be four numbers (left,top,right,bottom): '" + ltrb + "'");
            }
            double left = double.Parse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            double top = double.Parse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            double right = double.Parse(parts[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            double bottom = double.Parse(parts[3].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            return FromLTRB(left, top, right, bottom);
        }
    }
}
