/*
 * Holds one point's X and Y coordinates and its Z value.
 */
namespace GalbeRo.Business.GoogleEarth
{
	public class ElevationItem
	{
		public  double X{ get; set;}
		public  double Y{ get; set;}
		public  double Z{ get; set; }
		public ElevationItem()
		{
		}
	}
}
