using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图带注记(卫星) EPSG:4326: the satellite imagery with its labels (cia) drawn on top.
    /// </summary>
    public class TiandituSatelliteMapProviderWithAnno4326 : TiandituProviderBase4326
    {
        public static readonly TiandituSatelliteMapProviderWithAnno4326 Instance;

        private Guid id = new Guid("9B2A5875-63C4-4401-9162-CD15C41F3CA7");
        private string name = "TiandituSatelliteMap&Anno4326";
        private string cnName = "天地图带注记(卫星)(4326)";

        private GalbeRoProvider[] overlays;

        static TiandituSatelliteMapProviderWithAnno4326()
        {
            Instance = new TiandituSatelliteMapProviderWithAnno4326();
        }

        /// <summary>
        /// Private, so Instance is the only object of this type.
        /// </summary>
        private TiandituSatelliteMapProviderWithAnno4326()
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

        //是否空白地区不会返回数据，用于影像注记地图
        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The satellite imagery first, then this labels layer above it; built once on first read.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { TiandituSatelliteMapProvider4326.Instance, this };
                }
                return overlays;
            }
        }

        /// <summary>
        /// The labels tile (cia) in the geographic tile matrix set.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage4326(pos, zoom);
        }
    }
}
