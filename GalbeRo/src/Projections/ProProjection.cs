using System.Text.RegularExpressions;

namespace GalbeRo
{
    /// <summary>
    /// The grid of a coordinate system given as the text of a .prj file (WKT). The system's own
    /// EPSG code, the last AUTHORITY["EPSG","n"] of the text, picks the projection
    /// (PureProjection.FromEPSG); a text without a known code is read by its name: a Mercator is
    /// Web Mercator, a 2000 datum CGCS2000, anything else (or no text) WGS84.
    /// </summary>
    public class ProProjection : WGS84ProCalculator
    {
        public ProProjection(string prjInfo)
            : base(FromPrj(prjInfo))
        {
        }

        private static PureProjection FromPrj(string prjInfo)
        {
            if (string.IsNullOrEmpty(prjInfo))
            {
                return Projections.WGS84Projection.Instance;
            }
            MatchCollection codes = Regex.Matches(prjInfo, "AUTHORITY\\[\\s*\"EPSG\"\\s*,\\s*\"?(\\d+)\"?\\s*\\]", RegexOptions.IgnoreCase);
            if (codes.Count > 0)
            {
                PureProjection projection = FromEPSG(int.Parse(codes[codes.Count - 1].Groups[1].Value));
                if (projection != null)
                {
                    return projection;
                }
            }
            string name = prjInfo.ToUpperInvariant();
            if (name.Contains("MERCATOR"))
            {
                return Projections.MercatorProjection.Instance;
            }
            if (name.Contains("2000"))
            {
                return Projections.China2000Projection.Instance;
            }
            return Projections.WGS84Projection.Instance;
        }
    }
}
