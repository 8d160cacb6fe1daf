/*
 * Provides pixel and tile math for any projection described by WKT text, using the GDAL OSR
 * bindings to move points between WGS84 latitude/longitude and projected coordinates. Subclasses
 * supply the WKT, the projected extent and the projected tile origin. Both the projected and
 * lat/lng forms of the origin are computed on first use and cached, as are the lat/lng bounds. A
 * pixel is the offset from the origin divided by the level resolution, with Y growing downward,
 * and tile indices divide pixels by the tile width.
 */
using System;
using GalbeRo.CommonTypes;
using OSGeo.OSR;

namespace GalbeRo.Projections
{
	public abstract class WKTProjection : PureProjection
	{
		private RectLatLng bounds;

		private PointLatLng tileOrigin;

		private double originX;

		private double originY;

		public abstract string WKT
		{
			get;
		}

		public abstract BoundingBox ProjectedBounds
		{
			get;
		}

		public abstract Point2D ProjectedTileOrigin
		{
			get;
		}

		public override PointLatLng TileOrigin
		{
			get
			{
				InitializeOrigin();
				return tileOrigin;
			}
		}

		public override RectLatLng Bounds
		{
			get
			{
				if (bounds.IsEmpty)
				{
					BoundingBox extent = ProjectedBounds;
					// The top-left corner comes from (MinX, MaxY) and the bottom-right from (MaxX,
					// MinY), because projected Y grows upward.
					PointLatLng topLeft = ToLatLng(extent.MinX, extent.MaxY);
					PointLatLng bottomRight = ToLatLng(extent.MaxX, extent.MinY);
					bounds = RectLatLng.FromLTRB(topLeft.Lng, topLeft.Lat, bottomRight.Lng, bottomRight.Lat);
				}
				return bounds;
			}
		}

		public override GPoint FromLatLngToPixel(double lat, double lng, int zoom)
		{
			InitializeOrigin();
			double[] projected = ToProjected(lat, lng);
			double resolution = GetLevelResolution(zoom);
			GPoint result = default(GPoint);
			result.X = (long)Math.Floor((projected[0] - originX) / resolution);
			result.Y = (long)Math.Floor((originY - projected[1]) / resolution);
			return result;
		}

		public override PointLatLng FromPixelToLatLng(long x, long y, int zoom)
		{
			InitializeOrigin();
			double resolution = GetLevelResolution(zoom);
			return ToLatLng(originX + x * resolution, originY - y * resolution);
		}

		public override GSize GetTileMatrixMaxXY(int zoom)
		{
			InitializeOrigin();
			BoundingBox extent = ProjectedBounds;
			double resolution = GetLevelResolution(zoom);
			GSize result = default(GSize);
			// Finds the last pixel inside the extent, then its tile. For example, with a span of
			// 1000, resolution 1 and 256-pixel tiles: ceil(1000) - 1 = 999, and floor(999/256) =
			// 3.
			result.Width = ToTileIndex((long)Math.Ceiling((extent.MaxX - originX) / resolution) - 1);
			result.Height = ToTileIndex((long)Math.Ceiling((originY - extent.MinY) / resolution) - 1);
			return result;
		}

		public override GSize GetTileMatrixMinXY(int zoom)
		{
			InitializeOrigin();
			BoundingBox extent = ProjectedBounds;
			double resolution = GetLevelResolution(zoom);
			GSize result = default(GSize);
			result.Width = ToTileIndex((long)Math.Floor((extent.MinX - originX) / resolution));
			result.Height = ToTileIndex((long)Math.Floor((originY - extent.MaxY) / resolution));
			return result;
		}

		private long ToTileIndex(long a)
		{
			// Floor, not truncation, keeps negative pixel offsets in negative tiles; both axes are
			// divided by the tile width.
			return (long)Math.Floor((double)a / TileSize.Width);
		}

		public override double Axis
		{
			get
			{
				SpatialReference reference = new SpatialReference(WKT);
				return reference.GetSemiMajor();
			}
		}

		public override double Flattening
		{
			get
			{
				SpatialReference reference = new SpatialReference(WKT);
				double inverseFlattening = reference.GetInvFlattening();
				// An inverse flattening of 0 marks a sphere, so this returns 0 instead of dividing
				// by zero.
				return inverseFlattening == 0.0 ? 0.0 : 1.0 / inverseFlattening;
			}
		}

		protected WKTProjection()
		{
		}

		public override double GetLevelResolution(int zoom)
		{
			BoundingBox extent = ProjectedBounds;
			// At zoom 0 the extent width fits in one tile, and each further zoom halves the
			// resolution. For example, a width of 1000 at zoom 2 with 256-pixel tiles gives
			// 1000/1024 ≈ 0.977.
			return (extent.MaxX - extent.MinX) / (TileSize.Width * Math.Pow(2.0, zoom));
		}

		private void InitializeOrigin()
		{
			// An empty tileOrigin marks the origin as not yet computed, so every method that reads
			// originX or originY calls this first.
			if (!tileOrigin.IsEmpty)
			{
				return;
			}
			Point2D origin = ProjectedTileOrigin;
			originX = origin.X;
			originY = origin.Y;
			tileOrigin = ToLatLng(originX, originY);
		}

		private PointLatLng ToLatLng(double x, double y)
		{
			SpatialReference source = new SpatialReference(WKT);
			SpatialReference target = new SpatialReference(string.Empty);
			target.SetWellKnownGeogCS("WGS84");
			CoordinateTransformation transformation = new CoordinateTransformation(source, target);
			double[] point = { x, y, 0.0 };
			transformation.TransformPoint(point);
			// TransformPoint rewrites the array in place; index 0 is read as longitude and index 1
			// as latitude, the same order ToProjected writes them.
			return new PointLatLng(point[1], point[0]);
		}

		private double[] ToProjected(double lat, double lng)
		{
			SpatialReference source = new SpatialReference(string.Empty);
			source.SetWellKnownGeogCS("WGS84");
			SpatialReference target = new SpatialReference(WKT);
			CoordinateTransformation transformation = new CoordinateTransformation(source, target);
			double[] point = { lng, lat, 0.0 };
			transformation.TransformPoint(point);
			return point;
		}
	}
}
