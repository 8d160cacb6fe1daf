/*
 * Restricts the WGS84 projection to a fixed latitude/longitude box in degrees, exposed through one
 * shared instance.
 */
using GalbeRo.CommonTypes;

namespace GalbeRo.Projections
{
	public class TiandituShanDongProjection : WGS84Projection
	{
		public static readonly TiandituShanDongProjection Instance = new TiandituShanDongProjection();

		public readonly double MinLatitude;

		public readonly double MaxLatitude;

		public readonly double MinLongitude;

		public readonly double MaxLongitude;

		public override RectLatLng Bounds
		{
			get
			{
				return RectLatLng.FromLTRB(MinLongitude, MaxLatitude, MaxLongitude, MinLatitude);
			}
		}

		/// <summary>
		/// The constructor is private, so Instance is the only object; Bounds turns the four limits
		/// into a left, top, right, bottom rectangle.
		/// </summary>
		private TiandituShanDongProjection()
		{
			MaxLatitude = 39.583514903942779;
			MinLatitude = 34.295732916813275;
			MinLongitude = 114.78515f;
			// Chengshan Cape, the eastern tip of Shandong, lies at about 122.71°E.
			MaxLongitude = 122.71;
		}
	}
}
