/*
 * Supplies a Web Mercator overlay of administrative division names. The private constructor fills
 * the URL template and referer, and the static constructor stores the one object in Instance.
 * GetTileImage leaves tile fetching to GeoQMapProviderBase.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 行政区划注记叠加图层NED。WebMercator投影 
    /// </summary>
    public class AdministrativeDivisionLabelMapProvider : GeoQMapProviderBase
    {
        /// <summary>
        /// Created once in the static constructor; because the constructor is private, outside code
        /// can reach the provider only through this field.
        /// </summary>
        public static readonly AdministrativeDivisionLabelMapProvider Instance;

        readonly Guid id = new Guid("a0a0c0c9-9959-4a00-1151-af3935d04f23");
        readonly string urlFormat;
        readonly string referer;
         
        AdministrativeDivisionLabelMapProvider()
        {
            //  http://{0}.geovisearth.com/v1/vector/admins-poly-label-3857/{z}/{x}/{y}.pbf?token={1}
            urlFormat = "http://{0}.geovisearth.com/v1/vector/admins-poly-label-3857/{1}/{2}/{3}.pbf?token={4}";
            referer = "http://www.geovisearth.com/examples/v3/map.html";
        }

        static AdministrativeDivisionLabelMapProvider()
        {
            Instance = new AdministrativeDivisionLabelMapProvider();
        }


        #region AZProvider Members

        public override Guid Id
        {
            get
            {
                return id;
            }
        }


        /// <summary>
        /// Name carries an EPSG:3857 suffix naming the projection, while CnName returns the same
        /// label without it.
        /// </summary>
        public override string Name
        {
            get { return "行政区划名称  (EPSG:3857)"; }
        }

        public override string CnName
        {
            get { return "行政区划名称"; }
        }

        #endregion


        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return base.GetTileImage(pos, zoom);
        }
    }
}
