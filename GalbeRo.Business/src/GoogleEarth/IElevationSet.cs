/*
 * Elevation store contract: Init returns a bool with an out error message, and Storage takes one
 * item per call.
 */
namespace GalbeRo.Business.GoogleEarth
{
    public interface IElevationSet
    {
        bool Init(out string erroMessage);
        void Storage(ElevationItem item);
        void Dispose();
    }
}
