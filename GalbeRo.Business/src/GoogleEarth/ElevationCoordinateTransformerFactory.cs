/*
 * Picks the cheapest transformer for a pair of WKT projections.
 */
using System;
using GalbeRo.Util;

namespace GalbeRo.Business.GoogleEarth
{
	public static class ElevationCoordinateTransformerFactory
	{
		public static IElevationCoordinateTransformer GetTransformer(string sourcePrj,string targetPrj){
			// If either projection is empty or both strings match, the plain copy is used.
			if(string.IsNullOrEmpty(sourcePrj)||string.IsNullOrEmpty(targetPrj)){
				return new DefaultElevationCoordinateTransformer();
			}
			if(sourcePrj.Equals(targetPrj)){
				return new DefaultElevationCoordinateTransformer();
			}else{
				int sourceCode=ProjectionUtil.GetEpsgCodeFromWKT(sourcePrj);
				int targetCode=ProjectionUtil.GetEpsgCodeFromWKT(targetPrj);
				// A positive code is required, so two WKT texts that both resolve to, say, 4326
				// still get the copy.
				if(sourceCode>0&&targetCode==sourceCode){
					return new DefaultElevationCoordinateTransformer();
				}
				if(sourceCode==4326&&targetCode==3857){
					return new WGS842MercatorElevationCoordinateTransformer();
				}
				return new GeneralElevationCoordinateTransformer(sourcePrj,targetPrj);
			}
		}
	}
}
