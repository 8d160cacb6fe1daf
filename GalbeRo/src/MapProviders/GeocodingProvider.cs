namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Marks a source that can also find places by address and addresses by place.
    /// </summary>
    public interface GeocodingProvider
    {
    }
}
