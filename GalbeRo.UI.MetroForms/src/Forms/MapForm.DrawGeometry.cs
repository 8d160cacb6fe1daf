/*
 * Draws geometries read from files onto the map form, and moves the map view when a combo box
 * selection changes. A count check reads per-type limits from application configuration, passes
 * them and an on/off flag to the map control, and reports whether a given count fits its limit.
 * Drawing turns one point, line or polygon into a marker, route or polygon with a tooltip. Two
 * selection handlers center the map: one on an entry of the current file read result, and one on a
 * province, city or zone, keeping a city name in a field between calls.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalbeRo.CommonTypes;
using GalbeRo.CommonTypes.AdministrativeDivision;
using GalbeRo.CommonUtil;
using GalbeRo.Util;
using GalbeRo.UI.MetroForms.Properties;
using GalbeRo.WindowsForms.Markers;

using GalbeRo.WindowsForms;
using GalbeRo.CommonUtil.WinFormUtil;
using DevComponents.DotNetBar;
using GalbeRo.UI.MetroForms.Util;
using System.Runtime.CompilerServices;
using GalbeRo.BusinessLogic.AdministrativeDivision;
using GalbeRo.BusinessLogic.Security;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MapForm : OfficeForm
    {
        /// <summary>
        /// Returns true when the check is switched off in configuration, or when geoCount does not
        /// exceed the limit for geoType; other geometry types always pass. A limit falls back to
        /// its default when its configured string is null or empty, and a non-numeric string makes
        /// int.Parse throw. Example: with no point limit configured, 2000 points returns true and
        /// 2001 returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckIfOpenFeaturesDispPerformance(int geoCount, GeometryType geoType)
        {
            bool closed = ApplicationConfig.FeaturesDispPerformanceClosed;
            // The control's flag is set before the early return, so it follows the configuration
            // even when the limits are not read.
            MapControl.FeaturesDispPerformanceEnabled = !closed;
            if (closed)
            {
                return true;
            }

            int maxPoints = !string.IsNullOrEmpty(ApplicationConfig.FDPPoint) ? int.Parse(ApplicationConfig.FDPPoint) : 2000;
            int maxLines = !string.IsNullOrEmpty(ApplicationConfig.FDPLine) ? int.Parse(ApplicationConfig.FDPLine) : 200;
            int maxPolygons = !string.IsNullOrEmpty(ApplicationConfig.FDPPolygon) ? int.Parse(ApplicationConfig.FDPPolygon) : 100;

            // The limits are pushed to the map control on every call that gets past the off
            // switch.
            MapControl.FDPPoints = maxPoints;
            MapControl.FDPRoutes = maxLines;
            MapControl.FDPPolygons = maxPolygons;

            switch (geoType)
            {
                case GeometryType.Point:
                    return geoCount <= maxPoints;
                case GeometryType.Line:
                    return geoCount <= maxLines;
                case GeometryType.Polygon:
                    return geoCount <= maxPolygons;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Builds one map object from geo and adds it to a layer; null geometries and geometries
        /// with no points are ignored. The chosen name is also written back to geo.Name.
        /// showToolTip picks an always-visible tooltip over one shown on mouse-over, and
        /// centerToMark zooms to the new object after it is added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawGeometry(Geometry geo, int index, string name, bool showToolTip = true, bool centerToMark = false, GalbeRoMarkerGoogleType markerType = GalbeRoMarkerGoogleType.blue_dot, bool isTempMark = false)
        {
            if (geo == null) return;
            int numberOfPts;
            if (geo.Points.Count == 0) return;
            string namePrefix;

            // Property lookup runs only when no name was given; the branches are tried in order,
            // and if none matches, name stays empty and the type prefix plus index is used.
            if (String.IsNullOrEmpty(name) && geo.Properties != null && geo.Properties.Count > 0)
            {
                if (geo.Properties.ContainsKey(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145006)))
                {
                    name = geo.Properties[tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145018)];
                }
                else if (geo.Properties.ContainsKey(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145030)))
                {
                    name = geo.Properties[tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145042)];
                }
                else if (geo.Properties.ContainsKey(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145054)))
                {
                    name = geo.Properties[tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145066)];
                }
            }

            switch (geo.GeoType)
            {
                case GeometryType.Point:
                    namePrefix = String.IsNullOrEmpty(name) ? tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145224) + index : name;
                    geo.Name = namePrefix;
                    // Only the first converted coordinate is used to place the point marker.
                    var goo = new GalbeRoMarkerGoogle(geo.ToPointLatLngs()[0], markerType);
                    goo.Properties = geo.Properties;
                    goo.ToolTipText = namePrefix;
                    goo.ToolTipMode = showToolTip
                                          ? MarkerTooltipMode.Always
                                          : MarkerTooltipMode.OnMouseOver;
                    goo.IsHitTestVisible = true;
                    goo.EnableRightClick = true;

                    _defaultMarkersLayer.Markers.Add(goo);
                    if (centerToMark)
                    {
                        // The zoom call receives the whole layer's id rather than the new marker.
                        MapControl.ZoomAndCenterMarkers(_defaultMarkersLayer.Id);
                    }
                    break;
                case GeometryType.Line:
                    namePrefix = String.IsNullOrEmpty(name) ? tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145152) + index : name;
                    geo.Name = namePrefix;
                    var route = new GalbeRoRoute(geo.ToPointLatLngs(), namePrefix);
                    route.Properties = geo.Properties;
                    route.Stroke = DefaultRouteStroke;
                    route.EnableEdit = true;
                    route.IsHitTestVisible = true;
                    route.EnableRightClick = false;

                    // The route's tooltip text joins its name with its formatted distance.
                    string strDistance = String.Format(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145174), route.Distance.ToString(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145196)));

                    string rname = namePrefix + tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145216) + strDistance;

                    numberOfPts = geo.Points.Count;

                    // The tooltip anchor is the middle vertex found by integer division: 5 points
                    // give index 2, the third point, and 4 points also give index 2. The earlier
                    // empty check keeps this index in range.
                    Point2D pMiddle = geo.Points[numberOfPts / 2];
                    var     routeToolTip = new GalbeRoMarkerEllipse(pMiddle.ToPointLatLngs()[0]);
                    routeToolTip.ToolTipMode = showToolTip
                                                   ? MarkerTooltipMode.Always
                                                   : MarkerTooltipMode.OnMouseOver;
                    routeToolTip.ToolTipText = rname;
                    route.ToolTipMarker = routeToolTip;
                    route.ToolTipPosition = MapRouteToolTipPosition.Center;
                    // Routes and polygons go to the graphic layer, while point markers go to the
                    // default marker layer.
                    _graphicLayer.Routes.Add(route);
                    if (centerToMark)
                    {
                        MapControl.ZoomAndCenterRoute(route);
                    }
                    break;
                case GeometryType.Polygon:
                    namePrefix = String.IsNullOrEmpty(name) ? tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145078) + index : name;
                    geo.Name = namePrefix;
                    var ply = new GalbeRoPolygon(geo.ToPointLatLngs(), namePrefix);
                    ply.Properties = geo.Properties;
                    ply.Fill = DefaultPolygonFill;
                    ply.Stroke = DefaultPolygonStroke;
                    ply.EnableEdit = true;
                    ply.IsHitTestVisible = true;
                    ply.EnableRightClick = true;

                    string strArea = String.Format(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145098), ply.Area.ToString(tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145124)));

                    string pname = namePrefix + tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145144) + strArea;

                    // The polygon's tooltip sits on the geometry's center rather than on a vertex.
                    Point2D pCenter       = geo.Center;
                    var     pointForToolTip = new GalbeRoMarkerEllipse(pCenter.ToPointLatLngs()[0]);
                    pointForToolTip.ToolTipMode = showToolTip
                                                      ? MarkerTooltipMode.Always
                                                      : MarkerTooltipMode.OnMouseOver;
                    pointForToolTip.ToolTipText = pname;
                    ply.ToolTipMarker = pointForToolTip;
                    ply.ToolTipPosition = MapRouteToolTipPosition.Center;
                    _graphicLayer.Polygons.Add(ply);
                    if (centerToMark)
                    {
                        MapControl.ZoomAndCenterRoute(ply);
                    }
                    break;
            }
        }

        #region Other methods

        /// <summary>
        /// Centers the map on the entry of the current file read result that is picked in the combo
        /// box. A sender that is not a ComboBoxItem, no selection, no loaded result, or an index
        /// past its end each return without moving the map.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void map_download_select_kml_cmd_Executed(object sender, EventArgs e)
        {
            ComboBoxItem item = sender as ComboBoxItem;
            int          i    = -1;
            if (item != null)
            {
                i = item.SelectedIndex;
            }
            if (i < 0)
            {
                return;
            }
            if (this._currentFileReadResult == null)
            {
                return;
            }
            if (i >= this._currentFileReadResult.Count)
            {
                return;
            }
            Geometry geo = this._currentFileReadResult[i];

            Point2D center = geo.Center;

            // PointLatLng takes latitude first, so the geometry's Y becomes latitude and X becomes
            // longitude.
            MapControl.Position = new PointLatLng(center.Y, center.X);

            if (geo.GeoType == GeometryType.Point)
            {
                // A point has no extent to fit, so a fixed zoom five steps below the maximum is
                // used; with a maximum of 18 this gives 13.
                MapControl.Zoom = MapControl.MaxZoom - 5;
            }
            else
            {
                // Other types fit the view to their envelope, passed on by its left, top, right
                // and bottom edges.
                BoundingBox bbox = geo.Envelope;
                MapControl.SetZoomToFitRect(RectLatLng.FromLTRB(bbox.Left, bbox.Top, bbox.Right, bbox.Bottom));
            }
        }

        /// <summary>
        /// Centers the map on the boundaries of the selected province, city or zone, and passes a
        /// name and division type along. _cityName carries state between calls: a province clears
        /// it, a city sets it to the city name plus a suffix, and a later zone is prefixed with it.
        /// An item of any other type is passed on with null boundaries, a null name and the City
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void map_download_select_pcz_cmd_Executed(object sender, EventArgs e)
        {
            var combobox = sender as ComboBoxItem;
            if (combobox == null)
            {
                return;
            }
            object item = combobox.SelectedItem;
            if (item == null)
            {
                return;
            }

            MapRoute center = null;
            string adName = null;
            AdministrativeDivisionType adType = AdministrativeDivisionType.City;

            Province province = item as Province;
            if (province != null)
            {
                center = province.Boundaries;
                adName = province.Name;
                _cityName = "";
                adType = AdministrativeDivisionType.Province;
            }
            else
            {
                City city = item as City;
                if (city != null)
                {
                    center = city.Boundaries;
                    adName = city.Name;
                    _cityName = city.Name + tN6Zi5XF3XZoicCQnj.yr3N6As04UGFJZROHK.ayrX3N6A0(145240);
                    adType = AdministrativeDivisionType.City;
                }
                else
                {
                    Zone zone = item as Zone;
                    if (zone != null)
                    {
                        center = zone.Boundaries;
                        // With no remembered city, the zone's own name is used alone.
                        if (!string.IsNullOrEmpty(_cityName))
                        {
                            adName = _cityName + zone.Name;
                        }
                        else
                        {
                            adName = zone.Name;
                        }
                        adType = AdministrativeDivisionType.Zone;
                    }
                }
            }
            CenterToAdministrativeDivisionBoundaries(center, adName, adType);
        }

        #endregion
    }
}
