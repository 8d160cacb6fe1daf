// Stand-in for the plug-in object of the Google Earth browser plug-in (GEPlugin), which no longer
// exists: it makes the KML objects the program asks for, holds the features on the globe and the
// flat view (View.cs). Options, layers, the sun and the navigation control are stored switches.
using System.Collections.Generic;
using FC.GEPluginCtrls;

namespace GEPlugin
{
    /// <summary>
    /// The plug-in: makes KML objects, holds the features on the globe and the view.
    /// </summary>
    public interface IGEPlugin
    {
        /// <summary>
        /// Altitude mode: altitudes count from the ground (here the plain globe at 0).
        /// </summary>
        int ALTITUDE_RELATIVE_TO_GROUND { get; }

        /// <summary>
        /// hitTest mode: what the screen point hits on the ground.
        /// </summary>
        int HIT_TEST_TERRAIN { get; }

        /// <summary>
        /// Screen coordinates in pixels from the left and top edges.
        /// </summary>
        int UNITS_PIXELS { get; }

        string LAYER_BORDERS { get; }

        string LAYER_BUILDINGS { get; }

        string LAYER_BUILDINGS_LOW_RESOLUTION { get; }

        string LAYER_ROADS { get; }

        string LAYER_TERRAIN { get; }

        string LAYER_TREES { get; }

        KmlCameraCoClass createCamera(string id);

        IKmlLinearRing createLinearRing(string id);

        /// <summary>
        /// A new placemark with the given id, no geometry and no style.
        /// </summary>
        IKmlPlacemark createPlacemark(string id);

        IKmlPoint createPoint(string id);

        IKmlPolygon createPolygon(string id);

        KmlStyleCoClass createStyle(string id);

        /// <summary>
        /// The features shown on the globe.
        /// </summary>
        IGEFeatureContainer getFeatures();

        GEGlobeCoClass getGlobe();

        KmlLayerRootCoClass getLayerRoot();

        GENavigationControlCoClass getNavigationControl();

        GEOptionsCoClass getOptions();

        GESunCoClass getSun();

        IGEView getView();
    }

    /// <summary>
    /// The plug-in of one GEWebBrowser. Ids given to geometries, styles and cameras are not kept:
    /// only placemark ids are ever read back.
    /// </summary>
    internal sealed class GEPluginCoClass : IGEPlugin
    {
        internal readonly GEViewCoClass View;
        internal readonly GEFeatureContainerCoClass Features;
        internal readonly GEGlobeCoClass Globe = new GEGlobeCoClass();
        internal readonly GEOptionsCoClass Options = new GEOptionsCoClass();
        private readonly KmlLayerRootCoClass layerRoot = new KmlLayerRootCoClass();
        private readonly GENavigationControlCoClass navigationControl = new GENavigationControlCoClass();
        private readonly GESunCoClass sun = new GESunCoClass();

        internal GEPluginCoClass(GEWebBrowser browser)
        {
            View = new GEViewCoClass(browser);
            Features = new GEFeatureContainerCoClass(browser);
        }

        public int ALTITUDE_RELATIVE_TO_GROUND
        {
            get { return 1; }
        }

        public int HIT_TEST_TERRAIN
        {
            get { return 1; }
        }

        public int UNITS_PIXELS
        {
            get { return 0; }
        }

        public string LAYER_BORDERS
        {
            get { return "borders"; }
        }

        public string LAYER_BUILDINGS
        {
            get { return "buildings"; }
        }

        public string LAYER_BUILDINGS_LOW_RESOLUTION
        {
            get { return "buildings_low_resolution"; }
        }

        public string LAYER_ROADS
        {
            get { return "roads"; }
        }

        public string LAYER_TERRAIN
        {
            get { return "terrain"; }
        }

        public string LAYER_TREES
        {
            get { return "trees"; }
        }

        public KmlCameraCoClass createCamera(string id)
        {
            return new KmlCameraCoClass();
        }

        public IKmlLinearRing createLinearRing(string id)
        {
            return new KmlLinearRingCoClass();
        }

        public IKmlPlacemark createPlacemark(string id)
        {
            return new KmlPlacemarkCoClass(id);
        }

        public IKmlPoint createPoint(string id)
        {
            return new KmlPointCoClass();
        }

        public IKmlPolygon createPolygon(string id)
        {
            return new KmlPolygonCoClass();
        }

        public KmlStyleCoClass createStyle(string id)
        {
            return new KmlStyleCoClass();
        }

        public IGEFeatureContainer getFeatures()
        {
            return Features;
        }

        public GEGlobeCoClass getGlobe()
        {
            return Globe;
        }

        public KmlLayerRootCoClass getLayerRoot()
        {
            return layerRoot;
        }

        public GENavigationControlCoClass getNavigationControl()
        {
            return navigationControl;
        }

        public GEOptionsCoClass getOptions()
        {
            return Options;
        }

        public GESunCoClass getSun()
        {
            return sun;
        }

        public IGEView getView()
        {
            return View;
        }
    }

    /// <summary>
    /// The globe, as a target of mouse event listeners.
    /// </summary>
    public sealed class GEGlobeCoClass
    {
    }

    /// <summary>
    /// The plug-in's options: stored switches (1 on, 0 off). Mouse navigation (on at the start)
    /// lets a drag move the view and the wheel zoom it; the others change nothing in the view.
    /// </summary>
    public sealed class GEOptionsCoClass
    {
        internal int MouseNavigationEnabled = 1;
        private int atmosphereVisibility;
        private int gridVisibility;
        private int statusBarVisibility;

        public int getMouseNavigationEnabled()
        {
            return MouseNavigationEnabled;
        }

        public void setMouseNavigationEnabled(int enabled)
        {
            MouseNavigationEnabled = enabled;
        }

        public void setAtmosphereVisibility(int visibility)
        {
            atmosphereVisibility = visibility;
        }

        public void setGridVisibility(int visibility)
        {
            gridVisibility = visibility;
        }

        public void setStatusBarVisibility(int visibility)
        {
            statusBarVisibility = visibility;
        }
    }

    /// <summary>
    /// The plug-in's layers (borders, roads, buildings, terrain, trees): stored switches; the flat
    /// view draws none of them.
    /// </summary>
    public sealed class KmlLayerRootCoClass
    {
        private readonly Dictionary<string, int> enabled = new Dictionary<string, int>();

        public void enableLayerById(string id, int enable)
        {
            enabled[id] = enable;
        }
    }

    /// <summary>
    /// The on-screen navigation control: its visibility is stored, nothing is drawn.
    /// </summary>
    public sealed class GENavigationControlCoClass
    {
        private int visibility;

        public void setVisibility(int visibility)
        {
            this.visibility = visibility;
        }
    }

    /// <summary>
    /// The sun lighting: its visibility is stored, nothing is drawn.
    /// </summary>
    public sealed class GESunCoClass
    {
        private int visibility;

        public void setVisibility(int visibility)
        {
            this.visibility = visibility;
        }
    }
}
