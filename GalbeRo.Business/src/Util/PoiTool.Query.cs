using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using GalbeRo.MapProviders;
using Newtonsoft.Json.Linq;

namespace GalbeRo.Business.Util
{
    /// <summary>
    /// The place searches behind the POI queries: a search page after page (Baidu or Tianditu),
    /// the blocks of a large area one after another, and the repeats dropped.
    /// </summary>
    public partial class PoiTool
    {
        /// <summary>
        /// The Baidu place search: {0} the keywords, {1} the area ("region=..." or
        /// "bounds=south,west,north,east"), {2} places a page, {3} the page from 0, {4} the key.
        /// </summary>
        private const string BaiduSearchUrlFormat = "http://api.map.baidu.com/place/v2/search?query={0}&{1}&scope=2&page_size={2}&page_num={3}&output=json&ak={4}";

        /// <summary>
        /// The Tianditu place search: {0} the search as JSON, {1} the key.
        /// </summary>
        private const string TianDiTuSearchUrlFormat = "http://api.tianditu.gov.cn/v2/search?postStr={0}&type=query&tk={1}";

        /// <summary>
        /// The most places a Baidu page holds.
        /// </summary>
        private const int BaiduPageSize = 20;

        /// <summary>
        /// The places asked for in a Tianditu page.
        /// </summary>
        private const int TianDiTuPageSize = 100;

        /// <summary>
        /// A page of a place search (Baidu_QueryPage, TianDiTu_QueryPage).
        /// </summary>
        private delegate List<Placemark> PageQuery(string keywords, string regionName, string rectangle, string key, int pageIndex, QueryProgressDelegate queryProgressEvent, ref bool isRequestFull, ref int count, bool openFilter);

        /// <summary>
        /// The places of a Baidu search in a region.
        /// </summary>
        private List<Placemark> Baidu_QueryInBoundary(string keywords, string regionName, QueryProgressDelegate queryProgressEvent, ref bool isRequestFull, ref int count, bool openFilter)
        {
            return QueryPages(Baidu_QueryPage, Baidu_GetBrowserKey(), keywords, regionName, null, queryProgressEvent, ref isRequestFull, ref count, openFilter);
        }

        /// <summary>
        /// The places of a Baidu search in a rectangle ("south,west,north,east").
        /// </summary>
        private List<Placemark> Baidu_Boundary(string keywords, string rectangle, QueryProgressDelegate queryProgressEvent, ref bool isRequestFull, ref int count, bool openFilter)
        {
            return QueryPages(Baidu_QueryPage, Baidu_GetBrowserKey(), keywords, null, rectangle, queryProgressEvent, ref isRequestFull, ref count, openFilter);
        }

        /// <summary>
        /// The places of a Tianditu search in a region.
        /// </summary>
        private List<Placemark> TianDiTu_QueryInBoundary(string keywords, string regionName, QueryProgressDelegate queryProgressEvent, ref bool isRequestFull, ref int count, bool openFilter)
        {
            return QueryPages(TianDiTu_QueryPage, TianDiTu_GetBrowserKey(), keywords, regionName, null, queryProgressEvent, ref isRequestFull, ref count, openFilter);
        }

        /// <summary>
        /// The places of a Tianditu search in a rectangle ("south,west,north,east").
        /// </summary>
        private List<Placemark> TianDiTu_QueryInRectangle(string keywords, string rectangle, QueryProgressDelegate queryProgressEvent, ref bool isRequestFull, ref int count, bool openFilter)
        {
            return QueryPages(TianDiTu_QueryPage, TianDiTu_GetBrowserKey(), keywords, null, rectangle, queryProgressEvent, ref isRequestFull, ref count, openFilter);
        }

        /// <summary>
        /// The places of a search, page after page while a page comes back full and the query
        /// is not stopped (RunPoiQuery); a failed page ends it with the places found so far.
        /// </summary>
        private List<Placemark> QueryPages(PageQuery page, string key, string keywords, string regionName, string rectangle, QueryProgressDelegate queryProgressEvent, ref bool isRequestFull, ref int count, bool openFilter)
        {
            List<Placemark> pois = new List<Placemark>();
            int pageIndex = 0;
            do
            {
                List<Placemark> found = page(keywords, regionName, rectangle, key, pageIndex++, queryProgressEvent, ref isRequestFull, ref count, openFilter);
                if (found == null)
                {
                    break;
                }
                pois.AddRange(found);
            }
            while (isRequestFull && RunPoiQuery);
            return pois;
        }

        /// <summary>
        /// The places of every rectangle of the blocks, block after block until the query is
        /// stopped (RunPoiQuery); the total progress (in per cent of the blocks) is raised after
        /// each block.
        /// </summary>
        private List<Placemark> GetPoiByBlocks(bool useBaidu, string keywords, List<POIQueryBlock> blocks, QueryProgressDelegate queryProgressEvent)
        {
            List<Placemark> pois = new List<Placemark>();
            int found = 0;
            bool isRequestFull = false;
            for (int i = 0; i < blocks.Count && RunPoiQuery; i++)
            {
                foreach (string rectangle in blocks[i].Items)
                {
                    if (!RunPoiQuery)
                    {
                        break;
                    }
                    pois.AddRange(useBaidu
                        ? Baidu_Boundary(keywords, rectangle, queryProgressEvent, ref isRequestFull, ref found, false)
                        : TianDiTu_QueryInRectangle(keywords, rectangle, queryProgressEvent, ref isRequestFull, ref found, false));
                }
                POITotalProgressDelegate totalProgress = POITotalProgressEvent;
                if (totalProgress != null)
                {
                    totalProgress((i + 1) * 100 / blocks.Count);
                }
            }
            return pois;
        }

        /// <summary>
        /// The places without repeats: a place of the same name at the same point as one before it
        /// is dropped (neighbouring blocks find the places on their common side twice).
        /// </summary>
        private List<Placemark> FilterPois(List<Placemark> pois)
        {
            HashSet<string> seen = new HashSet<string>();
            return pois.Where(p => seen.Add(string.Format(CultureInfo.InvariantCulture, "{0}|{1:R}|{2:R}", p.Name, p.Point.Lat, p.Point.Lng))).ToList();
        }

        private static string Encode(string text)
        {
            return HttpUtility.UrlEncode(text ?? string.Empty, Encoding.UTF8);
        }

        /// <summary>
        /// The JSON answer at url, fetched through the program's proxy setting with the map
        /// sources' timeout; null when the request failed or the answer is not JSON.
        /// </summary>
        private static JObject GetJson(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                if (GalbeRoProvider.WebProxy != null)
                {
                    request.Proxy = GalbeRoProvider.WebProxy;
                }
                if (GalbeRoProvider.TimeoutMs > 0)
                {
                    request.Timeout = GalbeRoProvider.TimeoutMs;
                    request.ReadWriteTimeout = GalbeRoProvider.TimeoutMs;
                }
                if (!string.IsNullOrEmpty(GalbeRoProvider.UserAgent))
                {
                    request.UserAgent = GalbeRoProvider.UserAgent;
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return JObject.Parse(reader.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                LogUtil.Log(url, ex);
                return null;
            }
        }
    }
}
