/*
 * Defines ElevationResult, which groups a PointLatLng with an elevation and a resolution, and
 * ElevationTool, whose two static methods take a PointLatLng and are typed to return an
 * ElevationResult.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalbeRo.Util
{
    /// <summary>
    /// 谷歌地图海拔工具类
    /// </summary>
    public class ElevationResult
    {
        public PointLatLng Point;
        public double Elevation;
        public double Resolution;
    }
    public class ElevationTool
    {
        /// <summary>
        /// 获取海拔高度
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public static ElevationResult GoogleMapEle(PointLatLng point)
        {
            return null;
        }

        public static ElevationResult GoogleMapEleWithoutKey(PointLatLng point)
        {
            return null;
        }
    }
}
