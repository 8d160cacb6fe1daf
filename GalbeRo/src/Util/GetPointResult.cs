namespace GalbeRo.Util
{
    /// <summary>
    /// How a geocoding request went.
    /// </summary>
    public enum GetPointResult
    {
        /// <summary>
        /// The service answered with a place.
        /// </summary>
        Success,

        /// <summary>
        /// The key sent more requests in a second than the service allows; the request may be
        /// sent again.
        /// </summary>
        LimitError,

        /// <summary>
        /// No place: the request failed, or the service refused it or found nothing.
        /// </summary>
        Failed,
    }
}
