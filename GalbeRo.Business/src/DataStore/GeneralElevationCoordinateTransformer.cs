/*
 * Reprojects a single elevation point between two spatial reference systems with the GDAL OSR
 * bindings. The constructor builds both SpatialReference objects from the given strings and one
 * CoordinateTransformation between them, which Tranform reuses for every point. Dispose releases
 * all three native objects.
 */
using OSGeo.OSR;

namespace GalbeRo.Business.DataStore
{
    public class GeneralElevationCoordinateTransformer : IElevationCoordinateTransformer
    {
        private CoordinateTransformation m_transform;
        private SpatialReference m_sourceReference;
        private SpatialReference m_targetReference;

        public GeneralElevationCoordinateTransformer(string sourcePrj, string targetPrj)
        {
            m_sourceReference = new SpatialReference(sourcePrj);
            m_targetReference = new SpatialReference(targetPrj);
            m_transform = new CoordinateTransformation(m_sourceReference, m_targetReference);
        }

        public ElevationItem Tranform(ElevationItem elevation)
        {
            if (elevation == null)
                return null;

            double[] src_x = new double[] { elevation.Lon };
            double[] src_y = new double[] { elevation.Lat };
            double[] src_z = new double[] { elevation.Elevation };

            // TransformPoints rewrites the three one-element arrays in place; Z is passed so the
            // elevation goes through the same transformation as the position.
            var isTransfom = m_transform.TransformPoints(1, src_x, src_y, src_z);

            // Only a return of 0 produces a result; any other value makes the method return null
            // instead of throwing.
            if (isTransfom == 0)
            {
                return new ElevationItem()
                {
                    Lon = src_x[0],
                    Lat = src_y[0],
                    Elevation = (float)src_z[0],
                    Precision = elevation.Precision
                };
            }
            return null;
        }

        public void Dispose()
        {
            if (m_sourceReference != null)
                m_sourceReference.Dispose();

            if (m_targetReference != null)
                m_targetReference.Dispose();

            if (m_transform != null)
                m_transform.Dispose();
        }
    }
}
