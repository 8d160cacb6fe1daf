using System.Windows.Forms;
using GalbeRo.MapProviders;
using GalbeRo.WindowsForms;

namespace GalbeRo
{
    /// <summary>
    /// Gets the rectangle the user dragged out after GalbeRoControl.DrawRectangle.
    /// </summary>
    public delegate void DrawRectangleHandler(RectLatLng rect);

    /// <summary>
    /// Gets the polygon the user clicked out (a right click ends it) after
    /// GalbeRoControl.DrawPolygon.
    /// </summary>
    public delegate void DrawPolygonHandler(GalbeRoPolygon polygon);

    /// <summary>
    /// Gets the line the user clicked out (a right click ends it) after GalbeRoControl.DrawRoute.
    /// </summary>
    public delegate void DrawRouteHandler(GalbeRoRoute route);

    /// <summary>
    /// Gets a marker at the point the user clicked in pin mode after GalbeRoControl.DrawMarker.
    /// </summary>
    public delegate void DrawMarkerHandler(GalbeRoMarker marker);

    /// <summary>
    /// How the mouse wheel zooms the map.
    /// </summary>
    public enum MouseWheelZoomType
    {
        /// <summary>
        /// Zooms at the point under the mouse and moves that point to the centre of the view.
        /// </summary>
        MousePositionAndCenter,
    }
}

namespace GalbeRo.MapMouseMove
{
    /// <summary>
    /// The centre of the map moved to point.
    /// </summary>
    public delegate void PositionChanged(PointLatLng point);

    /// <summary>
    /// The zoom level of the map changed.
    /// </summary>
    public delegate void MapZoomChanged();

    /// <summary>
    /// The map started loading tiles.
    /// </summary>
    public delegate void TileLoadStart();

    /// <summary>
    /// The map has loaded every tile it asked for; ElapsedMilliseconds is how long that took.
    /// </summary>
    public delegate void TileLoadComplete(long ElapsedMilliseconds);

    /// <summary>
    /// The map got another tile source.
    /// </summary>
    public delegate void MapTypeChanged(GalbeRoProvider type);
}

namespace GalbeRo.WindowsForms
{
    public delegate void MarkerClick(GalbeRoMarker item, MouseEventArgs e);

    public delegate void MarkerEnter(GalbeRoMarker item);

    public delegate void MarkerLeave(GalbeRoMarker item);

    public delegate void RouteClick(GalbeRoRoute item, MouseEventArgs e);

    public delegate void RouteEnter(GalbeRoRoute item);

    public delegate void RouteLeave(GalbeRoRoute item);

    public delegate void PolygonClick(GalbeRoPolygon item, MouseEventArgs e);

    public delegate void PolygonDoubleClick(GalbeRoPolygon item, MouseEventArgs e);

    public delegate void PolygonEnter(GalbeRoPolygon item);

    public delegate void PolygonLeave(GalbeRoPolygon item);
}
