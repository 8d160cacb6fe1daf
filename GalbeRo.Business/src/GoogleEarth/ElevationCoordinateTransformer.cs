/*
 * Three ways to convert an elevation item's X and Y, each returning a new item with Z copied
 * unchanged: a plain copy, a longitude/latitude to Mercator conversion, and a general conversion
 * through the held OSR transformation.
 */
using GalbeRo.CommonTypes;
using GalbeRo.Util;

namespace GalbeRo.Business.GoogleEarth
{
	public class DefaultElevationCoordinateTransformer:IElevationCoordinateTransformer
	{
		public ElevationItem Tranform(ElevationItem elevation){
			return new ElevationItem(){X= elevation.X,Y=elevation.Y,Z=elevation.Z};
		}

		public void Dispose(){
		}
	}

	public class WGS842MercatorElevationCoordinateTransformer:IElevationCoordinateTransformer
	{
		public ElevationItem Tranform(ElevationItem elevation){
			var pt=CoordinateTransformUtil.LonLat2Mercator(new Point2D(elevation.X,elevation.Y));
			return new ElevationItem(){X=pt.X,Y=pt.Y,Z=elevation.Z};
		}

		public void Dispose(){
		}
	}
	
	public partial class GeneralElevationCoordinateTransformer:IElevationCoordinateTransformer
	{
		private OSGeo.OSR.CoordinateTransformation ct;
		private OSGeo.OSR.SpatialReference sourceSpa;
		private OSGeo.OSR.SpatialReference targetSpa;
		
		public ElevationItem Tranform(ElevationItem elevation){
		    var pt =CoordinateTransformUtil.Transform( new Point2D(elevation.X,elevation.Y), ct);
	
			var t = new ElevationItem()
			{X=pt.X,Y=pt.Y, Z = elevation.Z };
			
			return t;
		}
		
		/// <summary>
		/// Each OSR object is checked for null before it is freed, because any of them may be
		/// unset.
		/// </summary>
		public void Dispose(){
			if(ct!=null)
				ct.Dispose();
			if(sourceSpa!=null)
				sourceSpa.Dispose();
			if(targetSpa!=null)
				targetSpa.Dispose();
		}
		
	}
}
