/*
 * Lets the user draw a rectangle or a polygon on a Google Earth plugin globe and passes the
 * finished shape to a callback. DrawRectangle or DrawPolygon sets the draw mode, disables mouse
 * navigation and adds a temporary placemark to the globe. The browser's KML mouse events then go
 * through geWebBrowser_KmlEvent, which does nothing unless Activate has been called. That handler
 * sends each event to the matching handler for the current mode. Finishing a shape copies its
 * geometry into a new placemark, restores navigation, removes the temporary placemark and invokes
 * the callback.
 */
using System;
using GEPlugin;
using FC.GEPluginCtrls;

namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    public class DrawTool
    {
        /// <summary>
        /// Gates the whole event handler; set only by Activate and UnActivate, independently of the
        /// draw mode.
        /// </summary>
        private bool activated;

        private GalbeRo.UI.MetroForms.Controls.GoogleEarth.GoogleEarthDrawCallBack callBack;

        /// <summary>
        /// In rectangle mode this ring is never shown and holds only the start point and the
        /// current point. In polygon mode it is the displayed outer boundary, so pushed vertices
        /// appear at once.
        /// </summary>
        private IKmlCoordArray coords;

        private GalbeRo.UI.MetroForms.Controls.GoogleEarth.GoogleEarthGeometryType drawType;

        private GEWebBrowser geWebBrowser;

        /// <summary>
        /// Navigation setting saved by StarDraw and restored by EndDraw.
        /// </summary>
        private int mouseNavigationEnabled;

        /// <summary>
        /// Temporary placemark shown while drawing; null when idle, which StarDraw uses to decide
        /// whether to save the navigation setting.
        /// </summary>
        private IKmlPlacemark placeMark;

        /// <summary>
        /// Draws on the globe of browser; its KML events drive the drawing. Nothing is drawn (the
        /// mouse events are ignored) until DrawRectangle or DrawPolygon is called.
        /// </summary>
        public DrawTool(GEWebBrowser browser)
        {
            geWebBrowser = browser;
            drawType = GalbeRo.UI.MetroForms.Controls.GoogleEarth.GoogleEarthGeometryType.NULL;
            geWebBrowser.KmlEvent += new EventHandler<GEEventArgs>(geWebBrowser_KmlEvent);
        }

        /// <summary>
        /// 当前浏览器中的GE插件对象
        /// </summary>
        private IGEPlugin GE
        {
            get { return geWebBrowser.Plugin; }
        }

        ~DrawTool()
        {
            // A new delegate on the same instance and method compares equal, so this removes the
            // handler added in the constructor.
            geWebBrowser.KmlEvent -= new EventHandler<GEEventArgs>(geWebBrowser_KmlEvent);
        }

        /// <summary>
        /// 启用绘制监听
        /// </summary>
        public void Activate()
        {
            activated = true;
        }

        /// <summary>
        /// 停用绘制监听
        /// </summary>
        public void UnActivate()
        {
            activated = false;
        }

        #region mouse click event action

        /// <summary>
        /// 打开GE的视图绘制,开启action监听
        /// </summary>
        private void StarDraw()
        {
            // Saving only when idle keeps a second draw started mid-drawing from recording the
            // already-disabled value 0 and restoring that later.
            if (placeMark == null)
            { mouseNavigationEnabled = GE.getOptions().getMouseNavigationEnabled(); }

            GE.getOptions().setMouseNavigationEnabled(0);

            Clear();
        }

        /// <summary>
        /// 恢复GE的视图行为,对action的监听
        /// </summary>
        private void EndDraw()
        {
            // Restores the value saved by StarDraw.
            GE.getOptions().setMouseNavigationEnabled(mouseNavigationEnabled);

            Clear();

            // With the mode back to NULL, the handler ignores mouse events until the next Draw
            // call.
            drawType = GalbeRo.UI.MetroForms.Controls.GoogleEarth.GoogleEarthGeometryType.NULL;
        }

        /// <summary>
        /// 设置多边形封闭区域样式,线宽4,线条半透明,不填充
        /// </summary>
        private void setPolygonPlaceMarkStyle()
        {
            var kmlStyle = GE.createStyle("");

            var lineStyle = kmlStyle.getLineStyle();

            lineStyle.setWidth(4.0f);
            // Only the alpha and blue channels are set; alpha 125 of 255 gives roughly half
            // opacity.
            lineStyle.getColor().setA(125);

            lineStyle.getColor().setB(255);

            var polyStyle = kmlStyle.getPolyStyle();

            polyStyle.setFill(0);

            placeMark.setStyleSelector(kmlStyle);
        }

        /// <summary>
        /// 绘制矩形时按下鼠标,记录起始坐标
        /// </summary>
        private void OnMouseDownWhenDrawRectangle(GEEventArgs e)
        {
            // Only the first mousedown records a start corner; later ones are ignored while a
            // start point exists.
            if (coords.getLength() == 0)
            {
                coords.pushLatLngAlt(e.ApiObject.getLatitude(), e.ApiObject.getLongitude(), 0);
            }
        }

        /// <summary>
        /// 绘制矩形时移动鼠标,以当前坐标为终点刷新矩形
        /// </summary>
        private void OnMouseMoveWhenDrawRectangle(GEEventArgs e)
        {
            // Trims back to the start point, so each move replaces the previous end point. With no
            // start point (length 0), nothing is pushed and convertCoordsToRectangle returns
            // early.
            while (coords.getLength() > 1)
            { coords.pop(); }

            if (coords.getLength() == 1)
            {
                coords.pushLatLngAlt(e.ApiObject.getLatitude(), e.ApiObject.getLongitude(), 0);
            }

            convertCoordsToRectangle();
        }

        /// <summary>
        /// 绘制矩形时松开鼠标,完成绘制并回调
        /// </summary>
        private void OnMouseUpWhenDrawRectangle(GEEventArgs e)
        {
            while (coords.getLength() > 1)
            { coords.pop(); }

            if (coords.getLength() == 1)
            {
                coords.pushLatLngAlt(e.ApiObject.getLatitude(), e.ApiObject.getLongitude(), 0);
            }

            convertCoordsToRectangle();

            // The result is built before EndDraw, because EndDraw removes and nulls placeMark.
            IKmlPlacemark result = GE.createPlacemark(Guid.NewGuid().ToString());

            result.setGeometry(placeMark.getGeometry());

            placeMark.setStyleSelector(result.getStyleSelector());

            EndDraw();

            callBack(result);
        }

        /// <summary>
        /// 绘制多边形时单击鼠标,添加顶点
        /// </summary>
        private void OnMouseClickWhenDrawPolygon(GEEventArgs e)
        {
            // coords is the polygon's live outer boundary, so this vertex is drawn immediately.
            coords.pushLatLngAlt(e.ApiObject.getLatitude(), e.ApiObject.getLongitude(), 0);
        }

        /// <summary>
        /// 绘制多边形时双击鼠标,完成绘制并回调
        /// </summary>
        private void OnMouseDbClickWhenDrawPolygon(GEEventArgs e)
        {
            // Takes the geometry before EndDraw removes and nulls placeMark.
            IKmlPlacemark result = GE.createPlacemark(Guid.NewGuid().ToString());

            result.setGeometry(placeMark.getGeometry());

            placeMark.setStyleSelector(result.getStyleSelector());

            EndDraw();

            callBack(result);
        }

        #endregion mouse click event action

        #region DrawTool start

        #region Google Earth DrawRectangle

        /// <summary>
        /// 绘制矩形并获取坐标范围
        /// </summary>
        public void DrawRectangle(GalbeRo.UI.MetroForms.Controls.GoogleEarth.GoogleEarthDrawCallBack cb)
        {
            // Runs first so the previous placemark is removed and the navigation setting saved
            // before new state is assigned.
            StarDraw();

            drawType = GalbeRo.UI.MetroForms.Controls.GoogleEarth.GoogleEarthGeometryType.RECTANGLE;

            callBack = cb;

            //初始化placeMark
            placeMark = GE.createPlacemark(Guid.NewGuid().ToString());

            // This ring only stores coordinates and is never attached to the placemark; the
            // visible geometry is built by convertCoordsToRectangle.
            IKmlLineString currentLinearRing = GE.createLinearRing("");

            //获取IKmlLinearRing对象
            coords = currentLinearRing.getCoordinates();

            // Adding it to the plugin's features makes it visible; Clear removes it again.
            GE.getFeatures().appendChild(placeMark);

            setPolygonPlaceMarkStyle();
        }

        #endregion Google Earth DrawRectangle

        /// <summary>
        /// 手绘创建polygon
        /// </summary>
        public void DrawPolygon(GalbeRo.UI.MetroForms.Controls.GoogleEarth.GoogleEarthDrawCallBack cb)
        {
            StarDraw();

            drawType = GalbeRo.UI.MetroForms.Controls.GoogleEarth.GoogleEarthGeometryType.POLYGON;

            callBack = cb;

            placeMark = GE.createPlacemark(Guid.NewGuid().ToString());

            IKmlPolygon polygon = GE.createPolygon("");

            // An empty ring is set first so getOuterBoundary returns it and coords can point at
            // its coordinate array.
            polygon.setOuterBoundary(GE.createLinearRing(""));

            //获取IKmlLinearRing对象
            coords = polygon.getOuterBoundary().getCoordinates();

            //设定可绘制线条
            placeMark.setGeometry(polygon);

            GE.getFeatures().appendChild(placeMark);

            setPolygonPlaceMarkStyle();
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        private void Clear()
        {
            if (placeMark != null)
            {
                GE.getFeatures().removeChild(placeMark);
            }

            // After this, the mouse handlers have no coords or placemark until the next Draw call
            // sets them.
            coords = null;

            placeMark = null;
        }

        /// <summary>
        /// 监听map状态变化
        /// 根据map中的绘制状态执行相应action
        /// </summary>
        private void geWebBrowser_KmlEvent(object sender, GEEventArgs eventArgs)
        {
            if (activated)
            {
                // Rectangle mode is tested first, so click and dblclick events in rectangle mode
                // match no branch and are ignored.
                if (drawType == GalbeRo.UI.MetroForms.Controls.GoogleEarth.GoogleEarthGeometryType.RECTANGLE)	//绘制矩形
                {
                    if (eventArgs.Data.Equals("mousedown"))
                    {
                        if (drawType != GalbeRo.UI.MetroForms.Controls.GoogleEarth.GoogleEarthGeometryType.POLYGON)
                        { OnMouseDownWhenDrawRectangle(eventArgs); }
                        return;
                    }
                    else if (eventArgs.Data.Equals("mousemove"))
                    {
                        OnMouseMoveWhenDrawRectangle(eventArgs);
                        return;
                    }
                    else if (eventArgs.Data.Equals("mouseup"))
                    {
                        OnMouseUpWhenDrawRectangle(eventArgs);
                        return;
                    }
                }
                else if (eventArgs.Data.Equals("click")) //绘制多边形
                {
                    if (drawType == GalbeRo.UI.MetroForms.Controls.GoogleEarth.GoogleEarthGeometryType.POLYGON) //绘制多边形
                    {
                        OnMouseClickWhenDrawPolygon(eventArgs);
                        return;
                    }
                }
                else if (eventArgs.Data.Equals("dblclick"))
                {
                    if (drawType == GalbeRo.UI.MetroForms.Controls.GoogleEarth.GoogleEarthGeometryType.POLYGON)  //绘制多边形
                    {
                        OnMouseDbClickWhenDrawPolygon(eventArgs);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 从分散的坐标中获取矩形的起始坐标
        /// 从而绘制矩形
        /// </summary>
        private void convertCoordsToRectangle()
        {
            // Needs both the start and the end point.
            if (coords.getLength() < 2)
            { return; }

            // The first call creates the polygon; later calls reuse the polygon already on the
            // placemark and clear its ring.
            var polygon = placeMark.getGeometry() as IKmlPolygon;
            if (polygon == null)
            { polygon = GE.createPolygon(""); }

            var linearRing = polygon.getOuterBoundary();
            if (linearRing == null)
            { linearRing = GE.createLinearRing(""); }
            else
            { linearRing.getCoordinates().clear(); }

            // x is longitude and y is latitude, while pushLatLngAlt takes latitude first.
            double xStart = this.coords.get(0).getLongitude();
            double yStart = this.coords.get(0).getLatitude();

            double xEnd = this.coords.get(1).getLongitude();
            double yEnd = this.coords.get(1).getLatitude();

            // Corners go start, across, end, back. For a start of lon 10, lat 20 and an end of lon
            // 12, lat 22, the ring is (20,10), (20,12), (22,12), (22,10) as lat,lon pairs.
            linearRing.getCoordinates().pushLatLngAlt(yStart, xStart, 0);
            linearRing.getCoordinates().pushLatLngAlt(yStart, xEnd, 0);
            linearRing.getCoordinates().pushLatLngAlt(yEnd, xEnd, 0);
            linearRing.getCoordinates().pushLatLngAlt(yEnd, xStart, 0);

            polygon.setOuterBoundary(linearRing);

            placeMark.setGeometry(polygon);
        }

        #endregion DrawTool start
    }
}
