/*
 * Provides hybrid big-map tiles from a single shared instance, fetching each tile over HTTP with a
 * layer string chosen from its own GoogleRoadVersion or a program constant. The tile path matches
 * the annotation and hybrid road providers. The version field is separate in each class, so
 * setting it on one provider leaves the others on their own value.
 */
using System;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    public class GoogleChinaHybridBigMapProvider : GoogleMapProviderBase
    {
        /// <summary>
        /// Built once in the static constructor, before any static member of the class is first
        /// used. The constructor is private, so this is the only instance the class itself creates.
        /// </summary>
        public static readonly GoogleChinaHybridBigMapProvider Instance;

        readonly Guid id;
        readonly string name;
        readonly string cnName;
        GalbeRoProvider[] overlays;

        public string GoogleRoadVersion;

        GoogleChinaHybridBigMapProvider()
        {
         
        }

        static GoogleChinaHybridBigMapProvider()
        {
            Instance = new GoogleChinaHybridBigMapProvider();
        }

        public override PureProjection Projection
        {
            get { return default(PureProjection); }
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
            // IsNullOrEmpty treats null and "" alike, so clearing the field with either restores
            // the constant layer. A value such as "456" yields "h@456".
            string layer = string.IsNullOrEmpty(GoogleRoadVersion) ? ConstVar.GOOGLE_VER_ROAD : "h@" + GoogleRoadVersion;
            // MakeTileImageUrl combines the layer, tile position and zoom into the request
            // address, and the base class downloads the image from it.
            return GetTileImageUsingHttp(MakeTileImageUrl(layer, pos, zoom));
        }

    }
}
