/*
 * Adds a Web Mercator overlay that shows administrative boundary lines together with their labels.
 * A static constructor builds the single Instance through the private constructor. Identity and
 * display names come from fixed values, and tile requests go straight to GeoQMapProviderBase.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 行政区划分界线叠加图层。WebMercator投影 
    /// 功能:显示每一级行政区划的边界线和注记
    /// </summary>
    public class AdministrativeDivisionBoundaryAndLabelMapProvider : GeoQMapProviderBase
    {
        public static readonly AdministrativeDivisionBoundaryAndLabelMapProvider Instance;

        readonly Guid id = new Guid("55dcc627-e5a4-42e3-8fa6-3a4d3afa7342");
        readonly string urlFormat;
        readonly string referer;

        AdministrativeDivisionBoundaryAndLabelMapProvider()
        {
            // http://{0}.geovisearth.com/v1/vector/guanjie-poly-label-region/{z}/{x}/{y}.pbf?token={1}
            urlFormat = "http://{0}.geovisearth.com/v1/vector/guanjie-poly-label-region/{1}/{2}/{3}.pbf?token={4}";
            referer = "http://www.geovisearth.com/examples/v3/map.html";
        }

        static AdministrativeDivisionBoundaryAndLabelMapProvider()
        {
            Instance = new AdministrativeDivisionBoundaryAndLabelMapProvider();
        }


        #region AZProvider Members

        public override Guid Id
        {
            get
            {
                return id;
            }
        }


        public override string Name
        {
            get { return "行政区划线和名称 VECTOR (EPSG:3857)"; }
        }

        public override string CnName
        {
            get { return "行政区划线和名称"; }
        }

        #endregion


        /// <summary>
        /// Delegates unchanged to GeoQMapProviderBase, so projection, address building and download
        /// all come from the base class.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return base.GetTileImage(pos, zoom);
        }
    }
}
