/*
 * Chooses an elevation coordinate transformer for a pair of projection strings: a dedicated
 * WGS84-to-Web-Mercator one, null when both strings are equal, or a general OSR-based one
 * otherwise.
 */
using GalbeRo.Core.Helpers;

namespace GalbeRo.Business.DataStore
{
    public static class ElevationCoordinateTransformerFactory
    {
        public static IElevationCoordinateTransformer GetTransformer(string sourcePrj, string targetPrj)
        {
            IElevationCoordinateTransformer result = null;

            if (sourcePrj == AppPathManager.Instance.WGS84_PRJ && targetPrj == AppPathManager.Instance.WEBMERCATOR_32)
                result = new WGS842MercatorElevationCoordinateTransformer();
            else if (sourcePrj == targetPrj)
                return null;
            else
                result = new GeneralElevationCoordinateTransformer(sourcePrj, targetPrj);

            return result;
        }
    }
}
