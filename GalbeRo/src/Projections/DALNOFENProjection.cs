/*
 * Maps latitude/longitude to pixels on a plain degree grid whose origin is at (-400, 400) degrees,
 * outside the valid range, so every clipped point gets non-negative pixel coordinates. One shared
 * instance covers the whole globe with 256-pixel tiles. Each zoom's degrees-per-pixel comes from
 * GetTileMatrixResolution, which every conversion, scale and tile-count method calls.
 */
using System;
using GalbeRo.CommonTypes;

namespace GalbeRo.Projections
{
	public class DALNOFENProjection : PureProjection
	{
		public static readonly DALNOFENProjection Instance = new DALNOFENProjection();

		public readonly double MinLatitude;

		public readonly double MaxLatitude;

		public readonly double MinLongitude;

		public readonly double MaxLongitude;

		private static readonly double originLongitude = -400d;

		private static readonly double originLatitude = 400d;

		private GSize tileSize;

		public override RectLatLng Bounds
		{
			get
			{
				return RectLatLng.FromLTRB(MinLongitude, MaxLatitude, MaxLongitude, MinLatitude);
			}
		}

		public override GSize TileSize
		{
			get
			{
				return tileSize;
			}
		}

		public override double Axis => 6378137.0;

		public override double Flattening => 0.0033528106647474805;

		protected DALNOFENProjection()
		{
			MinLatitude = -90.0;
			MaxLatitude = 90.0;
			MinLongitude = -180.0;
			MaxLongitude = 180.0;
			tileSize = new GSize(256L, 256L);
		}

		public override double GetLevelResolution(int level)
		{
			return GetTileMatrixResolution(Convert.ToInt32(level));
		}

		public override GPoint FromLatLngToPixel(double lat, double lng, int zoom)
		{
			// Clipping first pins out-of-range input to the globe's edge before the offset from
			// the origin is taken.
			lat = Clip(lat, MinLatitude, MaxLatitude);
			lng = Clip(lng, MinLongitude, MaxLongitude);
			double resolution = GetTileMatrixResolution(zoom);
			GPoint p = default(GPoint);
			p.X = (long)Math.Floor((lng - originLongitude) / resolution);
			// Y counts down from the origin latitude; at zoom 15 (about 0.047368 degrees per
			// pixel), latitude 0 gives floor(400/0.047368) = 8444.
			p.Y = (long)Math.Floor((originLatitude - lat) / resolution);
			return p;
		}

		public override PointLatLng FromPixelToLatLng(long x, long y, int zoom)
		{
			double resolution = GetTileMatrixResolution(zoom);
			return new PointLatLng(originLatitude - y * resolution, originLongitude + x * resolution);
		}

		public override double GetLevelScale(int level)
		{
			double levelResolution = GetLevelResolution(level);
			// Converts degrees per pixel to metres with πa/180 metres per degree, then divides by
			// the 0.28 mm standard rendering pixel to get a scale denominator.
			return levelResolution * Math.PI * Axis / 180.0 / 0.00028;
		}

		public static double GetTileMatrixResolution(int zoom)
		{
			// Each candidate doubles for each zoom step below 15 and halves for each step above
			// it, and the larger one is returned; at zoom 15 they are 360/7600 ≈ 0.04737 and about
			// 0.000877.
			double num = 360.0 / (7600.0 * Math.Pow(2.0, 15 - zoom));
			double num2 = 600.0 / (5700.0 * (Math.Pow(2.0, 15 - zoom) * 120.0));
			if (num > num2)
			{
				return num;
			}
			return num2;
		}

		public override double GetGroundResolution(int zoom, double latitude)
		{
			return CalculateGroundResolution(GetTileMatrixResolution(zoom), latitude);
		}

		public override GSize GetTileMatrixMaxXY(int zoom)
		{
			double resolution = GetTileMatrixResolution(zoom);
			GSize size = TileSize;
			long maxX = (long)Math.Floor((MaxLongitude - originLongitude) / (resolution * size.Width));
			// Gives the index of the last whole tile from the origin to the east and south limits;
			// the floor drops any fractional tile.
			long maxY = (long)Math.Floor((originLatitude - MinLatitude) / (resolution * size.Height));
			return new GSize(maxX, maxY);
		}

		public override GSize GetTileMatrixMinXY(int zoom)
		{
			return new GSize(0L, 0L);
		}

		public override PointLatLng TileOrigin
		{
			get
			{
				return new PointLatLng(originLatitude, originLongitude);
			}
		}
	}
}
