#region using

using GalbeRo.CommonUtil;
using GalbeRo.Core;
using GalbeRo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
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
        /// Static, so one flag is shared by every PoiTool instance and every running query.
        /// </summary>
        public static bool RunPoiQuery = true;

        #region Construct

        public event POITotalProgressDelegate POITotalProgressEvent;

        private readonly string _tianDiTuFilterKey = "country";

        private string _lastRectangle;

        private List<string> _lastKeywords = new List<string>();

        private int _lastTotal = 0;

        private Dictionary<string, bool> _mapPoisignature = new Dictionary<string, bool>();

        private Dictionary<string, bool> _baiduPoiSignature = new Dictionary<string, bool>();

        private POITotalProgressDelegate mPOITotalProgressEvent;
        public PoiTool()
        {
            // With no usable Baidu browser key (empty, or containing "dont"), the constructor
            // leaves RunPoiQuery as it was.
            if (string.IsNullOrEmpty(SystemConfig.BaiduBrowserKey) || SystemConfig.BaiduBrowserKey.Contains("dont"))
            {
                return;
            }
            RunPoiQuery = true;
        }
        #endregion

        #region 根据分块进行查询
        public List<Placemark> GetPoiByBlocks(POIQueryManufacturer manufacturer, string keywords, GalbeRoProvider mapProvider, MapRoute boundaries, int blockLevel, QueryProgressDelegate queryProgressEvent, ref int count, bool openFilter = false)
        {
            // The same key check guards every public query method; a failed check returns null,
            // not an empty list.
            if (string.IsNullOrEmpty(SystemConfig.BaiduBrowserKey) || SystemConfig.BaiduBrowserKey.Contains("dont"))
            {
                return null;
            }
            if (mapProvider == null) return null;
            // At least three plan points are needed to enclose an area to split into blocks.
            if (boundaries.PlanPoints == null || boundaries.PlanPoints.Count() < 3)
            {
                return null;
            }

            var blocks = POIPolygonSearchTool.CreateQueryRectangleByBlock(boundaries, mapProvider, blockLevel);
            // Count is the total number of items over all blocks. It is written back through ref
            // before querying so the caller knows the full workload.
            count = blocks.Sum(m => m.Items.Count);

            // Reported at progress zero, before any block is queried.
            queryProgressEvent("共子分块" + blocks.Count + "个，总共" + count + "项", 0, 0, false);
            // The flag is set back to true before each run, because the shared static value may
            // have been set to false by an earlier or other query.
            RunPoiQuery = true;
            var pois = GetPoiByBlocks(manufacturer, keywords, blocks,  queryProgressEvent);
            // Results are filtered only on request; otherwise the raw block results are returned.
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
        public List<Placemark> GetPoiByRegionName(POIQueryManufacturer manufacturer, string keywords, string regionName, QueryProgressDelegate queryProgressEvent, ref bool isRequestFull, ref int count, bool openFilter = false)
        {
            if (string.IsNullOrEmpty(SystemConfig.BaiduBrowserKey) || SystemConfig.BaiduBrowserKey.Contains("dont"))
            {
                return null;
            }

            List<Placemark> result = null;
            // Any manufacturer other than BaiDu is sent to TianDiTu.
            if(manufacturer == POIQueryManufacturer.BaiDu)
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
        public List<Placemark> GetPoiByRectangle(POIQueryManufacturer manufacturer, string keywords,  string rectangle, QueryProgressDelegate queryProgressEvent, ref bool isRequestFull, ref int count, bool openFilter = false)
        {
            if (string.IsNullOrEmpty(SystemConfig.BaiduBrowserKey) || SystemConfig.BaiduBrowserKey.Contains("dont"))
            {
                return null;
            }

            List<Placemark> result = null;
            // The rectangle string is passed through unchanged to whichever service is chosen; as
            // above, anything not BaiDu uses TianDiTu.
            if (manufacturer == POIQueryManufacturer.BaiDu)
                result = Baidu_Boundary(keywords, rectangle, queryProgressEvent, ref isRequestFull, ref count, openFilter);
          
            else
                result = TianDiTu_QueryInRectangle(keywords, rectangle, queryProgressEvent, ref isRequestFull, ref count, openFilter);
           
            return result;
        }
        #endregion

        #region BaiDu
        private string Baidu_GetBrowserKey()
        {
            return null;
        }
        #endregion

        #region 天地图
        private string TianDiTu_GetBrowserKey()
        {
            return null;
        }
        #endregion

        #region Query
        private List<Placemark> Baidu_QueryPage(string keywords, string regionName, string rectangle, string key, int pageIndex, QueryProgressDelegate queryProgressEvent, ref bool isRequestFull, ref int count, bool openFilter = false)
        {
            return null;
        }

        private List<Placemark> TianDiTu_QueryPage(string keywords, string regionName, string rectangle, string key, int pageIndex, QueryProgressDelegate queryProgressEvent, ref bool isRequestFull, ref int count, bool openFilter = false)
        {
            return null;
        }
        #endregion
    }
}
