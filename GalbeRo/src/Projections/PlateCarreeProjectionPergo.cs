/*
 * Maps latitude and longitude to pixels on a plate carrée grid twice as wide as tall, and back
 * again, for a tile pyramid of 256-pixel tiles. Callers use the shared Instance. Forward and
 * inverse conversions share the same static limits, so latitude stays within ±85.05112878.
 */
using System;
using System.Runtime.CompilerServices;

namespace GalbeRo.Projections
{
	public class PlateCarreeProjectionPergo : PureProjection
	{
		public static readonly PlateCarreeProjectionPergo Instance;

		private static readonly double MinLatitude;

		private static readonly double MaxLatitude;

		private static readonly double MinLongitude;

		private static readonly double MaxLongitude;

		private GSize tileSize;

		public override RectLatLng Bounds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return RectLatLng.FromLTRB(MinLongitude, MaxLatitude, MaxLongitude, MinLatitude);
			}
		}

		public override GSize TileSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new GSize(256, 256);
			}
		}

		public override double Axis
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The WGS84 ellipsoid's semi-major axis in metres; Flattening below returns its
				// flattening.
				return 6378137.0;
			}
		}

		public override double Flattening
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0.0033528106647474805;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override GPoint FromLatLngToPixel(double lat, double lng, int zoom)
		{
			lat = Clip(lat, 0.0 - MaxLatitude, MaxLatitude);
			lng = Clip(lng, 0.0 - MaxLongitude, MaxLongitude);
			// Pixels of the 2^(zoom+1) by 2^zoom tile grid, so a pixel spans the same degrees both
			// ways; the cast truncates. For example, lat 0 at zoom 1 gives 85.05112878/180*2*256
			// ≈ 241.9, so y is 241.
			double y = (MaxLatitude - lat) / 180.0 * Math.Pow(2.0, zoom) * TileSize.Height;
			// Example: lng 0 at zoom 1 gives 180/360*4*256 = 512, the middle of the
			// 1024-pixel-wide grid.
			double x = (lng + MaxLongitude) / 360.0 * Math.Pow(2.0, zoom + 1) * TileSize.Width;
			return new GPoint((long)x, (long)y);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override PointLatLng FromPixelToLatLng(long x, long y, int zoom)
		{
			// Inverts the forward y formula, but the truncated pixel makes round trips inexact: y
			// 241 at zoom 1 gives about 85.0511 - 84.7266 = 0.32, not 0.
			double lat = MaxLatitude - (double)y / (Math.Pow(2.0, zoom) * TileSize.Height) * 180.0;
			PointLatLng result = default(PointLatLng);
			result.Lat = lat;
			// Only latitude is clipped, so x outside the grid gives a longitude beyond ±180.
			result.Lng = (double)x / (Math.Pow(2.0, zoom + 1) * TileSize.Width) * 360.0 - MaxLongitude;
			result.Lat = Clip(result.Lat, 0.0 - MaxLatitude, MaxLatitude);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override GSize GetTileMatrixMaxXY(int zoom)
		{
			// Largest tile indices: 2^(zoom+1)-1 columns and 2^zoom-1 rows, so zoom 0 gives (1,
			// 0), two tiles side by side.
			int num = (int)(Math.Pow(2.0, zoom) * 2.0 - 1.0);
			int num2 = (int)(Math.Pow(2.0, zoom) - 1.0);
			return new GSize(num, num2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override GSize GetTileMatrixMinXY(int zoom)
		{
			return new GSize(0, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static PlateCarreeProjectionPergo()
		{
			// Instance is created before the limits are set, but every member reads them only when
			// called.
			Instance = new PlateCarreeProjectionPergo();
			MinLatitude = -85.05112878;
			MaxLatitude = 85.05112878;
			MinLongitude = -180.0;
			MaxLongitude = 180.0;
		}
	}
}
