/*
 * Map commands for centring on a placemark, measuring distance and area by drawing, clearing the
 * tile cache, and clearing drawn graphics and marker layers. The two measure commands start an
 * interactive draw on MapControl and pass a callback. The callback rebuilds the drawn shape with
 * the form's default styling, labels it with its length or area, and adds it to _graphicLayer.
 * Drawing switches the helper lines to horizontal only, and the callback restores horizontal and
 * vertical lines when it runs. ClearGraphicLayer empties the chosen graphic collections and then
 * resets the form's file, download and drag/edit state for every graphic type.
 */
using GalbeRo.Business;
using GalbeRo.Business.Exception;
using GalbeRo.Business.Extention;
using GalbeRo.Business.Util;
using GalbeRo.Core;
using GalbeRo.CommonTypes;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Extends;
using GalbeRo.WindowsForms.Graphics;
using GalbeRo.WindowsForms.Markers;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;
using NPOI.XSSF.UserModel;
using NPOI.XWPF.UserModel;
using System.Drawing.Imaging;
using GalbeRo.Business.Models;
using GalbeRo.Util.Extentions;
using Microsoft.Win32;
using GalbeRo.UI.MetroForms.Controls;
using GalbeRo.UI.MetroForms.Forms;
using Microsoft.CSharp;
namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MapForm : OfficeForm
    {
        private void location_and_mark_by_latlng_cmd_Executed(object sender, EventArgs e)
        {
            try
            {
                ICommandSource itm = sender as ICommandSource;
                // The placemark defaults to the current centre, so with no usable command
                // parameter the map re-centres and marks CurrentCenter.
                Placemark p = new Placemark
                {
                    Point = CurrentCenter
                };
                // The `is Placemark` test is false for null, so only a Placemark parameter
                // replaces the default.
                if (null != itm && null != itm.CommandParameter && itm.CommandParameter is Placemark)
                {
                    p = (Placemark)itm.CommandParameter;
                }
                this.MapControl.Position = p.Point;
                this.MapControl.AddMarker(p.Point, p.Name);
            }
            catch (Exception ex)
            {
                // Any failure in positioning or marking is shown as a seven-second centred toast
                // instead of being thrown.
                this.ErrorX(ex.Message, 7, eToastPosition.MiddleCenter);
            }
        }

        private void measure_draw_line_cmd_Executed(object sender, EventArgs e)
        {
            this.PromptX("按住shift键画线,单击鼠标右键结束", 3, eToastPosition.TopCenter);
            // Helper lines are limited to horizontal while drawing; MeasureDistanceCallBack
            // restores both directions when it runs.
            this.MapControl.HelperLineOption = HelperLineOptions.ShowHorizontal;
            this.MapControl.DrawRoute(MeasureDistanceCallBack);
        }

        private void MeasureDistanceCallBack(GalbeRoRoute route)
        {
            // The callback argument is cast to MapRoute, so a route that is not a MapRoute throws
            // InvalidCastException here.
            MapRoute iRoute = (MapRoute)route;
            // A new route is built from the drawn points so it gets the default stroke and has
            // right-click disabled.
            GalbeRoRoute newRoute = new GalbeRoRoute(iRoute.Points, iRoute.Name)
            {
                Stroke = this.DefaultRouteStroke,
                EnableRightClick = false,
                IsHitTestVisible = true
            };
            PointLatLng? to = newRoute.To;
            if (to.HasValue)
            {
                GalbeRoMarkerEllipse mrk = new GalbeRoMarkerEllipse(to.Value);
                // N2 formats the distance with two decimals and group separators, for example
                // 1234.5 becomes "1,234.50" in an invariant-style culture.
                mrk.ToolTipText = string.Format("{0}", newRoute.Distance.ToString("N2"));
                mrk.ToolTipMode = MarkerTooltipMode.Always;
                // The tooltip marker is attached only when the route has an end point; without one
                // the route is still added, just unlabelled.
                newRoute.ToolTipMarker = mrk;
            }
            newRoute.ToolTipPosition = MapRouteToolTipPosition.Top;
            this._graphicLayer.Routes.Add(newRoute);
            this.MapControl.HelperLineOption = HelperLineOptions.ShowHorizontalAndVertical;
        }

        private void measure_draw_polygon_cmd_Executed(object sender, EventArgs e)
        {
            this.PromptX("按住shift键画线,双击鼠标右键结束画线", 3, eToastPosition.TopCenter);
            this.MapControl.HelperLineOption = HelperLineOptions.ShowHorizontal;
            this.MapControl.DrawPolygon(MeasureAreaCallBack);
        }

        private void MeasureAreaCallBack(GalbeRoPolygon polygon)
        {
            // The object initializer sets Name after the constructor, so every measured polygon
            // ends up named "MeasurePolygon" whatever name was drawn.
            GalbeRoPolygon newPolygon = new GalbeRoPolygon(polygon.Points, polygon.Name)
            {
                Name = "MeasurePolygon",
                Stroke = this.DefaultPolygonStroke,
                Fill = this.DefaultPolygonFill,
                EnableEdit = false,
                EnableDoubleClick = false,
                EnableRightClick = false,
                IsHitTestVisible = true,
            };
            PointLatLng? to;
            to = newPolygon.To;
            if (to.HasValue)
            {
                GalbeRoMarkerEllipse mrk = new GalbeRoMarkerEllipse(to.Value);
                // The area is labelled with the same two-decimal N2 format used for distances.
                mrk.ToolTipText = string.Format("{0}", newPolygon.Area.ToString("N2"));
                mrk.ToolTipMode = MarkerTooltipMode.Always;
                newPolygon.ToolTipMarker = mrk;
            }
            newPolygon.ToolTipPosition = MapRouteToolTipPosition.Top;
            this._graphicLayer.Polygons.Add(newPolygon);
            this.MapControl.HelperLineOption = HelperLineOptions.ShowHorizontalAndVertical;
        }

        public void ClearCurrentCache()
        {
            // Tile caching is cancelled first so no download can write tiles back while the caches
            // are being emptied.
            this.MapControl.Manager.CancelTileCaching();
            this.MapControl.Manager.MemoryCache.Clear();
            DateTime isBefore = DateTime.Now;
            // Passing the current time with the provider's DbId removes every stored tile for the
            // active provider only, leaving other providers' tiles in place.
            this.MapControl.Manager.PrimaryCache.DeleteOlderThan(isBefore, new int?(this.MapControl.MapProvider.DbId));
            // The secondary cache is optional and is purged the same way only when it is
            // configured.
            if (this.MapControl.Manager.SecondaryCache != null)
            {
                this.MapControl.Manager.SecondaryCache.DeleteOlderThan(isBefore, new int?(this.MapControl.MapProvider.DbId));
            }
            this.MapControl.Manager.StartTileCaching();
            // Caching is restarted before the reload, so the reloaded tiles are fetched again and
            // cached afresh.
            this.MapControl.ReloadMap();
        }

        private void ClearGraphicLayer(GraphicType gpType = GraphicType.Null)
        {
            switch (gpType)
            {
                // Polygon and Rectangle clear the same collections, because rectangles are held in
                // the Polygons lists of both layers.
                case GraphicType.Polygon:
                    {
                        this._graphicLayer.Polygons.Clear();
                        this._blockLayer.Polygons.Clear();
                        this.MapControl.ClearPolygons();
                    }
                    break;
                case GraphicType.Maker:
                    {
                        this._graphicLayer.Markers.Clear();
                        this.MapControl.ClearMakers();
                    }
                    break;
                case GraphicType.Route:
                    {
                        this._graphicLayer.Routes.Clear();
                        this.MapControl.ClearRoutes();
                    }
                    break;
                case GraphicType.Rectangle:
                    {
                        this._graphicLayer.Polygons.Clear();
                        this._blockLayer.Polygons.Clear();
                        this.MapControl.ClearPolygons();
                    }
                    break;
                default:  //GraphicType.Null,其他
                    {
                        // The default case also covers a call with no argument, which empties both
                        // layers and every graphic on the map control.
                        this._graphicLayer.Clear();
                        this._blockLayer.Clear();
                        this.MapControl.ClearAllGraphics();
                    }
                    break;
            }
            // These resets run after every case, so any clear drops the loaded file result,
            // download result, sheet tiles and any drag or edit in progress.
            this._currentFileReadResult = null;
            MapDownload_FillResult(null);
            this._currentSheetLineTiles = null;
            this._currentDragableRoute = null;
            this._currentDragableNode = null;
            this._draggedMarker = null;
            this._startEdit = false;
        }

        private void ClearMarkersLayer()
        {
            if (this.CustomLayers == null)
            {
                return;
            }
            // The method returns without asking when no custom layer holds a marker; the warning
            // appears only if there is something to delete.
            if (this.CustomLayers.Sum(x=>x.Value.Markers.Count) <= 0)
            {
                return;
            }
            // Any answer other than Yes leaves every layer untouched.
            if (PromptUtil.Warn("标注点图层下存在点数据,是否删除?") != DialogResult.Yes)
            {
                return;
            }
            foreach (KeyValuePair<string, GalbeRoOverlay> item in this.CustomLayers)
            {
                item.Value.Markers.Clear();
            }
            // After each layer's markers are cleared, the non-default layers themselves are
            // removed and the map is redrawn.
            ClearAllLayersExceptDefault();
            this.MapControl.Refresh();
        }
    }
}
