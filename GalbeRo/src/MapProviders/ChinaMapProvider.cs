/*
 * Wraps a remote WMTS service as a map provider that is configured at run time. Initialize
 * downloads the service's capabilities document while a progress form is shown. It then finds the
 * layer and tile matrix set named in the WMTSMapProviderSetting and takes the id, name, projection
 * and resource table from them. Only version 1.0.0 is accepted, and GetBounds and GetTileImage
 * check the same version string, so both depend on Initialize having completed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GalbeRo.Util;


namespace GalbeRo.MapProviders
{
    /// <summary>
    /// WMTS
    /// </summary>
    public class WMTSMapProvider : GalbeRoProvider, IDynamicProvider
    {

        #region IDynamicProvider 成员
        /// <summary>
        /// This is kept as the concrete type so Initialize can read the WMTS URL, layer and matrix
        /// set names.
        /// </summary>
        private WMTSMapProviderSetting setting;
        private CommonTypes.OGC.WMTS.WMTSGetCapabilities capabilities;
        private string version;
        private CommonTypes.OGC.WMTS.Layer wmtsLayer;
        private double dpi = 90.71428571428572d;
        private CommonTypes.OGC.WMTS.TileMatrixSet tileMatrixSet;
        private Guid id;
        private string name;
        private PureProjection projection;

        /// <summary>
        /// Holds the result of GetBounds and stays at its default until GetBounds runs for a 1.0.0
        /// service.
        /// </summary>
        private RectLatLng bounds;


        private WMTSMapProviderSetting Setting
        {
            get
            {
                return setting;
            }
            set
            {
                setting = value;
            }
        }

        private CommonTypes.OGC.WMTS.WMTSGetCapabilities Capabilities
        {
            get
            {
                return capabilities;
            }
            set
            {
                capabilities = value;
            }
        }

        private string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        public CommonTypes.OGC.WMTS.Layer WMTSLayer
        {
            get
            {
                return wmtsLayer;
            }
            set
            {
                wmtsLayer = value;
            }
        }
 

        private double DPI
        {
            get
            {
                return dpi;
            }
            set
            {
                dpi = value;
            }
        }

        private CommonTypes.OGC.WMTS.TileMatrixSet TileMatrixSet
        {
            get
            {
                return tileMatrixSet;
            }
            set
            {
                tileMatrixSet = value;
            }
        }




        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get
            {
                return null;
            }
        }

        public override PureProjection Projection
        {
            get { return projection; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return null; }
        }


		#endregion
        
        
	

		public WMTSMapProvider()
		{}

        /// <summary>
        /// Calls Initialize at once, so the network fetch and the progress form happen during
        /// construction.
        /// </summary>
        public WMTSMapProvider(DynamicProviderSetting setting)
        {
            Initialize(setting);
        }

        public void Initialize(DynamicProviderSetting setting)
        {
           // This is a direct cast, so a setting of any other DynamicProviderSetting type throws
           // InvalidCastException before the progress bar is shown.
           this.setting =(WMTSMapProviderSetting) setting;

           EventBus.Publish(EventConstants.PROGRESSBAR_SHOW, "", "");
           CommonTypes.OGC.WMTS.WMTSGetCapabilities getcapabilties;
           ProgBarForm frm = null;
           // The form is closed on both paths. On failure the bar is hidden, the message is logged
           // and the method returns with id, name, projection and version left as they were.
           try
           {
               frm = new ProgBarForm(0, 0, "WMTS取数据");
               frm.Show();
               getcapabilties = CommonTypes.OGC.WMTS.WMTSGetCapabilities.GetCapabilitiesByAsyn(this.setting.WMTSUrl);
               frm.Close();
           }
           catch (Exception e1)
           {
               if (frm != null) frm.Close();
               EventBus.Publish(EventConstants.PROGRESSBAR_HIDE, "", "");
               Log.Error(e1.Message);
               return;
           }
           // Hide is published only after the try block succeeds, because the catch path has
           // already hidden the bar and returned. Each path hides it exactly once.
           EventBus.Publish(EventConstants.PROGRESSBAR_HIDE, "", "");

            // A null result stops initialization the same way as a failure, but nothing is logged.
            if (getcapabilties == null)
            {
                  return;
            }

            // Capabilities and version are stored before the version check, so an unsupported
            // version is still recorded when the exception below is thrown.
            this.capabilities = getcapabilties;
            this.version = capabilities.version;
            // Matrix sets and layers are matched by exact identifier equality with the setting
            // strings.
            TileMatrixSet = capabilities.ContentsType.TileMatrixSet.Find(a => { return a.Identifier == this.setting.TileMatrixSet; });
            CommonTypes.OGC.WMTS.TileMatrixSetLink tileMatrixSetLink = capabilities.ContentsType.Layers.Find(f =>
                { return f.Identifier == this.setting.Layer; }).TileMatrixSetLink.Find(a =>
                    { return a.TileMatrixSet == this.setting.TileMatrixSet; });
            // The projection comes from the EPSG code of the matrix set's bounding-box CRS. With
            // no CRS it keeps its earlier value, which is null on a fresh provider.
            if (tileMatrixSet.BoundingBoxs.CRS != null) this.projection = PureProjection.FromEPSG((int)tileMatrixSet.BoundingBoxs.CRS.epsgCode);
            if (version == "1.0.0" )
            {

                CommonTypes.OGC.WMTS.Layer layer = capabilities.ContentsType.Layers.Find(f =>
                    { return f.Identifier == this.setting.Layer; });
                // The layer identifier supplies both the Guid, through GuidParseWithDefault, and
                // the display name.
                this.id = layer.Identifier.GuidParseWithDefault();
                this.name = layer.Identifier;
                // The table is keyed by resource type, so two resources of the same type make
                // ToDictionary throw ArgumentException.
                Dictionary<string, string> Resources = layer.Resources.ToDictionary(p => { return p.resourceType; }, p => p.Value);

                WMTSLayer = layer;
                resourceDic = Resources;
            }
            else
                throw new NotSupportedException("您选择的WMTS服务版本号是：" + version + "，暂不支持该版本号解析");

        }
        
        

        /// <summary>
        /// Returns the area covered by both the layer's WGS84 bounds and the matrix set's bounding
        /// box.
        /// </summary>
        public RectLatLng GetBounds()
        {
            if (version == "1.0.0" )
            {
                bounds = WMTSLayer.WGS84Bounds;
                // Corners are read as [0] = longitude and [1] = latitude: the rectangle is built
                // from (lat = Upper[1], lng = Lower[0]) with width Upper[0]-Lower[0] and height
                // Upper[1]-Lower[1], e.g. lower (100, 20) and upper (110, 30) give a 10 by 10
                // degree box whose top edge is at latitude 30.
                bounds.Intersect(new RectLatLng(TileMatrixSet.BoundingBoxs.UpperCorner[1], TileMatrixSet.BoundingBoxs.LowerCorner[0], TileMatrixSet.BoundingBoxs.UpperCorner[0] - TileMatrixSet.BoundingBoxs.LowerCorner[0], TileMatrixSet.BoundingBoxs.UpperCorner[1] - 
                    TileMatrixSet.BoundingBoxs.LowerCorner[1]));
            }
            // For any other version this returns whatever bounds already holds, which is the
            // default rectangle unless an earlier call set it.
            return bounds;
        }
        
        

        /// <summary>
        /// Always returns null, so no zoom level list is produced.
        /// </summary>
        public string GetLevelsStr()
        {
            return null;
        }


        /// <summary>
        /// Version is null on a provider whose Initialize returned early, so tile requests then
        /// throw NotSupportedException instead of returning an image.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            if (version == "1.0.0" )
                return GetTileImageUsingHttpWMTS1_0_0(pos, zoom);
            throw new NotSupportedException("您选择的WMTS服务版本号是：" + version + "，暂不支持该版本号解析");
        }
    }

    /// <summary>
    /// A plain property bag: values are stored as given, with no checks on the URL or the
    /// identifiers.
    /// </summary>
    public class WMTSMapProviderSetting : DynamicProviderSetting
    {
        private string wmts_url;
        private string layer;
        private string tilematrixSet;
        private double dpi = 90.71428571428572d;
        private CommonTypes.OGC.WMTS.WMTSTopLeftCornerOrder topLeftCornerOrder;


        public string WMTSUrl
        {
            get { return wmts_url; }
            set { wmts_url = value; }
        }

        public string Layer
        {
            get { return layer; }
            set { layer = value; }
        }

        public string TileMatrixSet
        {
            get { return tilematrixSet; }
            set { tilematrixSet = value; }
        }

      
        /// <summary>
        /// The attribute only tells designers and serializers the default; the field initializer
        /// above is what sets the starting value.
        /// </summary>
        [DefaultValue(90.71428571428572d)]
        public double DPI
        {
            get { return dpi; }
            set { dpi = value; }
        }

        public GalbeRo.CommonTypes.OGC.WMTS.WMTSTopLeftCornerOrder TopLeftCornerOrder
        {
            get { return topLeftCornerOrder; }
            set { topLeftCornerOrder = value; }
        }

    }
}
