/*
 * Terrain-map provider that also lists the 4326 label provider as an overlay. Its tile fetching
 * matches the plain terrain provider: HTTP bytes go to TilesStore as "jpg" with the flag set to
 * true. The private constructor and static constructor make Instance the only object of this type.
 */
using System;
using System.IO;

namespace GalbeRo.MapProviders
{
    public class TiandituTerrainMapProviderWithAnno4326 : TiandituProviderBase4326
    {
        public static readonly TiandituTerrainMapProviderWithAnno4326 Instance;

        private Guid id = new Guid("A8815146-E421-4ba5-96C0-9B4DDEF6899D");
        private string name = "TiandituTerrainMap&Anno4326";
        private string cnName = "天地图带注记(地形)(4326)";

        /// <summary>
        /// This initializer runs while the static constructor builds Instance, so the labels
        /// provider's Instance is read at that moment. The Overlays getter returns this same array
        /// on every call.
        /// </summary>
        private GalbeRoProvider[] overlays = new GalbeRoProvider[] { TiandituLabelsProvider4326.Instance };

        static TiandituTerrainMapProviderWithAnno4326()
        {
            Instance = new TiandituTerrainMapProviderWithAnno4326();
        }

        /// <summary>
        /// Being private, this constructor leaves Instance as the only way to obtain this provider.
        /// </summary>
        private TiandituTerrainMapProviderWithAnno4326()
        {
        }

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            using (MemoryStream m = new MemoryStream(GetTileImageUsingHttp(pos, zoom)))
            {
                // The Id passed here is this provider's own GUID, not the plain terrain
                // provider's.
                return TilesStore.Instance.GetImageFrom(Id, pos, zoom, "jpg", true, m);
            }
        }
    }
}
