namespace GalbeRo.Properties
{
    /// <summary>
    /// The strings the tile sources read: their names and the layer versions their addresses
    /// carry.
    /// </summary>
    internal static class Resources
    {
        internal const string GoogleRoadMapVersion = "385";
        internal const string GoogleSatelliteMapVersion = "192";
        internal const string GoogleStreetMapVersion = "385";
        internal const string GoogleTerrainMapVersion = "132";

        internal const string MapGoogleChinaBigMap = "GoogleChinaBigMap";
        internal const string MapGoogleChinaSatelliteBigMap = "GoogleChinaSatelliteBigMap";
        internal const string MapGoogleChinaTerrainBigMap = "GoogleChinaTerrainBigMap";
        internal const string MapGoogleHybridEn = "GoogleHybridEn";
        internal const string MapGoogleMapNoAnno = "GoogleMapNoAnno";
        internal const string MapGoogleTerrainNoAnno = "GoogleTerrainNoAnno";
        internal const string LandscapeMap = "LandscapeMap";

        /// <summary>
        /// {0} server number, {1} zoom, {2} x, {3} y.
        /// </summary>
        internal const string localMapServer = "http://{0}.tile.openstreetmap.org/{1}/{2}/{3}.png";
    }
}
