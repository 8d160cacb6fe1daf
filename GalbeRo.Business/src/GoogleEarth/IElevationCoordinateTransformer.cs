/*
 * Contract that turns one elevation item into a transformed item, with an explicit Dispose.
 */
namespace GalbeRo.Business.GoogleEarth
{
    public interface IElevationCoordinateTransformer
    {
        ElevationItem Tranform(ElevationItem elevation);
        void Dispose();
    }
}
