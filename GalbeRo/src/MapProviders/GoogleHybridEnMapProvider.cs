/*
 * Supplies the English-labelled layer of a hybrid map and pairs it with Google satellite imagery.
 * Overlays lists GoogleSatelliteMapProvider.Instance first and this provider second. Tiles for
 * this layer come from GetTileImage, which formats the road version, X, Y and zoom into a png32
 * request with hl=en. The request is then fetched over HTTP. OffsetType reports GoogleChina.
 */
#region using

using System;
using GalbeRo.Properties;
using GalbeRo.Util;

#endregion

namespace GalbeRo.MapProviders
{
    // Google英文地图 新版本2014-2-24

    // Google英文（卫星混合）：
    public class GoogleHybridEnMapProvider : GoogleMapProviderBase
    {
        public static readonly GoogleHybridEnMapProvider Instance = new GoogleHybridEnMapProvider();

        private readonly Guid _id = new Guid("A7AB0C4A-10A9-4F80-9EE8-C40EB69503A0");
        private readonly string _name = Resources.MapGoogleHybridEn;
        private readonly string _cnName = "谷歌混合";
        /// <summary>
        /// Starts from the GoogleRoadMapVersion resource; it is public and mutable and is read each
        /// time a URL is built.
        /// </summary>
        public string GoogleRoadVersion = Resources.GoogleRoadMapVersion;

        // 道路版本号，每隔一段时间会变一次，变更时相应地修改

        // http://khm1.google.cn/kh/v=403&x=10&y=10&z=1
        // http://khm0.google.cn/kh/v=403&x=10&y=10&z=1
        // http://mt1.google.cn/vt/lyrs=h@115

        // base http://khm1.google.cn/kh/v=127&src=app&x=1682&y=809&z=11&s=G
        // road http://mt1.google.cn/vt/imgtp=png32&lyrs=h@123&hl=zh-CN&gl=cn&x=1682&y=809&z=11&s=Gal

        // base http://khm1.google.cn/kh/v=127&src=app&x=1682&y=809&z=11&s=G
        // road http://mt1.google.cn/vt/imgtp=png32&lyrs=h@123&hl=en&gl=cn&x=1682&y=809&z=11&s=Gali   
        
        private string urlFormatRoad = "http://mt3.google.cn/vt/imgtp=png32&lyrs=h@{0}&hl=en&gl=cn&x={1}&y={2}&z={3}&s=Gali";

        // 初始值
        private GalbeRoProvider[] _overlays = new GalbeRoProvider[1];

        public override OffsetType OffsetType
        {
            // Reports the GoogleChina offset type; the big-map providers above do not override
            // this property.
            get { return OffsetType.GoogleChina; }
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }

        /// <summary>
        /// The Google satellite images under this road layer, as for the Chinese hybrid; the array
        /// is filled on first read and then reused.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                // _overlays starts as a one-slot array holding null, so this test is true only
                // until the first read replaces the array.
                if (_overlays[0] == null)
                {
                    // The array is replaced with a new two-element one rather than filled in
                    // place, since the initial array has only one slot; the satellite provider
                    // goes at index 0 and this provider at index 1.
                    _overlays = new GalbeRoProvider[] { GoogleSatelliteMapProvider.Instance, this };
                }
                return _overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            var url = MakeTileImageUrl(pos, zoom, string.Empty);
            return GetTileImageUsingHttp(url);
        }

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            // For version V, tile (1682, 809) and zoom 11, the request asks for lyrs=h@V with
            // hl=en, gl=cn, x=1682, y=809 and z=11.
            var url = string.Format(urlFormatRoad, GoogleRoadVersion, pos.X, pos.Y, zoom);

            return url;
        }
    }
}
