/*
 * Converts map coordinates among WGS84, GCJ-02 and BD-09 through one shared RectifyTool instance.
 * The core converters work on doubles, with longitude as x and latitude as y, and write their
 * results through ref parameters. ConvertPoint adapts these converters to PointLatLng, and the
 * list methods apply ConvertPoint to each item with ConvertAll. The two Rectify overloads pick a
 * converter from the pair of input and output types. WGS84 and BD-09 are linked only by passing
 * through GCJ-02, and GCJ-02 to WGS84 is found by repeating the forward formula.
 */
namespace GalbeRo.Util
{
	using System;
	using System.Collections.Generic;

	using GalbeRo.CommonTypes;

	/// <summary>
	/// 纠偏工具类
	/// </summary>
	public class RectifyTool
	{
		#region 单点变换


        /// <summary>
		/// 纠偏
		/// </summary>
		/// <param name="xIn"></param>
		/// <param name="yIn"></param>
		/// <param name="xOut"></param>
		/// <param name="yOut"></param>
		/// <param name="inOffsetType"></param>
		/// <param name="outOffsetType"></param>
		public void Rectify(double xIn, double yIn, ref double xOut, ref double yOut, OffsetType inOffsetType, OffsetType outOffsetType)
		{
			// Equal types give a plain copy of the input; otherwise the nested checks below pick
			// one converter from the input and output pair.
			if (inOffsetType != outOffsetType)
			{
				

				if (inOffsetType == OffsetType.Wgs84)
				{
					if (outOffsetType == OffsetType.BD09)
					{
						this.WGS84ToBD09(xIn, yIn, ref xOut, ref yOut);
					}
					else if (outOffsetType == OffsetType.GCJ02)
					{
						this.WGS84ToGCJ02(xIn, yIn, ref xOut, ref yOut);
					}
				}
				else if (inOffsetType == OffsetType.BD09)
				{
					if (outOffsetType == OffsetType.Wgs84)
					{
						this.BD09ToWGS84(xIn, yIn, ref xOut, ref yOut);
					}
					else if (outOffsetType == OffsetType.GCJ02)
					{
						this.BD09ToGCJ02(xIn, yIn, ref xOut, ref yOut);
					}
				}
				else if (inOffsetType == OffsetType.GCJ02)
				{
					if (outOffsetType == OffsetType.Wgs84)
					{
						this.GCJ02ToWGS84(xIn, yIn, ref xOut, ref yOut);
					}
					else
					{
						// Any output other than Wgs84 lands here, because the output cannot equal
						// the GCJ02 input at this point.
						this.GCJ02ToBD09( xIn, yIn, ref xOut, ref yOut);
					}
				}
				// An input type that none of the branches names leaves xOut and yOut as the caller
				// passed them in.
				return;
			}
			else
			{
				xOut = xIn;
				yOut = yIn;
			}
			return;
		}

		#endregion

		#region 列表变换

		/// <summary>
		/// 纠偏
		/// </summary>
		/// <param name="inPoints"></param>
		/// <param name="inOffsetType"></param>
		/// <param name="outOffsetType"></param>
		/// <returns></returns>
		public List<PointLatLng> Rectify(List<PointLatLng> inPoints, OffsetType inOffsetType, OffsetType outOffsetType)
		{
			if (inOffsetType != outOffsetType)
			{
				if (inOffsetType == OffsetType.Wgs84)
				{
					if (outOffsetType == OffsetType.BD09)
					{
						return this.WGS84ListToBD09(inPoints);
					}
					if (outOffsetType == OffsetType.GCJ02)
					{
						return this.WGS84ListToGCJ02(inPoints);
					}
				}
				else if (inOffsetType == OffsetType.BD09)
				{
					if (outOffsetType == OffsetType.Wgs84)
					{
						return BD09ListToWGS84(inPoints);
					}
					if (outOffsetType == OffsetType.GCJ02)
					{
						return BD09ListToGCJ02(inPoints);
					}
				}
				else if (inOffsetType == OffsetType.GCJ02)
				{
					if (outOffsetType == OffsetType.Wgs84)
					{
						return this.GCJ02ListToWGS84(inPoints);
					}
					// Any output other than Wgs84 lands here, as in the single-point overload.
					return this.GCJ02ListToBD09(inPoints);
				}
			}
			// Matching types, or a pair no branch names, return the caller's own list object;
			// converted results are new lists built by ConvertAll.
			return inPoints;
		}
		#endregion

		#region 值变换


		/// <summary>
		/// Mars坐标系转米投影
		/// </summary>
		/// <param name="inPoint"></param>
		/// <param name="recX"></param>
		/// <param name="recY"></param>
		/// <param name="prj"></param>
		/// <returns></returns>
		public Point2D MarsToPrjOffset(PointLatLng inPoint, double recX, double recY, string prj)
		{
			double lat = inPoint.Lat; //纬度
			double lon = inPoint.Lng;// 经度
			double xOut = 0;
			double yOut = 0; 
			PointLatLng? latLng = ReflectionUtil.ConvertObjectToType(inPoint, typeof(PointLatLng)) as PointLatLng?;
			if (latLng != null && this.IsFreeVersion() == false)
			{
				this.WGS84ToGCJ02(lon, lat, ref xOut, ref yOut);
			}
			var point2D = MarsToPrj(xOut, yOut, recX, recY, prj);
			return point2D;
		}

		/// <summary>
		/// 火星坐标系转米投影
		/// </summary>
		/// <param name="xIN"></param>
		/// <param name="yIN"></param>
		/// <param name="recX"></param>
		/// <param name="recY"></param>
		/// <param name="prj"></param>
		/// <returns></returns>
		public Point2D MarsToPrj(double xIN, double yIN, double recX, double recY, string prj)
		{
			return null;
		}


		/// <summary>
		/// The point's Lng and Lat go into the core converter as x and y, and a new PointLatLng
		/// comes back.
		/// </summary>
		public PointLatLng WGS84ToGCJ02(PointLatLng inPoint)
		{
			return ConvertPoint(inPoint, this.WGS84ToGCJ02);
		}

		public PointLatLng GCJ02ToWGS84(PointLatLng inPoint)
		{
			// This uses a lambda rather than a method group, because GCJ02ToWGS84 has the optional
			// recX and recY parameters and so does not match the four-parameter PointConverter.
			return ConvertPoint(inPoint, (double xIn, double yIn, ref double x, ref double y) => this.GCJ02ToWGS84(xIn, yIn, ref x, ref y));
		}

		public PointLatLng WGS84ToBD09(PointLatLng inPoint)
		{
			return ConvertPoint(inPoint, this.WGS84ToBD09);
		}

		public PointLatLng BD09ToWGS84(PointLatLng inPoint)
		{
			return ConvertPoint(inPoint, this.BD09ToWGS84);
		}

		public PointLatLng BD09ToGCJ02(PointLatLng inPoint)
		{
			return ConvertPoint(inPoint, this.BD09ToGCJ02);
		}
		
		public PointLatLng ArcTilerBD09ToGCJ02(PointLatLng inPoint)
		{
			// IsFreeVersion returns true, so the point comes back unchanged.
			if (this.IsFreeVersion())
			{
				return inPoint;
			}
			return default(PointLatLng);
		}

		public PointLatLng ArcTilerBD09ToWGS84(PointLatLng inPoint)
		{
			if (this.IsFreeVersion())
			{
				return inPoint;
			} 
			return default(PointLatLng);
		}

		public PointLatLng GCJ02ToBD09(PointLatLng inPoint)
		{
			return ConvertPoint(inPoint, this.GCJ02ToBD09);
		}


		#endregion

		#region 列表变换

		public List<PointLatLng> WGS84ListToGCJ02(List<PointLatLng> inPoints)
		{
			// ConvertAll builds a new list of the same length; an empty input gives an empty list,
			// and a null one throws.
			return inPoints.ConvertAll(p => ConvertPoint(p, this.WGS84ToGCJ02));
		}

		public List<PointLatLngWithProperty> WGS84ListToGCJ02(List<PointLatLngWithProperty> inPoints)
		{
			// Only the point is converted; the Properties value is carried over to the new item as
			// is.
			return inPoints.ConvertAll(item => new PointLatLngWithProperty { Point = ConvertPoint(item.Point, this.WGS84ToGCJ02), Properties = item.Properties });
		}

		public List<PointLatLng> GCJ02ListToWGS84(List<PointLatLng> inPoints, double recX = 0, double recY = 0)
		{
			// recX and recY are added to every point after its inversion, so a nonzero pair shifts
			// the whole list by the same amount in degrees.
			return inPoints.ConvertAll(p => ConvertPoint(p, (double xIn, double yIn, ref double x, ref double y) => this.GCJ02ToWGS84(xIn, yIn, ref x, ref y, recX, recY)));
		}

		public List<PointLatLngWithProperty> GCJ02ListToWGS84(List<PointLatLngWithProperty> inPoints, double recX = 0, double recY = 0)
		{
			return inPoints.ConvertAll(item => new PointLatLngWithProperty { Point = ConvertPoint(item.Point, (double xIn, double yIn, ref double x, ref double y) => this.GCJ02ToWGS84(xIn, yIn, ref x, ref y, recX, recY)), Properties = item.Properties });
		}

		public List<PointLatLng> WGS84ListToBD09(List<PointLatLng> inPoints)
		{
			return inPoints.ConvertAll(p => ConvertPoint(p, this.WGS84ToBD09));
		}

		public List<PointLatLngWithProperty> WGS84ListToBD09(List<PointLatLngWithProperty> inPoints)
		{
			return inPoints.ConvertAll(item => new PointLatLngWithProperty { Point = ConvertPoint(item.Point, this.WGS84ToBD09), Properties = item.Properties });
		}

		public List<PointLatLng> BD09ListToWGS84(List<PointLatLng> inPoints)
		{
			return inPoints.ConvertAll(p => ConvertPoint(p, this.BD09ToWGS84));
		}

		public List<PointLatLngWithProperty> BD09ListToWGS84(List<PointLatLngWithProperty> inPoints)
		{
			return inPoints.ConvertAll(item => new PointLatLngWithProperty { Point = ConvertPoint(item.Point, this.BD09ToWGS84), Properties = item.Properties });
		}

		public List<PointLatLng> GCJ02ListToBD09(List<PointLatLng> inPoints)
		{
			return inPoints.ConvertAll(p => ConvertPoint(p, this.GCJ02ToBD09));
		}

		public List<PointLatLngWithProperty> GCJ02ListToBD09(List<PointLatLngWithProperty> inPoints)
		{
			return inPoints.ConvertAll(item => new PointLatLngWithProperty { Point = ConvertPoint(item.Point, this.GCJ02ToBD09), Properties = item.Properties });
		}

		public List<PointLatLng> BD09ListToGCJ02(List<PointLatLng> inPoints)
		{
			return inPoints.ConvertAll(p => ConvertPoint(p, this.BD09ToGCJ02));
		}

		public List<PointLatLngWithProperty> BD09ListToGCJ02(List<PointLatLngWithProperty> inPoints)
		{
			return inPoints.ConvertAll(item => new PointLatLngWithProperty { Point = ConvertPoint(item.Point, this.BD09ToGCJ02), Properties = item.Properties });
		}

		#endregion

		private void InitOffsetGrid()
		{
			for (int i = 0; i < 21; i++)
			{
				this.latGrid[i * 21 + 0] = 12.63 + (double)i * 1.0;
			}
			for (int j = 0; j < 21; j++)
			{
				this.lngGrid[0 + j * 21] = 72.020001220704;
			}
			for (int k = 0; k < 20; k++)
			{
				for (int l = 0; l < 20; l++)
				{
					this.latGrid[k * 21 + l + 1] = this.latGrid[k * 21 + l] + 1.0;
				}
			}
			for (int m = 0; m < 21; m++)
			{
				for (int n = 0; n < 21; n++)
				{
					this.lngGrid[n + 1 + m * 21] = this.lngGrid[n + m * 21] + 0.020001220704;
				}
			}
		}

		/// <summary>
		///  WGS-84转GCJ-02
		/// </summary>
		/// <param name="xIN"></param>
		/// <param name="yIN"></param>
		/// <param name="xOUT"></param>
		/// <param name="yOUT"></param>
		internal void WGS84ToGCJ02(double xIN, double yIN, ref double xOUT, ref double yOUT)
		{
			// Outside China the offset is not applied.
			if (OutOfChina(xIN, yIN))
			{
				// Points outside the box come back as given. As a result, GCJ02ToWGS84 returns
				// them unchanged after its first round.
				xOUT = xIN;
				yOUT = yIN;
				return;
			}
			// Both offsets come from the distance to 105°E, 35°N. At that point both arguments are
			// 0, TransformLat gives -100 and TransformLng gives 300.
			double dLat = TransformLat(xIN - 105.0, yIN - 35.0);
			double dLng = TransformLng(xIN - 105.0, yIN - 35.0);
			double radLat = yIN / 180.0 * Math.PI;
			double magic = Math.Sin(radLat);
			// magic is 1 - e²·sin²φ, the term that appears in the ellipsoid's radii of curvature.
			magic = 1 - KrasovskyEE * magic * magic;
			double sqrtMagic = Math.Sqrt(magic);
			// The latitude offset is a length; dividing it by the meridian radius
			// a(1-e²)/(1-e²·sin²φ)^1.5 and multiplying by 180/π gives degrees. At 35°N the -100
			// above becomes about -0.0009°.
			dLat = (dLat * 180.0) / ((KrasovskyA * (1 - KrasovskyEE)) / (magic * sqrtMagic) * Math.PI);
			// The longitude offset is divided by the parallel's radius, a/√(1-e²·sin²φ)·cos φ. At
			// 105°E, 35°N the 300 becomes about 0.0033°, so the point moves to roughly (105.0033,
			// 34.9991).
			dLng = (dLng * 180.0) / (KrasovskyA / sqrtMagic * Math.Cos(radLat) * Math.PI);
			xOUT = xIN + dLng;
			yOUT = yIN + dLat;
		}

		/// <summary>
		///  GCJ-02 to wgs84
		/// </summary>
		/// <param name="xIN"></param>
		/// <param name="yIN"></param>
		/// <param name="xOUT"></param>
		/// <param name="yOUT"></param>
		/// <param name="recX"></param>
		/// <param name="recY"></param>
		internal void GCJ02ToWGS84(double xIN, double yIN, ref double xOUT, ref double yOUT, double recX = 0, double recY = 0)
		{
			// The offset has no closed inverse: the WGS84 point is found by moving a guess until
			// its GCJ-02 image lands on the input, then recX and recY shift it.
			double x = xIN, y = yIN;
			// The loop runs at most 30 rounds; if the tolerance is not met, the estimate after the
			// last round is used.
			for (int i = 0; i < 30; i++)
			{
				double gx = 0, gy = 0;
				this.WGS84ToGCJ02(x, y, ref gx, ref gy);
				// dx and dy are how far the guess's GCJ-02 image misses the input. The offset
				// changes slowly across space, so moving the guess back by that miss nearly
				// cancels it each round.
				double dx = gx - xIN, dy = gy - yIN;
				x -= dx;
				y -= dy;
				// The test runs after the step, so the returned point includes the final small
				// correction; 1e-10 degrees is far below a millimetre.
				if (Math.Abs(dx) < 1e-10 && Math.Abs(dy) < 1e-10)
				{
					break;
				}
			}
			// recX and recY default to 0 and are added only once, after the loop.
			xOUT = x + recX;
			yOUT = y + recY;
		}
		internal int GetID(int I, int J)
		{
			return 0;
		}

		/// <summary>
		///  GCJ-02转BD-09  
		/// </summary>
		/// <param name="xIN"></param>
		/// <param name="yIN"></param>
		/// <param name="xOUT"></param>
		/// <param name="yOUT"></param>
		internal void GCJ02ToBD09(double xIN, double yIN, ref double xOUT, ref double yOUT)
		{
			// Treats (lng, lat) as a vector from 0°, 0°. Its length grows by
			// 0.00002·sin(lat·BaiduXPi) and its angle turns by 0.000003·cos(lng·BaiduXPi), then a
			// fixed shift of 0.0065 in longitude and 0.006 in latitude is added.
			double z = Math.Sqrt(xIN * xIN + yIN * yIN) + 0.00002 * Math.Sin(yIN * BaiduXPi);
			double theta = Math.Atan2(yIN, xIN) + 0.000003 * Math.Cos(xIN * BaiduXPi);
			xOUT = z * Math.Cos(theta) + 0.0065;
			yOUT = z * Math.Sin(theta) + 0.006;
		}

		/// <summary>
		///  BD-09转GCJ-02 
		/// </summary>
		/// <param name="xIN"></param>
		/// <param name="yIN"></param>
		/// <param name="xOUT"></param>
		/// <param name="yOUT"></param>
		internal void BD09ToGCJ02(double xIN, double yIN, ref double xOUT, ref double yOUT)
		{
			// Undoes the forward steps in reverse order: the fixed shift is removed first, then
			// the length and angle terms are subtracted. Here those terms are evaluated at the
			// shifted BD-09 point rather than at the GCJ-02 one, so a round trip agrees closely
			// rather than exactly.
			double x = xIN - 0.0065, y = yIN - 0.006;
			double z = Math.Sqrt(x * x + y * y) - 0.00002 * Math.Sin(y * BaiduXPi);
			double theta = Math.Atan2(y, x) - 0.000003 * Math.Cos(x * BaiduXPi);
			xOUT = z * Math.Cos(theta);
			yOUT = z * Math.Sin(theta);
		}

		/// <summary>
		///  WGS-84转BD-09 
		/// </summary>
		/// <param name="xIN"></param>
		/// <param name="yIN"></param>
		/// <param name="xOUT"></param>
		/// <param name="yOUT"></param>
		internal void WGS84ToBD09(double xIN, double yIN, ref double xOUT, ref double yOUT)
		{
			double x = 0, y = 0;
			// BD-09 is defined on top of GCJ-02, so the WGS84 point is first shifted to GCJ-02.
			// Outside the China box that step leaves the point unchanged, but the BD-09 shift
			// still applies.
			this.WGS84ToGCJ02(xIN, yIN, ref x, ref y);
			this.GCJ02ToBD09(x, y, ref xOUT, ref yOUT);
		}

		/// <summary>
		/// BD-09转WGS-84
		/// </summary>
		/// <param name="xIN"></param>
		/// <param name="yIN"></param>
		/// <param name="xOUT"></param>
		/// <param name="yOUT"></param>
		internal void BD09ToWGS84(double xIN, double yIN, ref double xOUT, ref double yOUT)
		{
			double x = 0, y = 0;
			// This is the reverse chain: BD-09 to GCJ-02 first, then the iterative inverse with no
			// recX or recY shift.
			this.BD09ToGCJ02(xIN, yIN, ref x, ref y);
			this.GCJ02ToWGS84(x, y, ref xOUT, ref yOUT);
		}

		/// <summary>
		/// The shape shared by the four-parameter converters, so ConvertPoint can take them as
		/// method groups.
		/// </summary>
		delegate void PointConverter(double xIN, double yIN, ref double xOUT, ref double yOUT);

		/// <summary>
		/// One point through a converter, which takes and gives longitude as x, latitude as y.
		/// </summary>
		static PointLatLng ConvertPoint(PointLatLng point, PointConverter convert)
		{
			double x = 0, y = 0;
			// Lng goes in as x and Lat as y. PointLatLng's constructor takes latitude first, so y
			// and x swap back when the result is built.
			convert(point.Lng, point.Lat, ref x, ref y);
			return new PointLatLng(y, x);
		}

		/// <summary>
		/// The Krasovsky 1940 ellipsoid GCJ-02 is worked out on, and Baidu's angle factor.
		/// </summary>
		const double KrasovskyA = 6378245.0;
		/// <summary>
		/// KrasovskyA is the semi-major axis in metres, and KrasovskyEE is the first eccentricity
		/// squared.
		/// </summary>
		const double KrasovskyEE = 0.00669342162296594323;
		/// <summary>
		/// BaiduXPi is π·3000/180; it scales degrees inside the BD-09 sine and cosine terms.
		/// </summary>
		const double BaiduXPi = Math.PI * 3000.0 / 180.0;

		/// <summary>
		/// The GCJ-02 offset covers China only.
		/// </summary>
		static bool OutOfChina(double lng, double lat)
		{
			// The test is a plain rectangle in degrees, not a border: lng 72.004 to 137.8347 and
			// lat 0.8293 to 55.8271, with the bounds themselves counted as inside.
			return lng < 72.004 || lng > 137.8347 || lat < 0.8293 || lat > 55.8271;
		}

		static double TransformLat(double x, double y)
		{
			// x and y are degrees east and north of 105°E, 35°N. The result is a length in the
			// same unit as KrasovskyA, which WGS84ToGCJ02 turns into degrees; Math.Abs keeps the
			// square root defined west of 105°E.
			double ret = -100.0 + 2.0 * x + 3.0 * y + 0.2 * y * y + 0.1 * x * y + 0.2 * Math.Sqrt(Math.Abs(x));
			ret += (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0;
			ret += (20.0 * Math.Sin(y * Math.PI) + 40.0 * Math.Sin(y / 3.0 * Math.PI)) * 2.0 / 3.0;
			ret += (160.0 * Math.Sin(y / 12.0 * Math.PI) + 320 * Math.Sin(y * Math.PI / 30.0)) * 2.0 / 3.0;
			return ret;
		}

		static double TransformLng(double x, double y)
		{
			// Follows the same pattern as TransformLat with its own coefficients, and its periodic
			// terms depend only on x, the longitude offset.
			double ret = 300.0 + x + 2.0 * y + 0.1 * x * x + 0.1 * x * y + 0.1 * Math.Sqrt(Math.Abs(x));
			ret += (20.0 * Math.Sin(6.0 * x * Math.PI) + 20.0 * Math.Sin(2.0 * x * Math.PI)) * 2.0 / 3.0;
			ret += (20.0 * Math.Sin(x * Math.PI) + 40.0 * Math.Sin(x / 3.0 * Math.PI)) * 2.0 / 3.0;
			ret += (150.0 * Math.Sin(x / 12.0 * Math.PI) + 300.0 * Math.Sin(x / 30.0 * Math.PI)) * 2.0 / 3.0;
			return ret;
		}

		/// <summary>
		/// 是否免费版本
		/// </summary>
		internal bool IsFreeVersion()
		{
			return true;
		}
		
		/// <summary>
		/// 定义一个单件模式
		/// </summary>
		public static readonly RectifyTool Instance = new RectifyTool();

		/// <summary>
		/// Private, so Instance is the one object callers get.
		/// </summary>
		private RectifyTool()
		{
		}

		/// <summary>
		/// 是否Load
		/// </summary>
		private bool isLoaded;

		private double[] latGrid;

		private double[] lngGrid;
	}
}
