/*
 * Four Google tile sources, each a single instance reached through Instance, whose GetTileImage
 * builds a layer string, passes it with the tile position and zoom to MakeTileImageUrl, and
 * fetches the address with GetTileImageUsingHttp. The layer versions are read from
 * GoogleMapProvider.Instance, so the satellite, hybrid and terrain sources follow whatever
 * versions are set on the street source. The street source also turns an address into places by
 * calling Google's geocoder on the China site and reading its JSON answer into Placemark objects.
 * The hybrid source lists the satellite source and itself as its overlays.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using GalbeRo.Util;
using Newtonsoft.Json.Linq;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Google street map. Its versions are the ones the map tab sets for all Google sources.
    /// </summary>
    public class GoogleMapProvider : GoogleMapProviderBase
    {
        /// <summary>
        /// The other Google sources read their layer versions from this instance, so it must exist
        /// before any of them builds a tile address.
        /// </summary>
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
            // The street layer is passed as GoogleStreetVersion exactly as it is, whereas the
            // other sources put a layer prefix such as "s@" in front of a version.
            return GetTileImageUsingHttp(MakeTileImageUrl(GoogleStreetVersion, pos, zoom));
        }

        /// <summary>
        /// The Google geocoder of the China site: {0} the address asked for.
        /// </summary>
        static readonly string GeocoderUrlFormat = "http://maps.google.cn/maps/api/geocode/json?address={0}&language=zh-CN";

        /// <summary>
        /// The places the Google geocoder finds for an address, best first, each with the box
        /// the geocoder gives to show it in; null when the request failed or was refused.
        /// </summary>
        public GeoCoderStatusCode GetPlacemarksByKeywords(string keywords, out List<Placemark> placemarkList)
        {
            // placemarkList stays null on both Error paths; only ZeroResults and Success hand back
            // a list, which may be empty.
            placemarkList = null;
            JObject answer;
            try
            {
                // A null keyword is sent as an empty address, URL-encoded as UTF-8; a failed
                // download or unparsable JSON is logged and reported as Error.
                answer = JObject.Parse(GetContentUsingHttp(string.Format(GeocoderUrlFormat, HttpUtility.UrlEncode(keywords ?? string.Empty, Encoding.UTF8))));
            }
            catch (Exception ex)
            {
                LogUtil.Log("", ex);
                return GeoCoderStatusCode.Error;
            }
            // ZERO_RESULTS gives an empty list, while any other status that is not OK gives Error
            // with a null list.
            string status = answer.Value<string>("status");
            if (status == "ZERO_RESULTS")
            {
                placemarkList = new List<Placemark>();
                return GeoCoderStatusCode.ZeroResults;
            }
            if (status != "OK")
            {
                return GeoCoderStatusCode.Error;
            }

            placemarkList = new List<Placemark>();
            // A missing or non-array "results" yields an empty loop, and entries that are not JSON
            // objects are passed over.
            foreach (JObject result in (answer["results"] as JArray ?? new JArray()).OfType<JObject>())
            {
                JObject geometry = result["geometry"] as JObject;
                JObject location = geometry != null ? geometry["location"] as JObject : null;
                // Results without geometry.location are skipped, so the list can end empty even
                // when the status was OK; the method then reports ZeroResults.
                if (location == null)
                {
                    continue;
                }
                Placemark placemark = new Placemark();
                placemark.Address = result.Value<string>("formatted_address");
                JArray components = result["address_components"] as JArray;
                // The name is the long_name of the first address component, falling back to the
                // formatted address when the geocoder gave no components.
                placemark.Name = components != null && components.Count > 0 ? components[0].Value<string>("long_name") : placemark.Address;
                placemark.Point = new PointLatLng(location.Value<double>("lat"), location.Value<double>("lng"));
                JObject viewport = geometry["viewport"] as JObject;
                JObject northeast = viewport != null ? viewport["northeast"] as JObject : null;
                JObject southwest = viewport != null ? viewport["southwest"] as JObject : null;
                // The viewport corners map to left = southwest lng, top = northeast lat, right =
                // northeast lng, bottom = southwest lat; for example, southwest (30, 120) and
                // northeast (31, 121) give a box from 120 to 121 across and from 31 down to 30. A
                // viewport lacking either corner gives RectLatLng.Empty.
                placemark.LatLonBox = northeast != null && southwest != null
                    ? RectLatLng.FromLTRB(southwest.Value<double>("lng"), northeast.Value<double>("lat"), northeast.Value<double>("lng"), southwest.Value<double>("lat"))
                    : RectLatLng.Empty;
                placemarkList.Add(placemark);
            }
            return placemarkList.Count > 0 ? GeoCoderStatusCode.Success : GeoCoderStatusCode.ZeroResults;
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
            // The layer is "s@" followed by the satellite version held on
            // GoogleMapProvider.Instance.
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
                // The array is built on first read and kept afterwards: the satellite source comes
                // first, then this source.
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { GoogleSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The hybrid layer is "h@" followed by GoogleTerrainNameVersion, the same version the
            // terrain source uses for its "r@" part.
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
            // Two layers are requested in one address: "t@132" as written, then "r@" followed by
            // GoogleTerrainNameVersion.
            return GetTileImageUsingHttp(MakeTileImageUrl(layer, pos, zoom));
        }
    }
}
