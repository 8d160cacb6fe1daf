/*
 * A coordinate transformer that returns each elevation item unchanged and has nothing to release.
 */
using OSGeo.OSR;

namespace GalbeRo.Business.DataStore
{
    public class DefaultElevationCoordinateTransformer : IElevationCoordinateTransformer
    {
        public ElevationItem Tranform(ElevationItem elevation)
        {
            return elevation;
        }

        public void Dispose()
        {
        }
    }
}
