// Stand-in for the event arguments, enums and helpers of FC.GEPluginCtrls, the Windows Forms host
// of the Google Earth browser plug-in, which no longer exists.
using System;
using GEPlugin;

namespace FC.GEPluginCtrls
{
    /// <summary>
    /// An event of the plug-in: its name in Data ("click", "mousedown", "viewchangeend"...) and,
    /// for a mouse event, the event object in ApiObject (null otherwise).
    /// </summary>
    public class GEEventArgs : EventArgs
    {
        internal GEEventArgs(KmlMouseEventCoClass apiObject, string data)
        {
            ApiObject = apiObject;
            Data = data;
        }

        public KmlMouseEventCoClass ApiObject { get; private set; }

        public string Data { get; private set; }
    }

    /// <summary>
    /// The events a listener can be added for.
    /// </summary>
    public enum EventId
    {
        Click,
        DblClick,
        MouseDown,
        MouseMove,
        MouseUp,
        MouseOut,
        ViewChange,
        PLUGIN_EVENT_MOUSEDOWN,
        PLUGIN_EVENT_MOUSEOVER,
        PLUGIN_EVENT_MOUSEOUT
    }

    /// <summary>
    /// Which body the plug-in shows; the flat view draws no imagery whichever it is.
    /// </summary>
    public enum ImageryBase
    {
        Earth
    }

    public static class GEHelpers
    {
        /// <summary>
        /// Takes every feature off the globe of the plug-in ge (an IGEPlugin).
        /// </summary>
        public static void RemoveAllFeatures(object ge)
        {
            IGEFeatureContainer features = ((IGEPlugin)ge).getFeatures();
            IKmlObjectList children = features.getChildNodes();
            while (children.getLength() > 0)
            {
                features.removeChild((IKmlFeature)children.item(children.getLength() - 1));
            }
        }
    }
}
