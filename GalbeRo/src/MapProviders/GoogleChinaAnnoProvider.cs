/*
 * Serves annotation tiles from one shared instance. Each tile request builds a layer string from
 * GoogleRoadVersion or a program-wide constant. It then turns that layer, the tile position and
 * the zoom into a URL, and the base class downloads the image over HTTP.
 */
using System;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    /// <summary>
    ///  谷歌地图的注记
    /// </summary>
    public class GoogleChinaAnnoProvider : GoogleMapProviderBase
    {
        /// <summary>
        /// Created once by the static constructor. The instance constructor is private, so callers
        /// share this object, and a GoogleRoadVersion set on it applies to every later tile
        /// request.
        /// </summary>
        public static readonly GoogleChinaAnnoProvider Instance;

        readonly Guid id;
        readonly string name;
        readonly string cnName;

        /// <summary>
        /// Public and unsynchronized. A null or empty value falls back to the constant layer; any
        /// other value is appended after "h@".
        /// </summary>
        public string GoogleRoadVersion;

        GoogleChinaAnnoProvider()
        {
            
        }

        static GoogleChinaAnnoProvider()
        {
            Instance = new GoogleChinaAnnoProvider();
        }

        public override Guid Id
        {
            get { return default(Guid); }
        }

        public override string Name
        {
            get { return default(string); }
        }

        public override string CnName
        {
            get { return default(string); }
        }

        /// <summary>
        /// The road and label layer ("h@") in GoogleRoadVersion, or while that is unset in the
        /// program's road version.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Example: GoogleRoadVersion "123" gives layer "h@123", while null or "" gives
            // ConstVar.GOOGLE_VER_ROAD unchanged, with no "h@" prefix added.
            string layer = string.IsNullOrEmpty(GoogleRoadVersion) ? ConstVar.GOOGLE_VER_ROAD : "h@" + GoogleRoadVersion;
            return GetTileImageUsingHttp(MakeTileImageUrl(layer, pos, zoom));
        }

    }
}
