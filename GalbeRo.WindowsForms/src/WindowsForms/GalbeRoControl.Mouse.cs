/*
 * Turns raw mouse events into map actions, in one of two modes chosen by drawTool: a draw mode,
 * where presses, clicks and releases build a rectangle, polygon or line for the handler given to
 * DrawRectangle, DrawPolygon or DrawRoute, and a normal mode, where the mouse pans, zooms and hits
 * markers, lines and areas. OnMouseDown records the press and may start a drag, OnMouseMove pans
 * or updates hover state, and OnMouseUp ends the drag and, when the mouse stayed within ClickSlop,
 * treats the press as a click through Clicked. The hit tests search overlays from OverlaysTopDown
 * and each list from its last item back, after PlaceAll, because they read the items' local pixel
 * positions. The hovered fields hold what the mouse was over after the last update, so that
 * UpdateHover raises leave and enter events only for what changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalbeRo.Util;
using GalbeRo.WindowsForms.Markers;

namespace GalbeRo.WindowsForms
{
    /// <summary>
    /// The mouse: panning, wheel zoom, enter/leave/click of markers, lines and areas, and the
    /// draw tools.
    /// </summary>
    public partial class GalbeRoControl
    {
        /// <summary>
        /// The draw mode in force; None means the mouse pans, zooms and clicks map items instead of
        /// drawing.
        /// </summary>
        private enum DrawTool
        {
            None,
            Rectangle,
            Polygon,
            Route,
        }

        /// <summary>
        /// How far (pixels) the mouse may move between press and release for a click.
        /// </summary>
        private const int ClickSlop = 3;

        /// <summary>
        /// Set by StartDrawing and reset to None by CancelDrawing, which runs after each finished
        /// rectangle, polygon or line, so each draw call yields one shape.
        /// </summary>
        private DrawTool drawTool = DrawTool.None;

        private DrawRectangleHandler rectangleHandler;

        private DrawPolygonHandler polygonHandler;

        private DrawRouteHandler routeHandler;

        /// <summary>
        /// Unlike the other handlers this one has no draw mode: Clicked uses it while ToolBar is
        /// Pin or Point.
        /// </summary>
        private DrawMarkerHandler markerHandler;

        /// <summary>
        /// The points of the polygon or line being drawn.
        /// </summary>
        private readonly List<PointLatLng> sketch = new List<PointLatLng>();

        /// <summary>
        /// Where the rectangle being drawn was started.
        /// </summary>
        private Point? rectangleStart;

        /// <summary>
        /// The last mouse position seen; OnMouseLeave has no position of its own and passes this
        /// one to UpdateHover.
        /// </summary>
        private Point mousePoint;

        private bool mouseInside;

        /// <summary>
        /// Where the last button went down, measured against ClickSlop to tell a click from a drag.
        /// </summary>
        private Point mouseDownPoint;

        /// <summary>
        /// Set once a held button has moved beyond ClickSlop since the press; while false, panning
        /// does nothing and a release counts as a click.
        /// </summary>
        private bool mouseMoved;

        private bool isDragging;

        private Point dragStart;

        /// <summary>
        /// The map centre in pixels at the press; Pan works from this fixed start instead of adding
        /// up small moves.
        /// </summary>
        private double dragStartX;

        private double dragStartY;

        /// <summary>
        /// The four hovered fields are the previous hit-test results that UpdateHover compares with
        /// the new ones.
        /// </summary>
        private GalbeRoMarker hoveredMarker;

        private GalbeRoRoute hoveredRoute;

        private GalbeRoPolygon hoveredPolygon;

        private GalbeRoMarker hoveredToolTipMarker;

        /// <summary>
        /// Whether the last mouse move left helper lines on the map.
        /// </summary>
        private bool helperLinesDrawn;

        #region draw tools

        /// <summary>
        /// The next rectangle the user drags out with the left button goes to handler.
        /// </summary>
        public void DrawRectangle(DrawRectangleHandler handler)
        {
            // StartDrawing clears any unfinished sketch, so calling another draw method drops the
            // shape in progress.
            StartDrawing(DrawTool.Rectangle);
            rectangleHandler = handler;
        }

        /// <summary>
        /// Left clicks add corners of a polygon; a right click hands it to handler.
        /// </summary>
        public void DrawPolygon(DrawPolygonHandler handler)
        {
            StartDrawing(DrawTool.Polygon);
            polygonHandler = handler;
        }

        /// <summary>
        /// Left clicks add points of a line; a right click hands it to handler.
        /// </summary>
        public void DrawRoute(DrawRouteHandler handler)
        {
            StartDrawing(DrawTool.Route);
            routeHandler = handler;
        }

        /// <summary>
        /// While ToolBar is Pin, each left click hands a marker at the clicked point to handler.
        /// </summary>
        public void DrawMarker(DrawMarkerHandler handler)
        {
            markerHandler = handler;
        }

        /// <summary>
        /// Ends a drag the control did not see end (its mouse-up went to a dialog).
        /// </summary>
        public void RectifyDrag()
        {
            // Clears the press state so the next move neither pans from a stale start nor counts
            // as a drag, and a half-drawn rectangle is forgotten.
            isDragging = false;
            mouseMoved = false;
            rectangleStart = null;
        }

        private void StartDrawing(DrawTool tool)
        {
            drawTool = tool;
            ClearSketch();
        }

        private void ClearSketch()
        {
            // Invalidate after clearing so the rubber-band shape left on screen is repainted away.
            sketch.Clear();
            rectangleStart = null;
            Invalidate();
        }

        private void CancelDrawing()
        {
            drawTool = DrawTool.None;
            ClearSketch();
        }

        /// <summary>
        /// Hands the polygon or line drawn so far to its handler, if it has enough points.
        /// </summary>
        private void FinishSketch()
        {
            // The tool and points are copied first, because CancelDrawing resets drawTool and
            // empties sketch.
            DrawTool tool = drawTool;
            List<PointLatLng> points = new List<PointLatLng>(sketch);
            CancelDrawing();
            // A polygon needs at least three points and a line at least two; with fewer the shape
            // is dropped, and drawing still ends because CancelDrawing already ran.
            if (tool == DrawTool.Polygon && points.Count > 2 && polygonHandler != null)
            {
                GalbeRoPolygon polygon = new GalbeRoPolygon(points, "polygon");
                polygon.Stroke = DefaultPolygonStroke;
                polygon.Fill = DefaultPolygonFill;
                polygonHandler(polygon);
            }
            else if (tool == DrawTool.Route && points.Count > 1 && routeHandler != null)
            {
                GalbeRoRoute route = new GalbeRoRoute(points, "route");
                route.Stroke = DefaultRouteStroke;
                routeHandler(route);
            }
        }

        #endregion

        #region hit tests

        /// <summary>
        /// The top marker under p that answers the mouse, or null.
        /// </summary>
        private GalbeRoMarker MarkerAt(Point p)
        {
            if (!MarkersEnabled)
            {
                return null;
            }
            foreach (GalbeRoOverlay overlay in OverlaysTopDown())
            {
                if (!overlay.IsVisibile)
                {
                    continue;
                }
                // Walks the list from the end, so where two markers overlap the one added later
                // wins.
                for (int i = overlay.Markers.Count - 1; i >= 0; i--)
                {
                    GalbeRoMarker marker = overlay.Markers[i];
                    if (marker.IsHitTestVisible && marker.LocalArea.Contains(p))
                    {
                        return marker;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The top line under p that answers the mouse, or null.
        /// </summary>
        private GalbeRoRoute RouteAt(Point p)
        {
            if (!RoutesEnabled)
            {
                return null;
            }
            foreach (GalbeRoOverlay overlay in OverlaysTopDown())
            {
                if (!overlay.IsVisibile)
                {
                    continue;
                }
                for (int i = overlay.Routes.Count - 1; i >= 0; i--)
                {
                    GalbeRoRoute route = overlay.Routes[i];
                    if (!route.IsHitTestVisible)
                    {
                        continue;
                    }
                    // Within half the pen's width of the line, and never less than 3 pixels.
                    double reach = Math.Max(route.Stroke != null ? route.Stroke.Width / 2 : 0, 3);
                    // Tests each segment between consecutive local points; a line with fewer than
                    // two points never hits.
                    for (int j = 1; j < route.LocalPoints.Count; j++)
                    {
                        if (DistanceToSegment(p, route.LocalPoints[j - 1], route.LocalPoints[j]) <= reach)
                        {
                            return route;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The top area under p that answers the mouse, or null. For a double-click, an area that
        /// takes none (EnableDoubleClick off, such as map sheets over a drawn area) lets it through
        /// to the areas below.
        /// </summary>
        private GalbeRoPolygon PolygonAt(Point p, bool doubleClick = false)
        {
            if (!PolygonsEnabled)
            {
                return null;
            }
            foreach (GalbeRoOverlay overlay in OverlaysTopDown())
            {
                if (!overlay.IsVisibile)
                {
                    continue;
                }
                for (int i = overlay.Polygons.Count - 1; i >= 0; i--)
                {
                    GalbeRoPolygon polygon = overlay.Polygons[i];
                    // With doubleClick false, EnableDoubleClick is not checked, so single clicks
                    // and hover still find such areas.
                    if (polygon.IsHitTestVisible && (!doubleClick || polygon.EnableDoubleClick) && polygon.IsInsideLocal(p.X, p.Y))
                    {
                        return polygon;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The tooltip marker of a line or area under p, or null.
        /// </summary>
        private GalbeRoMarker ToolTipMarkerAt(Point p)
        {
            // Unlike the other hit tests, this one walks the lists forward and checks areas before
            // lines, returning the first tooltip whose box holds p.
            foreach (GalbeRoOverlay overlay in OverlaysTopDown())
            {
                if (!overlay.IsVisibile)
                {
                    continue;
                }
                foreach (GalbeRoPolygon polygon in overlay.Polygons)
                {
                    if (polygon.ToolTipMarker != null && polygon.ToolTipMarker.LocalArea.Contains(p))
                    {
                        return polygon.ToolTipMarker;
                    }
                }
                foreach (GalbeRoRoute route in overlay.Routes)
                {
                    if (route.ToolTipMarker != null && route.ToolTipMarker.LocalArea.Contains(p))
                    {
                        return route.ToolTipMarker;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The distance from p to the nearest point of segment a-b, not of the endless line through
        /// them.
        /// </summary>
        private static double DistanceToSegment(Point p, Point a, Point b)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            double t = 0;
            // For a segment of zero length t stays 0 and the distance is to a, which also avoids
            // dividing by zero.
            if (dx != 0 || dy != 0)
            {
                // t is where p projects onto the segment, clamped to 0..1. Example: a=(0,0),
                // b=(10,0), p=(15,4) gives t=150/100=1.5, clamped to 1, so the nearest point is
                // (10,0) and the distance is sqrt(25+16)=6.4.
                t = Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / (dx * dx + dy * dy)));
            }
            double x = a.X + t * dx - p.X;
            double y = a.Y + t * dy - p.Y;
            return Math.Sqrt(x * x + y * y);
        }

        /// <summary>
        /// Works out what the mouse is over and raises the enter and leave events for what
        /// changed.
        /// </summary>
        private void UpdateHover(Point p)
        {
            // The hit tests read local pixel positions, which must match the current view before
            // they run.
            PlaceAll();
            bool changed = false;

            // With the mouse outside the control each lookup is null, so every hovered item gets
            // its leave event.
            GalbeRoMarker marker = mouseInside ? MarkerAt(p) : null;
            if (marker != hoveredMarker)
            {
                GalbeRoMarker left = hoveredMarker;
                // The field is updated before the events run, so a handler reading the hover state
                // sees the new item; leave is raised before enter.
                hoveredMarker = marker;
                changed = true;
                if (left != null)
                {
                    left.IsMouseOver = false;
                    if (OnMarkerLeave != null)
                    {
                        OnMarkerLeave(left);
                    }
                }
                if (marker != null)
                {
                    marker.IsMouseOver = true;
                    if (OnMarkerEnter != null)
                    {
                        OnMarkerEnter(marker);
                    }
                }
            }

            GalbeRoRoute route = mouseInside ? RouteAt(p) : null;
            if (route != hoveredRoute)
            {
                GalbeRoRoute left = hoveredRoute;
                hoveredRoute = route;
                changed = true;
                if (left != null)
                {
                    left.IsMouseOver = false;
                    if (OnRouteLeave != null)
                    {
                        OnRouteLeave(left);
                    }
                }
                if (route != null)
                {
                    route.IsMouseOver = true;
                    if (OnRouteEnter != null)
                    {
                        OnRouteEnter(route);
                    }
                }
            }

            GalbeRoPolygon polygon = mouseInside ? PolygonAt(p) : null;
            if (polygon != hoveredPolygon)
            {
                GalbeRoPolygon left = hoveredPolygon;
                hoveredPolygon = polygon;
                changed = true;
                if (left != null)
                {
                    left.IsMouseOver = false;
                    if (OnPolygonLeave != null)
                    {
                        OnPolygonLeave(left);
                    }
                }
                if (polygon != null)
                {
                    polygon.IsMouseOver = true;
                    if (OnPolygonEnter != null)
                    {
                        OnPolygonEnter(polygon);
                    }
                }
            }

            // Tooltip markers only switch IsMouseOver; they raise no enter or leave events.
            GalbeRoMarker toolTipMarker = mouseInside ? ToolTipMarkerAt(p) : null;
            if (toolTipMarker != hoveredToolTipMarker)
            {
                if (hoveredToolTipMarker != null)
                {
                    hoveredToolTipMarker.IsMouseOver = false;
                }
                if (toolTipMarker != null)
                {
                    toolTipMarker.IsMouseOver = true;
                }
                hoveredToolTipMarker = toolTipMarker;
                changed = true;
            }

            // Repaints only when something changed, since this runs on every mouse move that is
            // not a drag.
            if (changed)
            {
                Invalidate();
            }
        }

        #endregion

        #region mouse

        protected override void OnMouseEnter(EventArgs e)
        {
            mouseInside = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouseInside = false;
            // Called after mouseInside is cleared, so every hovered item is left and repainted.
            UpdateHover(mousePoint);
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The wheel goes to the focused control.
            Focus();
            mouseInside = true;
            mousePoint = e.Location;
            mouseDownPoint = e.Location;
            mouseMoved = false;
            // A right press ends a polygon or line at once; the point is not added, as Clicked
            // ignores the right button in these modes.
            if (e.Button == MouseButtons.Right && (drawTool == DrawTool.Polygon || drawTool == DrawTool.Route))
            {
                FinishSketch();
            }
            else if (e.Button == MouseButtons.Left && drawTool == DrawTool.Rectangle)
            {
                // Only the start is stored here; the rectangle is made on release, and only if the
                // mouse moved.
                rectangleStart = e.Location;
            }
            else if (e.Button == DragButton && CanDragMap)
            {
                // A press on a marker leaves the map still, so the marker can be dragged.
                PlaceAll();
                // A press on a marker starts no drag, so the map stays still under it.
                if (MarkerAt(e.Location) == null)
                {
                    isDragging = true;
                    dragStart = e.Location;
                    // Stores the centre pixel so Pan can place the map relative to where the drag
                    // began.
                    GPoint centre = CenterPixel;
                    dragStartX = centre.X;
                    dragStartY = centre.Y;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            mouseInside = true;
            mousePoint = e.Location;
            // Counts as a move when a button is held and either axis is beyond ClickSlop. Example:
            // pressed at (100,100), a move to (103,101) is still a click, a move to (104,100) is
            // not.
            if (e.Button != MouseButtons.None && (Math.Abs(e.X - mouseDownPoint.X) > ClickSlop || Math.Abs(e.Y - mouseDownPoint.Y) > ClickSlop))
            {
                mouseMoved = true;
            }
            // While dragging, hover is not updated, so items passed over during a pan raise no
            // enter or leave events.
            if (isDragging)
            {
                if (mouseMoved)
                {
                    Pan(e.Location);
                }
            }
            else
            {
                UpdateHover(e.Location);
            }
            bool helperLines = HelperLinesShown();
            // Repaints for the rubber-band shape of a draw tool, for helper lines now shown, and
            // once more after they go so the old ones are erased.
            if (drawTool != DrawTool.None || helperLines || helperLinesDrawn)
            {
                Invalidate();
            }
            helperLinesDrawn = helperLines;
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            mousePoint = e.Location;
            if (isDragging)
            {
                isDragging = false;
                // A last Pan to the release point, so the map ends exactly under the mouse.
                if (mouseMoved)
                {
                    Pan(e.Location);
                }
            }
            if (drawTool == DrawTool.Rectangle && rectangleStart.HasValue && e.Button == MouseButtons.Left)
            {
                Point a = rectangleStart.Value;
                rectangleStart = null;
                // A press and release in place draws nothing and the Rectangle tool stays active
                // for another try.
                if (mouseMoved)
                {
                    PointLatLng p1 = FromLocalToLatLng(a.X, a.Y);
                    PointLatLng p2 = FromLocalToLatLng(e.X, e.Y);
                    // Min and max give the same rectangle whichever way it was dragged. Example:
                    // corners (lat 30, lng 121) and (lat 29, lng 120) give left 120, top 30, right
                    // 121, bottom 29.
                    RectLatLng rect = RectLatLng.FromLTRB(Math.Min(p1.Lng, p2.Lng), Math.Max(p1.Lat, p2.Lat), Math.Max(p1.Lng, p2.Lng), Math.Min(p1.Lat, p2.Lat));
                    DrawRectangleHandler handler = rectangleHandler;
                    // Drawing ends before the handler runs, so the handler may start a new draw
                    // without it being cancelled afterwards.
                    CancelDrawing();
                    if (handler != null)
                    {
                        handler(rect);
                    }
                }
                Invalidate();
            }
            else if (!mouseMoved)
            {
                Clicked(e);
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Double-clicks do nothing while a draw tool is active, so double-clicking to add
            // points does not also trigger area handlers.
            if (drawTool == DrawTool.None && OnPolygonDoubleClick != null)
            {
                PlaceAll();
                GalbeRoPolygon polygon = PolygonAt(e.Location, true);
                if (polygon != null)
                {
                    OnPolygonDoubleClick(polygon, e);
                }
            }
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Each wheel event changes the zoom by one level whatever the size of Delta, after
            // moving the centre to the point under the mouse.
            if (e.Delta != 0 && MouseWheelZoomType == MouseWheelZoomType.MousePositionAndCenter)
            {
                Position = FromLocalToLatLng(e.X, e.Y);
                Zoom += e.Delta > 0 ? 1 : -1;
            }
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Moves the map so the point pressed at dragStart is under to.
        /// </summary>
        private void Pan(Point to)
        {
            double dx = to.X - dragStart.X;
            double dy = to.Y - dragStart.Y;
            // The screen offset is turned through the map's bearing (in degrees) into unrotated
            // pixel space, then divided by RenderScale to get map pixels at RenderZoom.
            double a = bearing * Math.PI / 180;
            double s = RenderScale;
            // Subtracting moves the centre against the mouse. Example: bearing 0, scale 1, a drag
            // 50 pixels right gives x = dragStartX - 50, so the pressed point follows the mouse.
            // At bearing 90 the same drag changes y instead.
            double x = dragStartX - (dx * Math.Cos(a) - dy * Math.Sin(a)) / s;
            double y = dragStartY - (dx * Math.Sin(a) + dy * Math.Cos(a)) / s;
            // Pixel coordinates are rounded to whole pixels before being turned back into a
            // position.
            Position = Projection.FromPixelToLatLng((long)Math.Round(x), (long)Math.Round(y), RenderZoom);
        }

        /// <summary>
        /// A press and release without moving: a draw tool's point, the ToolBar's action, or a
        /// click on the top marker, line or area under the mouse.
        /// </summary>
        private void Clicked(MouseEventArgs e)
        {
            // In polygon and line modes only left clicks add points; the right button was handled
            // on press, and no map item gets the click.
            if (drawTool == DrawTool.Polygon || drawTool == DrawTool.Route)
            {
                if (e.Button == MouseButtons.Left)
                {
                    sketch.Add(FromLocalToLatLng(e.X, e.Y));
                    Invalidate();
                }
                return;
            }
            // The Rectangle tool takes no clicks; its work is done on press and release.
            if (drawTool != DrawTool.None)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                switch (ToolBar)
                {
                    case MapToolBar.Pin:
                    case MapToolBar.Point:
                        if (markerHandler != null)
                        {
                            // The marker is made at the clicked position and handed over; it is
                            // not added to any overlay here.
                            markerHandler(new GalbeRoMarkerGoogle(FromLocalToLatLng(e.X, e.Y), GalbeRoMarkerGoogleType.marker_blue));
                        }
                        return;
                    case MapToolBar.ZoomIn:
                    case MapToolBar.ZoomOut:
                        // Same as the wheel: the clicked point becomes the centre, then the zoom
                        // moves one level.
                        Position = FromLocalToLatLng(e.X, e.Y);
                        Zoom += ToolBar == MapToolBar.ZoomIn ? 1 : -1;
                        return;
                }
            }

            // Markers come before lines and lines before areas; a hit on a marker ends the click
            // even with no OnMarkerClick handler, so the line or area below gets nothing.
            PlaceAll();
            GalbeRoMarker marker = MarkerAt(e.Location);
            if (marker != null)
            {
                if (OnMarkerClick != null)
                {
                    OnMarkerClick(marker, e);
                }
                return;
            }
            GalbeRoRoute route = RouteAt(e.Location);
            if (route != null)
            {
                if (OnRouteClick != null)
                {
                    OnRouteClick(route, e);
                }
                return;
            }
            GalbeRoPolygon polygon = PolygonAt(e.Location);
            if (polygon != null && OnPolygonClick != null)
            {
                OnPolygonClick(polygon, e);
            }
        }

        #endregion
    }
}
