using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图(矢量) EPSG:3857
    /// </summary>
    public class TiandituMapProvider3857 : TiandituProviderBase3857
    {
        public static readonly TiandituMapProvider3857 Instance;

        readonly Guid id = new Guid("3C9EBA73-5D8B-42C5-9E0D-B7A3CC00B65F");
        readonly string name = "TiandituMap3857";
        readonly string cn = "天地图(3857)";

        /// <summary>
        /// Runs once, before the type is first used, so every caller shares the same Instance.
        /// </summary>
        static TiandituMapProvider3857()
        {
            Instance = new TiandituMapProvider3857();
        }

        #region 属性

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get { return cn; }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// The vector layer (vec) in the Web Mercator tile matrix set, from the EPSG:3857 tile path
        /// of the base class.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage3857(pos, zoom);
        }
    }
}
