/*
 * One elevation sample: planar X and Y as doubles, and height Z as a float.
 */
namespace GalbeRo.Business.DataStore
{
    public class ElevationItem
    {
        public double X { get; set; }
        public double Y { get; set; }
        public float Z { get; set; }
    }
}
