using GEPlugin;

namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    /// <summary>
    /// Small jobs on the Google Earth plug-in shared by the Google Earth tab and its tools: the view
    /// of China, the default area style, dragging on and off, and finding or deleting a placemark
    /// by its id.
    /// </summary>
    public static class GoogleEarthUtil
    {
        /// <summary>
        /// Looks straight down at the middle of China from 5000 km, so the whole country is in view.
        /// </summary>
        public static void ZoomToChina(IGEPlugin ge)
        {
            KmlLookAtCoClass lookAt = ge.getView().copyAsLookAt(ge.ALTITUDE_RELATIVE_TO_GROUND);
            lookAt.setLatitude(33.231954);
            lookAt.setLongitude(106.8368);
            lookAt.setRange(5000000);
            lookAt.setTilt(0);
            lookAt.setHeading(0);
            ge.getView().setAbstractView(lookAt);
        }

        /// <summary>
        /// A new style for a drawn area: a 2-pixel blue outline and no fill, so the map under the
        /// area stays visible.
        /// </summary>
        public static IKmlStyle GetDefaultPolyStyle(IGEPlugin ge)
        {
            KmlStyleCoClass style = ge.createStyle("");
            KmlLineStyleCoClass lineStyle = style.getLineStyle();
            lineStyle.setWidth(2.0f);
            lineStyle.getColor().setA(255);
            lineStyle.getColor().setR(0);
            lineStyle.getColor().setG(0);
            lineStyle.getColor().setB(255);
            style.getPolyStyle().setFill(0);
            return style;
        }

        /// <summary>
        /// Stops the mouse moving the view, so a press on the globe can edit or draw instead.
        /// </summary>
        public static void DisableDrag(IGEPlugin ge)
        {
            ge.getOptions().setMouseNavigationEnabled(0);
        }

        /// <summary>
        /// Lets the mouse move the view again.
        /// </summary>
        public static void EnableDrag(IGEPlugin ge)
        {
            ge.getOptions().setMouseNavigationEnabled(1);
        }

        /// <summary>
        /// The id of the feature a mouse event reached ("" for the globe itself).
        /// </summary>
        public static string GetID(KmlMouseEventCoClass mouseEvent)
        {
            if (mouseEvent == null || mouseEvent.getId() == null)
            {
                return string.Empty;
            }
            return mouseEvent.getId();
        }

        /// <summary>
        /// The placemark on the globe with that id, or null.
        /// </summary>
        public static IKmlPlacemark GetPlaceMark(IGEPlugin ge, string id)
        {
            IKmlObjectList children = ge.getFeatures().getChildNodes();
            for (int i = 0; i < children.getLength(); i++)
            {
                IKmlPlacemark placeMark = children.item(i) as IKmlPlacemark;
                if (placeMark != null && placeMark.getId() == id)
                {
                    return placeMark;
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the feature with that id off the globe; nothing happens when there is none.
        /// </summary>
        public static void Delete(IGEPlugin ge, string id)
        {
            IGEFeatureContainer features = ge.getFeatures();
            IKmlObjectList children = features.getChildNodes();
            for (int i = children.getLength() - 1; i >= 0; i--)
            {
                IKmlFeature feature = children.item(i) as IKmlFeature;
                if (feature != null && feature.getId() == id)
                {
                    features.removeChild(feature);
                }
            }
        }
    }
}
