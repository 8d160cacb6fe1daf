/*
 * Serializable pairing of a PointLatLng with an optional string-to-string property map, where Lat
 * and Lng read straight through to Point.
 */
namespace GalbeRo
{
	#nullable enable
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

	[Serializable]
	public class PointLatLngWithProperty
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PointLatLngWithProperty()
		{
		}

		public PointLatLng Point;

		/// <summary>
		/// Latitude of Point.
		/// </summary>
		public double Lat
		{
			get { return Point.Lat; }
		}

		/// <summary>
		/// Longitude of Point.
		/// </summary>
		public double Lng
		{
			get { return Point.Lng; }
		}

		/// <summary>
		/// Null until assigned, because the constructor does not create it.
		/// </summary>
		public Dictionary<string, string>? Properties;
	}
}
