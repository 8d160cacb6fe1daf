/*
 * Supplies hybrid road tiles through one shared instance. Each tile is downloaded over HTTP after
 * the layer is chosen from GoogleRoadVersion or a program constant. The tile logic is the same as
 * in the other hybrid and annotation providers.
 */
using System;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    public class GoogleChinaHybridRoadMapProvider : GoogleMapProviderBase
    {
        /// <summary>
        /// Assigned in the static constructor. Because the instance constructor is private, callers
        /// share this object and its GoogleRoadVersion.
        /// </summary>
        public static readonly GoogleChinaHybridRoadMapProvider Instance;

        readonly Guid id;
        readonly string name;
        readonly string cnName;
        GalbeRoProvider[] overlays;

        /// <summary>
        /// Read on every GetTileImage call, so a change takes effect on the next tile requested. No
        /// lock guards it.
        /// </summary>
        public string GoogleRoadVersion;

        GoogleChinaHybridRoadMapProvider()
        {
          
        }

        static GoogleChinaHybridRoadMapProvider()
        {
            Instance = new GoogleChinaHybridRoadMapProvider();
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

        public override GalbeRoProvider[] Overlays
        {
            get { return null; }
        }

        /// <summary>
        /// The road and label layer ("h@") in GoogleRoadVersion, or while that is unset in the
        /// program's road version.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Example: with GoogleRoadVersion "7" the layer is "h@7". With null, the constant is
            // used as it stands and "h@" is not added.
            string layer = string.IsNullOrEmpty(GoogleRoadVersion) ? ConstVar.GOOGLE_VER_ROAD : "h@" + GoogleRoadVersion;
            return GetTileImageUsingHttp(MakeTileImageUrl(layer, pos, zoom));
        }
    }
}
