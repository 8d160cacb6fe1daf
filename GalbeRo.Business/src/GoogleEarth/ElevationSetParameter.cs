/*
 * Settings for an elevation set; CSVElevationSet uses DataSource as its file path.
 */
namespace GalbeRo.Business.GoogleEarth
{
	public  class ElevationSetParameter
	{
		public  string Prj;
		public  string DataSource{ get; set;}
		public ElevationSetParameter()
		{
		}
	}
}
