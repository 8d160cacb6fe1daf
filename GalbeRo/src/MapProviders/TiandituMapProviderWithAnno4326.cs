using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图带注记(矢量) EPSG:4326: the vector map with its labels (cva) drawn on top.
    /// </summary>
    public class TiandituMapProviderWithAnno4326 : TiandituProviderBase4326
    {
        public static readonly TiandituMapProviderWithAnno4326 Instance;

        private Guid id = new Guid("20B3CDCF-9C23-4340-96AE-8D67F9977342");
        private string name = "TiandituMap&Anno4326";
        private string cnName = "天地图带注记(4326)";

        private GalbeRoProvider[] overlays;

        static TiandituMapProviderWithAnno4326()
        {
            Instance = new TiandituMapProviderWithAnno4326();
        }

        /// <summary>
        /// Private, so Instance is the only object of this type.
        /// </summary>
        private TiandituMapProviderWithAnno4326()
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
                    overlays = new GalbeRoProvider[] { TiandituMapProvider4326.Instance, this };
                }
                return overlays;
            }
        }

        /// <summary>
        /// The labels tile (cva) in the geographic tile matrix set.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage4326(pos, zoom);
        }
    }
}
