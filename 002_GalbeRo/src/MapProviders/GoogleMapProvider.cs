using System;
using System.Globalization;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Google street map. Its versions are the ones the map tab sets for all Google sources.
    /// </summary>
    public class GoogleMapProvider : GoogleMapProviderBase
    {
        public static readonly GoogleMapProvider Instance = new GoogleMapProvider();

        readonly Guid id = new Guid("D7287DA0-A7FF-405F-8166-B6BAF26D066C");

        GoogleMapProvider()
        {
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "GoogleMap"; }
        }

        public override string CnName
        {
            get { return "谷歌地图"; }
        }

        public override OffsetType OffsetType
        {
            get { return OffsetType.GCJ02; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(MakeTileImageUrl(GoogleStreetVersion, pos, zoom));
        }

    }

    /// <summary>
    /// Google satellite images, in the satellite version set on GoogleMapProvider.
    /// </summary>
    public class GoogleSatelliteMapProvider : GoogleMapProviderBase
    {
        public static readonly GoogleSatelliteMapProvider Instance = new GoogleSatelliteMapProvider();

        readonly Guid id = new Guid("9CB89D76-67E9-47CF-8137-B9EE9FC46388");

        GoogleSatelliteMapProvider()
        {
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "GoogleSatelliteMap"; }
        }

        public override string CnName
        {
            get { return "谷歌卫星图"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string layer = "s@" + GoogleMapProvider.Instance.GoogleSatelliteVersion;
            return GetTileImageUsingHttp(MakeTileImageUrl(layer, pos, zoom));
        }
    }

    /// <summary>
    /// Google labels and roads over the satellite images.
    /// </summary>
    public class GoogleHybridMapProvider : GoogleMapProviderBase
    {
        public static readonly GoogleHybridMapProvider Instance = new GoogleHybridMapProvider();

        readonly Guid id = new Guid("B076C255-6D12-4466-AAE0-4A73D20A7E6A");
        GalbeRoProvider[] overlays;

        GoogleHybridMapProvider()
        {
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "GoogleHybridMap"; }
        }

        public override string CnName
        {
            get { return "谷歌混合图"; }
        }

        public override OffsetType OffsetType
        {
            get { return OffsetType.GCJ02; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { GoogleSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string layer = "h@" + GoogleMapProvider.Instance.GoogleTerrainNameVersion;
            return GetTileImageUsingHttp(MakeTileImageUrl(layer, pos, zoom));
        }
    }

    /// <summary>
    /// Google terrain with its labels.
    /// </summary>
    public class GoogleTerrainMapProvider : GoogleMapProviderBase
    {
        public static readonly GoogleTerrainMapProvider Instance = new GoogleTerrainMapProvider();

        readonly Guid id = new Guid("A42EDF2E-63C5-4967-9DBF-4EFB3AF7BC11");

        GoogleTerrainMapProvider()
        {
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "GoogleTerrainMap"; }
        }

        public override string CnName
        {
            get { return "谷歌地形图"; }
        }

        public override OffsetType OffsetType
        {
            get { return OffsetType.GCJ02; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string layer = "t@132,r@" + GoogleMapProvider.Instance.GoogleTerrainNameVersion;
            return GetTileImageUsingHttp(MakeTileImageUrl(layer, pos, zoom));
        }
    }
}
