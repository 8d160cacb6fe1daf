namespace GalbeRo.Util
{
	using System;

	using System.Collections.Generic;




	/// <summary>
	/// Serializable so tiles can be copied or stored with their name and corners.
	/// </summary>
	[Serializable]
	public class SheetLineTile
	{
		public string Name;

		public PointLatLng RightBottom;

		public PointLatLng TopLeft;

		/// <summary>
		/// The backing list behind Points, made from the corners when first read.
		/// </summary>
		private List<PointLatLng> points;

		/// <summary>
		/// The sheet's corners: north-west, north-east, south-east, south-west.
		/// </summary>
		public List<PointLatLng> Points
		{
			get
			{
				if (points == null)
				{
					points = new List<PointLatLng>
					{
						TopLeft, new PointLatLng(TopLeft.Lat, RightBottom.Lng), RightBottom, new PointLatLng(RightBottom.Lat, TopLeft.Lng)
					};
				}
				return points;
			}
		}
	}
}
