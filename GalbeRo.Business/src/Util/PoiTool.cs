/*
 * Searches places through the Baidu or Tianditu web services, over a region by name, a rectangle,
 * or a polygon cut into query blocks, and turns the JSON answers into Placemark lists. Each public
 * entry point first checks the configured Baidu key and gives null when it is empty or contains
 * "dont". The page methods each build one request, read one page and report whether another should
 * follow. Progress goes out through the caller's QueryProgressDelegate. De-duplication by place id
 * lives in per-instance dictionaries shared by every page query on that instance.
 */
#region using

using GalbeRo.CommonUtil;
using GalbeRo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using OSGeo.OGR;
using OgrDataSource = OSGeo.OGR.DataSource;
using OgrFeature = OSGeo.OGR.Feature;
using OgrFeatureDefn = OSGeo.OGR.FeatureDefn;
using OgrGeometry = OSGeo.OGR.Geometry;
using OgrLayer = OSGeo.OGR.Layer;
using GalbeRo.MapProviders;

#endregion

namespace GalbeRo.Business.Util
{
    public partial class PoiTool
    {
        /// <summary>
        /// Static, so every PoiTool in the process shares it; it starts true, and both the
        /// constructor and the block search set it back to true.
        /// </summary>
        public static bool RunPoiQuery = true;

        #region Construct

        public event POITotalProgressDelegate POITotalProgressEvent;

        private readonly string _tianDiTuFilterKey = "country";

        private string _lastRectangle;

        private List<string> _lastKeywords = new List<string>();

        private int _lastTotal = 0;

        /// <summary>
        /// Holds the hotPointID of each Tianditu place kept while openFilter is on; the page method
        /// both checks and fills it, so it spans every page it serves on this instance.
        /// </summary>
        private Dictionary<string, bool> _mapPoisignature = new Dictionary<string, bool>();

        /// <summary>
        /// The same for Baidu uids, filled and checked by the Baidu page method.
        /// </summary>
        private Dictionary<string, bool> _baiduPoiSignature = new Dictionary<string, bool>();

        private POITotalProgressDelegate mPOITotalProgressEvent;
        public PoiTool()
        {
            // With an empty key or one containing "dont", the constructor leaves RunPoiQuery as it
            // is; otherwise it turns it back on.
            if (string.IsNullOrEmpty(SystemConfig.BaiduBrowserKey) || SystemConfig.BaiduBrowserKey.Contains("dont"))
            {
                return;
            }
            RunPoiQuery = true;
        }
        #endregion

        #region 根据分块进行查询
        public List<Placemark> GetPoiByBlocks(bool useBaidu, string keywords, GalbeRoProvider mapProvider, MapRoute boundaries, int blockLevel, QueryProgressDelegate queryProgressEvent, ref int count, bool openFilter = false)
        {
            // Every public search is gated on the Baidu key alone, so with a missing or "dont" key
            // even a Tianditu search gives null.
            if (string.IsNullOrEmpty(SystemConfig.BaiduBrowserKey) || SystemConfig.BaiduBrowserKey.Contains("dont"))
            {
                return null;
            }
            if (mapProvider == null) return null;
            // A polygon needs at least three points; fewer, or none, gives null before any
            // request. boundaries itself must not be null, as it is read directly.
            if (boundaries.PlanPoints == null || boundaries.PlanPoints.Count() < 3)
            {
                return null;
            }

            var blocks = POIPolygonSearchTool.CreateQueryRectangleByBlock(boundaries, mapProvider, blockLevel);
            // count is set, not added to: it becomes the number of query rectangles summed over
            // all blocks' Items, so the caller learns the size of the work before any request.
            count = blocks.Sum(m => m.Items.Count);

            // queryProgressEvent must be non-null here, since it is invoked directly, unlike in
            // the page methods which check it.
            queryProgressEvent(0, 0);
            RunPoiQuery = true;
            var pois = GetPoiByBlocks(useBaidu, keywords, blocks,  queryProgressEvent);
            // Only this search applies FilterPois to the whole result; the others rely on the
            // per-page id check that openFilter turns on.
            if (openFilter)
            {
                return FilterPois(pois);
            }
            else
            {
                return pois;
            }
        }
        #endregion

        #region 根据地区名称进行查询

        /// <summary>
        /// 根据地区 查询
        /// </summary>
        public List<Placemark> GetPoiByRegionName(bool useBaidu, string keywords, string regionName, QueryProgressDelegate queryProgressEvent, ref int count, bool openFilter = false)
        {
            if (string.IsNullOrEmpty(SystemConfig.BaiduBrowserKey) || SystemConfig.BaiduBrowserKey.Contains("dont"))
            {
                return null;
            }

            List<Placemark> result = null;
            // The search fills isRequestFull, but it is not passed back; only the list and count
            // reach the caller.
            bool isRequestFull = false;
            if(useBaidu)
                result = Baidu_QueryInBoundary(keywords, regionName, queryProgressEvent, ref isRequestFull, ref count, openFilter);

            else
                result = TianDiTu_QueryInBoundary(keywords, regionName, queryProgressEvent, ref isRequestFull, ref count, openFilter);
          
            return result;
        }
        #endregion

        #region 根据范围查询
        /// <summary>
        /// 根据边界查询Poi点
        /// </summary>
        public List<Placemark> GetPoiByRectangle(bool useBaidu, string keywords,  string rectangle, QueryProgressDelegate queryProgressEvent, ref int count, bool openFilter = false)
        {
            if (string.IsNullOrEmpty(SystemConfig.BaiduBrowserKey) || SystemConfig.BaiduBrowserKey.Contains("dont"))
            {
                return null;
            }

            List<Placemark> result = null;
            bool isRequestFull = false;
            if (useBaidu)
                result = Baidu_Boundary(keywords, rectangle, queryProgressEvent, ref isRequestFull, ref count, openFilter);
          
            else
                result = TianDiTu_QueryInRectangle(keywords, rectangle, queryProgressEvent, ref isRequestFull, ref count, openFilter);
           
            return result;
        }
        #endregion

        #region BaiDu
        /// <summary>
        /// The Baidu web-service key (ak) of the place searches.
        /// </summary>
        private string Baidu_GetBrowserKey()
        {
            return SystemConfig.BaiduBrowserKey;
        }
        #endregion

        #region 天地图
        /// <summary>
        /// The Tianditu key (tk) of the place searches: the user's own, else the program's.
        /// </summary>
        private string TianDiTu_GetBrowserKey()
        {
            return string.IsNullOrEmpty(ConstVar.TDT_USER_Key) ? ConstVar.TDT_OFFICIAL_Key : ConstVar.TDT_USER_Key;
        }
        #endregion

        #region Query
        /// <summary>
        /// One page (page pageIndex, from 0) of a Baidu place search in a region (regionName) or
        /// in a rectangle ("south,west,north,east"); null when the request failed or the service
        /// refused it. isRequestFull tells whether the page came back full with more places to
        /// follow; count grows by the places kept (with openFilter, a place whose uid came before
        /// is not kept again), and the progress is raised with it and the search's total.
        /// </summary>
        private List<Placemark> Baidu_QueryPage(string keywords, string regionName, string rectangle, string key, int pageIndex, QueryProgressDelegate queryProgressEvent, ref bool isRequestFull, ref int count, bool openFilter = false)
        {
            // Cleared first, so every null return also reports that no further page follows.
            isRequestFull = false;
            // A rectangle wins over a region when both are given; only the region form is encoded
            // and adds city_limit=true.
            string area = rectangle != null ? "bounds=" + rectangle : "region=" + Encode(regionName) + "&city_limit=true";
            // The invariant culture keeps the page size and index free of culture-specific
            // formatting; the rectangle text goes in as given, without Encode.
            JObject answer = GetJson(string.Format(CultureInfo.InvariantCulture, BaiduSearchUrlFormat, Encode(keywords), area, BaiduPageSize, pageIndex, key));
            // A missing answer, a missing status, or any status other than 0 gives null rather
            // than an empty list, so a caller can tell a failure from a page with no places.
            if (answer == null || answer.Value<int?>("status") != 0)
            {
                return null;
            }
            // A missing total counts as 0, which also makes isRequestFull false.
            int total = answer.Value<int?>("total") ?? 0;
            JArray results = answer["results"] as JArray ?? new JArray();
            List<Placemark> pois = new List<Placemark>();
            foreach (JObject item in results.OfType<JObject>())
            {
                // A search over a large region answers with the cities that have such places, not
                // with the places: they have no location.
                JObject location = item["location"] as JObject;
                if (location == null)
                {
                    continue;
                }
                string uid = item.Value<string>("uid");
                // Places without a uid are always kept, even with openFilter on, since there is
                // nothing to match them by.
                if (openFilter && !string.IsNullOrEmpty(uid))
                {
                    if (_baiduPoiSignature.ContainsKey(uid))
                    {
                        continue;
                    }
                    _baiduPoiSignature[uid] = true;
                }
                JObject detail = item["detail_info"] as JObject;
                // Baidu gives lat and lng as separate fields, and PointLatLng takes latitude
                // first.
                pois.Add(new Placemark
                {
                    Name = item.Value<string>("name"),
                    Address = item.Value<string>("address"),
                    Tel = item.Value<string>("telephone"),
                    Category = detail != null ? detail.Value<string>("tag") : null,
                    Point = new PointLatLng(location.Value<double>("lat"), location.Value<double>("lng")),
                });
            }
            // results.Count includes entries skipped for having no location or for being repeats,
            // so such a page still counts as full. With pages of 20 and a total of 45: page 0
            // holds 20 and 20 < 45, so it is full; page 1 gives 40 < 45, full; page 2 holds 5, not
            // full.
            isRequestFull = results.Count >= BaiduPageSize && (pageIndex + 1) * BaiduPageSize < total;
            // count is a running number of kept places across pages, so with skips it can stay
            // below the total reported with it.
            count += pois.Count;
            if (queryProgressEvent != null)
            {
                queryProgressEvent(count, total);
            }
            return pois;
        }

        /// <summary>
        /// One page of a Tianditu place search in a region (regionName: its name or code) or in a
        /// rectangle ("south,west,north,east"), as Baidu_QueryPage does it; with openFilter a
        /// place whose hotPointID came before is not kept again.
        /// </summary>
        private List<Placemark> TianDiTu_QueryPage(string keywords, string regionName, string rectangle, string key, int pageIndex, QueryProgressDelegate queryProgressEvent, ref bool isRequestFull, ref int count, bool openFilter = false)
        {
            isRequestFull = false;
            JObject post = new JObject();
            post["keyWord"] = keywords;
            // As in the Baidu page, a rectangle wins over a region.
            if (rectangle != null)
            {
                // The search in a view takes the rectangle as "west,south,east,north".
                string[] sides = rectangle.Split(',');
                post["queryType"] = "2";
                post["level"] = "18";
                // Example: "30,120,31,121" becomes "120,30,121,31". The rectangle needs at least
                // four comma-separated parts, or indexing throws.
                post["mapBound"] = string.Join(",", sides[1], sides[0], sides[3], sides[2]);
            }
            else
            {
                post["queryType"] = "12";
                post["specify"] = regionName;
            }
            // start is an item offset, not a page number: page 2 with pages of 10 starts at item
            // 20.
            post["start"] = (pageIndex * TianDiTuPageSize).ToString(CultureInfo.InvariantCulture);
            post["count"] = TianDiTuPageSize.ToString(CultureInfo.InvariantCulture);
            // The whole post is serialised without indentation and URL-encoded into the query
            // string together with the key.
            JObject answer = GetJson(string.Format(TianDiTuSearchUrlFormat, Encode(post.ToString(Formatting.None)), key));
            JObject status = answer != null ? answer["status"] as JObject : null;
            // Success is infocode 1000 inside a status object; anything else, or no status at all,
            // gives null.
            if (status == null || status.Value<int?>("infocode") != 1000)
            {
                return null;
            }
            int total;
            // The count arrives as a string; if it is missing or not an integer, total stays 0 and
            // no further page is reported.
            int.TryParse((string)answer["count"], NumberStyles.Integer, CultureInfo.InvariantCulture, out total);
            JArray items = answer["pois"] as JArray ?? new JArray();
            List<Placemark> pois = new List<Placemark>();
            foreach (JObject item in items.OfType<JObject>())
            {
                // "longitude,latitude" (or the two with a space between).
                string[] lonlat = (item.Value<string>("lonlat") ?? string.Empty).Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                double lng, lat;
                // Entries whose lonlat does not split into exactly two numbers are skipped;
                // "116.4, 39.9" gives two parts, because the empty piece between comma and space
                // is dropped.
                if (lonlat.Length != 2
                    || !double.TryParse(lonlat[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lng)
                    || !double.TryParse(lonlat[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lat))
                {
                    continue;
                }
                string id = item.Value<string>("hotPointID");
                if (openFilter && !string.IsNullOrEmpty(id))
                {
                    if (_mapPoisignature.ContainsKey(id))
                    {
                        continue;
                    }
                    _mapPoisignature[id] = true;
                }
                // The string gives longitude first and PointLatLng takes latitude first, hence the
                // swap of lat and lng.
                pois.Add(new Placemark
                {
                    Name = item.Value<string>("name"),
                    Address = item.Value<string>("address"),
                    Tel = item.Value<string>("phone"),
                    Category = item.Value<string>("typeName"),
                    Point = new PointLatLng(lat, lng),
                });
            }
            // As in the Baidu page, skipped entries still count toward a full page, and a zero
            // total never reports a further page.
            isRequestFull = items.Count >= TianDiTuPageSize && (pageIndex + 1) * TianDiTuPageSize < total;
            count += pois.Count;
            if (queryProgressEvent != null)
            {
                queryProgressEvent(count, total);
            }
            return pois;
        }
        #endregion
    }
}
