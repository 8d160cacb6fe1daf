using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图带注记(矢量) EPSG:3857: the vector map with its labels (cva) drawn on top.
    /// </summary>
    public class TiandituMapProviderWithAnno3857 : TiandituProviderBase3857
    {
        public static readonly TiandituMapProviderWithAnno3857 Instance;

        private Guid id = new Guid("5FE1F188-3A6D-42F9-AD83-BA94BB68AB9B");
        private string name = "TiandituMap&Anno3857";
        private string cnName = "天地图带注记(3857)";

        private GalbeRoProvider[] overlays;

        static TiandituMapProviderWithAnno3857()
        {
            Instance = new TiandituMapProviderWithAnno3857();
        }

        /// <summary>
        /// Private, so Instance is the only object of this type.
        /// </summary>
        private TiandituMapProviderWithAnno3857()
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

        //是否空白地区不会返回数据，用于矢量注记地图
        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The vector map first, then this labels layer above it; built once on first read.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { TiandituMapProvider3857.Instance, this };
                }
                return overlays;
            }
        }

        /// <summary>
        /// The labels tile (cva) in the Web Mercator tile matrix set.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage3857(pos, zoom);
        }
    }
}
