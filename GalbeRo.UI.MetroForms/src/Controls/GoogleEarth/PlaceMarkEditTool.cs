/*
 * Lets the user reshape a polygon placemark on a Google Earth plugin globe by dragging marker
 * points placed on its vertices. Edit or EdiCoordArray puts one node placemark on each vertex, or
 * on two opposite corners for a rectangle, and registers mouse listeners on each node. The
 * browser's KML event handler tracks which node is hovered and moves that node on mouse-down.
 * After a move it rebuilds the edited polygon's outer ring from the shared coordinate array.
 * UnEdit removes every node mark by its ID prefix.
 */
using System;
using System.Collections.Generic;
using FC.GEPluginCtrls;
using GEPlugin;
using System.Windows.Forms;
namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    public class PlaceMarkEditTool
    {
        /// <summary>
        /// Every node mark's ID starts with this prefix. UnEdit and the mouse-over handler rely on
        /// it to tell node marks apart from other features.
        /// </summary>
        const string NODEMARK_ID = "PlaceMarkEditTool_NODE_MARK_";
        /// <summary>
        /// Read from the browser on each access, not cached.
        /// </summary>
        public IGEPlugin GE { get { return geWebBrowser.Plugin; } }

        #region Fields
        bool _activated = false;

        GEWebBrowser geWebBrowser;
        #endregion

        /// <summary>
        /// Edits placemarks on the globe of browser; its KML events move the nodes.
        /// </summary>
        public PlaceMarkEditTool(GEWebBrowser browser)
        {
            geWebBrowser = browser;
            geWebBrowser.KmlEvent += new EventHandler<GEEventArgs>(geWebBrowser_KmlEvent);
        }

        public void Activate()
        {
            _activated = true;
        }

        public void UnActivate()
        {
            _activated = false;
        }
        GoogleEarthGeometryType cureentPlaceMarkGeoType;

        #region Edit  -- 编辑指定的图形
        /// <summary>
        /// 编辑地图对象
        /// </summary>
        public void Edit(IKmlPlacemark placeMark, GoogleEarthGeometryType geoType)
        {
            // The placemark and type are stored even when the geometry is not a polygon, in which
            // case no nodes are created.
            currentEditPlaceMark = placeMark;
            cureentPlaceMarkGeoType = geoType;
            IKmlGeometry geometry = placeMark.getGeometry();

            if (geometry is IKmlPolygon)
            {
                IKmlPolygon polygon = geometry as IKmlPolygon;
                this.EdiCoordArray(AMKmlCoordArray.FromIKmlPolygon(polygon));
            }
        }

        public void EdiCoordArray(AMKmlCoordArray coordArray)
        {
            currentCoordArray = coordArray;
            // A rectangle's ring holds four corners. Only corners 0 and 2 are kept, which are
            // diagonally opposite, and convertCoordsToPolygon rebuilds the other two from their
            // bounds.
            if (cureentPlaceMarkGeoType == GoogleEarthGeometryType.RECTANGLE)
            {
                AMKmlCoordArray arr = new AMKmlCoordArray();
                arr.Push(coordArray.Get(0));
                arr.Push(coordArray.Get(2));

                currentCoordArray = arr;
            }
            nodeMarks = new List<IKmlPlacemark>();
            for (int i = 0; i < currentCoordArray.GetLength(); i++)
            {
                // The ID ends in "_" plus the vertex index, for example "…_3" for the fourth
                // vertex. The mouse-down handler splits on '_' and parses the last field to find
                // the coordinate to update. This works because the default Guid format uses
                // hyphens, not underscores.
                IKmlPlacemark nodeMark = GE.createPlacemark(string.Format("{0}{1}_{2}", NODEMARK_ID, Guid.NewGuid(), i));
                IKmlPoint point = GE.createPoint(Guid.NewGuid().ToString());

                point.setLatitude(currentCoordArray.Get(i).Latitude);
                point.setLongitude(currentCoordArray.Get(i).Longtitude);
                point.setAltitude(currentCoordArray.Get(i).Altitude);


                nodeMark.setGeometry(point);
                nodeMark.setStyleSelector(this.GetDefaultNodeStyle());

                GE.getFeatures().appendChild(nodeMark);
                // These three events drive the handler below. UnEdit must remove the same three.
                geWebBrowser.AddEventListener(nodeMark, EventId.PLUGIN_EVENT_MOUSEOVER, null, false);
                geWebBrowser.AddEventListener(nodeMark, EventId.PLUGIN_EVENT_MOUSEOUT, null, false);
                geWebBrowser.AddEventListener(nodeMark, EventId.PLUGIN_EVENT_MOUSEDOWN, null, false);
            }
        }
        #endregion

        #region geWebBrowser_KmlEvent  --  geWebBrowser事件响应
        void geWebBrowser_KmlEvent(object sender, GEEventArgs e)
        {
            // Only the mouse-over branch uses this ID.
            string nodeId = GoogleEarthUtil.GetID(e.ApiObject);

            if (e.Data == RuntimeEventName.PluginMouseDown)
            {
                // A drag only moves a node that the mouse-over branch has already selected. With
                // no hovered node, a mouse-down does nothing.
                if (currentNode != null)
                {
                    IKmlPoint nodePoint = currentNode.getGeometry() as IKmlPoint;
                    // The node marker, the matching entry in currentCoordArray and then the
                    // polygon are all updated to the event's position, in that order.
                    nodePoint.setLatLngAlt(e.ApiObject.getLatitude(), e.ApiObject.getLongitude(), e.ApiObject.getAltitude());
                    string[] fields = currentNode.getId().Split('_');
                    int index = int.Parse(fields[fields.Length - 1]);
                    AMKmlCoord ml = currentCoordArray.Get(index);
                    ml.Latitude = e.ApiObject.getLatitude();
                    ml.Longtitude = e.ApiObject.getLongitude();
                    ml.Altitude = e.ApiObject.getAltitude();
                    this.convertCoordsToPolygon();
                }
            }
            else if (e.Data == RuntimeEventName.PluginEventMouseOver) //显示编辑图形的节点
            {
                if (nodeId.StartsWith(NODEMARK_ID))
                {
                    IKmlPlacemark nodeMark = GoogleEarthUtil.GetPlaceMark(GE, nodeId);
                    if (nodeMark == null)
                        return;
                    // The first node hovered becomes selected and is drawn red. A later hover
                    // swaps the highlight only when the hovered ID differs from the edited
                    // placemark's ID.
                    if (currentNode == null)
                    {
                        currentNode = nodeMark;
                        currentNode.setStyleSelector(this.GetSelectedNodeStyle());
                    }
                    else if (!currentEditPlaceMark.getId().Equals(nodeId))
                    {
                        currentNode.setStyleSelector(this.GetDefaultNodeStyle());
                        currentNode = nodeMark;
                        currentNode.setStyleSelector(this.GetSelectedNodeStyle());
                    }
                    // Dragging the globe is turned off while over a node, so a press moves the
                    // node instead of panning the view. Mouse-out turns it back on.
                    GoogleEarthUtil.DisableDrag(GE);
                }
                return;
            }
            else if (e.Data == RuntimeEventName.PluginEventMouseOut)
            {
                if (currentNode != null)
                {
                    currentNode.setStyleSelector(this.GetDefaultNodeStyle());
                }
                // Cleared even when already null, so the next mouse-down after leaving a node has
                // no effect.
                currentNode = null;
                GoogleEarthUtil.EnableDrag(GE);
            }
        }
        #endregion

        #region GetDefaultNodeStyle -- 获取节点图形样式
        IKmlStyle GetDefaultNodeStyle()
        {
            // A new style is created on each call. This one sets the icon colour to blue, with B =
            // 255 and R = G = 0.
            KmlStyleCoClass style = GE.createStyle("");
            style.getIconStyle().getColor().setB(255);
            style.getIconStyle().getColor().setR(0);
            style.getIconStyle().getColor().setG(0);

            return style;
        }
        #endregion

        #region GetSelectedNodeStyle  编辑图形的选中状态的图形样式
        IKmlStyle GetSelectedNodeStyle()
        {
            // The selected node is drawn red, with R = 255 and B = G = 0.
            KmlStyleCoClass style = GE.createStyle("");
            style.getIconStyle().getColor().setB(0);
            style.getIconStyle().getColor().setR(255);
            style.getIconStyle().getColor().setG(0);

            return style;
        }
        #endregion

        #region UnEdit  -- 取消编辑状态
        /// <summary>
        /// 取消编辑状态
        /// </summary>
        public void UnEdit()
        {

            // Only the edited placemark is cleared here. The coordinate array and the hovered node
            // keep their values until the next edit or mouse-out.
            currentEditPlaceMark = null;
            IGEFeatureContainer features = GE.getFeatures();
            IKmlObjectList childs = features.getChildNodes();
            // The list is live: a removal shortens it at once, so it is walked from the end and
            // every node mark is reached.
            for (int i = childs.getLength() - 1; i >= 0; i--)
            {
                IKmlFeature f = childs.item(i) as IKmlFeature;
                // Any top-level feature whose ID has the prefix is treated as a node mark and
                // removed, whichever edit created it.
                if (f.getId().StartsWith(NODEMARK_ID))
                {
                    geWebBrowser.RemoveEventListener(f, EventId.PLUGIN_EVENT_MOUSEOVER, false);
                    geWebBrowser.RemoveEventListener(f, EventId.PLUGIN_EVENT_MOUSEOUT, false);
                    geWebBrowser.RemoveEventListener(f, EventId.PLUGIN_EVENT_MOUSEDOWN, false);
                    GE.getFeatures().removeChild(f);
                    f.release();
                }
            }
        }


        #endregion

        #region convertCoordsToPolygon   --  根据编辑的矩形两点式坐标转换为多边形坐标
        void convertCoordsToPolygon()
        {
            // With fewer than two coordinates a rectangle has no bounds, so the ring is left
            // unchanged.
            if (currentCoordArray.GetLength() < 2)
            {
                return;
            }

            IKmlPolygon polygon = currentEditPlaceMark.getGeometry() as IKmlPolygon;
            double alt = currentCoordArray.Get(0).Altitude;
            IKmlLinearRing outRing = polygon.getOuterBoundary();

            // The ring is cleared before refilling from the edited coordinates.
            outRing.getCoordinates().clear();

            if (cureentPlaceMarkGeoType == GoogleEarthGeometryType.RECTANGLE)
            {
                // The four corners are pushed as top-left, top-right, bottom-right, bottom-left,
                // all at the first coordinate's altitude. For example, corners at (10, 20) and
                // (12, 25) give a ring with latitudes from 10 to 12 and longitudes from 20 to 25.
                RectLatLng bounds = currentCoordArray.Bounds;
                outRing.getCoordinates().pushLatLngAlt(bounds.Top, bounds.Left, currentCoordArray.Get(0).Altitude);
                outRing.getCoordinates().pushLatLngAlt(bounds.Top, bounds.Right, currentCoordArray.Get(0).Altitude);
                outRing.getCoordinates().pushLatLngAlt(bounds.Bottom, bounds.Right, currentCoordArray.Get(0).Altitude);
                outRing.getCoordinates().pushLatLngAlt(bounds.Bottom, bounds.Left, currentCoordArray.Get(0).Altitude);
            }
            else
            {
                // For other shapes every edited coordinate is copied in order, each with its own
                // altitude.
                for (int i = 0; i < currentCoordArray.GetLength(); i++)
                {
                    AMKmlCoord c = currentCoordArray.Get(i);
                    outRing.getCoordinates().pushLatLngAlt(c.Latitude, c.Longtitude, c.Altitude);
                }
            }
        }
        #endregion

        ~PlaceMarkEditTool()
        {
            // The new delegate matches the one added in the constructor because delegates compare
            // by target and method, so this removes the subscription.
            geWebBrowser.KmlEvent -= new EventHandler<GEEventArgs>(geWebBrowser_KmlEvent);
        }

        #region Members
        /// <summary>
        /// 当前正在编辑的地图对象
        /// </summary>
        IKmlPlacemark currentEditPlaceMark;
        /// <summary>
        /// 编辑对象的坐标数组
        /// </summary>
        AMKmlCoordArray currentCoordArray;
        List<IKmlPlacemark> nodeMarks;
        /// <summary>
        /// Set by mouse-over and cleared by mouse-out. The mouse-down branch moves it only while it
        /// is set.
        /// </summary>
        IKmlPlacemark currentNode;
        #endregion

    }
}
