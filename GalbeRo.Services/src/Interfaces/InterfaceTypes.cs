namespace GalbeRo.Services.Interfaces
{
    /// <summary>
    /// How an interface of the store is reached (its interfaceType element, any case).
    /// </summary>
    public enum InterfaceTypes
    {
        /// <summary>
        /// A JavaScript API page.
        /// </summary>
        javascript,
        /// <summary>
        /// A REST address (the tile interfaces: WMTS, TMS, Google-style, ArcGIS REST).
        /// </summary>
        rest,
        /// <summary>
        /// An OGC WMS address.
        /// </summary>
        wms,
        /// <summary>
        /// A SOAP address.
        /// </summary>
        soap
    }
}
