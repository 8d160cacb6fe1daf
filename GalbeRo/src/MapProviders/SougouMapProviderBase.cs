/*
 * Common base for the Sougou providers: it sets the coordinate offset type and offers geocoding
 * lookups that return no results.
 */
using System.Collections.Generic;

using GalbeRo.Util;


namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 搜狗地图服务
    /// </summary>
    public abstract class SougouMapProviderBase : GalbeRoProvider
    {
        public SougouMapProviderBase()
        {
        }

        public override OffsetType OffsetType
        {
            get
            {
                // Every derived Sougou provider reports GCJ02ToBaiDu unless it overrides this.
                return OffsetType.GCJ02ToBaiDu;
            }
        }

        /// <summary>
        /// 关键字查询地址对象集合
        /// </summary>
        public GeoCoderStatusCode GetPlacemarksByKeywords(string keywords, out List<Placemark> placemarks)
        {
            // For any input both lookups set the out value to null and return Unknow, so callers
            // must check the status first.
            placemarks = null;
            return GeoCoderStatusCode.Unknow;
        }

        /// <summary>
        /// 查询某个位置的地址对象
        /// </summary>
        public GeoCoderStatusCode GetPlacemark(PointLatLng location, out Placemark placemark)
        {
            placemark = null;
            return GeoCoderStatusCode.Unknow;
        }
    }
}
