/*
 * Supplies a Web Mercator overlay of world water features. A static constructor creates the one
 * Instance through the private constructor, which sets a five-slot URL template and a referer.
 * GetTileImage hands each request unchanged to GeoQMapProviderBase.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 世界水系叠加图层NED。WebMercator投影 
    /// </summary>
    public class WorldHydroMapProvider : GeoQMapProviderBase
    {
        public static readonly WorldHydroMapProvider Instance;

        /// <summary>
        /// Fixed identity returned by Id, so it stays the same across runs.
        /// </summary>
        readonly Guid id = new Guid("07f8ec05-e014-4902-11e8-6ee8ec0b2170");
        readonly string urlFormat;
        readonly string referer;
         
        WorldHydroMapProvider()
        {
            //  http://{0}.geovisearth.com/v1/vector/world-hydro-utf8-eh4/{z}/{x}/{y}.pbf?token={1}
            urlFormat = "http://{0}.geovisearth.com/v1/vector/world-hydro-utf8-eh4/{1}/{2}/{3}.pbf?token={4}";
            referer = "http://www.geovisearth.com/examples/v3/map.html";
        }

        static WorldHydroMapProvider()
        {
            Instance = new WorldHydroMapProvider();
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
            get { return "世界水系  (EPSG:3857)"; }
        }

        public override string CnName
        {
            get { return "世界水系"; }
        }

        #endregion


        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return base.GetTileImage(pos, zoom);
        }
    }
}
