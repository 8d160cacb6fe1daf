namespace GalbeRo.MapProviders
{
    /// <summary>
    /// A source built at run time from a setting (an offline tile file, a tile service), whose
    /// extent is known only once it is read.
    /// </summary>
    public interface IDynamicProvider
    {
        /// <summary>
        /// The area the source's tiles cover.
        /// </summary>
        RectLatLng GetBounds();
    }
}
