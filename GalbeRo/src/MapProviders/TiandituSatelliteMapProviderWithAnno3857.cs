using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图带注记(卫星) EPSG:3857: the satellite imagery with its labels (cia) drawn on top.
    /// </summary>
    public class TiandituSatelliteMapProviderWithAnno3857 : TiandituProviderBase3857
    {
        public static readonly TiandituSatelliteMapProviderWithAnno3857 Instance;

        private Guid id = new Guid("CE95E170-5CE4-46C5-BA87-C6C0C81A4780");
        private string name = "TiandituSatelliteMap&Anno3857";
        private string cnName = "天地图带注记(卫星)(3857)";

        private GalbeRoProvider[] overlays;

        static TiandituSatelliteMapProviderWithAnno3857()
        {
            Instance = new TiandituSatelliteMapProviderWithAnno3857();
        }

        /// <summary>
        /// Private, so Instance is the only object of this type.
        /// </summary>
        private TiandituSatelliteMapProviderWithAnno3857()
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
                    overlays = new GalbeRoProvider[] { TiandituSatelliteMapProvider3857.Instance, this };
                }
                return overlays;
            }
        }

        /// <summary>
        /// The labels tile (cia) in the Web Mercator tile matrix set.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImage3857(pos, zoom);
        }
    }
}
