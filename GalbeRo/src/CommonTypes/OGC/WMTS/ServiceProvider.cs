/*
 * Declares a public class holding no fields, properties or methods.
 */
namespace GalbeRo.CommonTypes.OGC.WMTS
{
    public class ServiceProvider
    {
    }
}
