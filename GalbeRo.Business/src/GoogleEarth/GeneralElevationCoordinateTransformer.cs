namespace GalbeRo.Business.GoogleEarth
{
	public partial class GeneralElevationCoordinateTransformer
	{
		/// <summary>
		/// Transforms from the coordinate system of sourcePrj to that of targetPrj (both WKT).
		/// </summary>
		public GeneralElevationCoordinateTransformer(string sourcePrj, string targetPrj)
		{
			sourceSpa = new OSGeo.OSR.SpatialReference(sourcePrj);
			targetSpa = new OSGeo.OSR.SpatialReference(targetPrj);
			ct = new OSGeo.OSR.CoordinateTransformation(sourceSpa, targetSpa);
		}
	}
}
