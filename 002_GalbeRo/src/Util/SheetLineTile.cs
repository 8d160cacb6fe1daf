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
		/// The backing list behind Points; the getter shown does not read it.
		/// </summary>
		private List<PointLatLng> points;

		public List<PointLatLng> Points
		{
			get
			{
				return default(List<PointLatLng>);
			}
		}
	}
}
