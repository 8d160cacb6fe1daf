/*
 * Handles mouse interaction on the map control for this part of the form. Right-clicking a polygon
 * builds a context menu whose buttons carry the clicked shape in their Tag, and each click handler
 * reads it back to open a download form, write a KML file, or turn editing on or off. Hover events
 * record which ellipse node or Google marker is under the pointer, and mouse-down sets
 * _isMouseDown; a later left-button mouse move then drags whichever item was recorded. Editing
 * state is shared through _startEdit, _currentDragableRoute, _currentDragableNode and
 * _currentDragableNodes, which StopEdit clears. Mouse-down also starts a background address lookup
 * for the clicked point.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GalbeRo.Business.Util;
using GalbeRo.UI.MetroForms.Forms.Elevations;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Markers;
using DevComponents.DotNetBar;
using PromptUtil = GalbeRo.UI.MetroForms.Forms.PromptUtilX;
using System.ComponentModel;
using GalbeRo.Business.Util.Google;
using System.Drawing;
using System.Drawing.Imaging;
using GalbeRo.Core;
using DevComponents.Tree;
using NPOI.SS.UserModel;
using DevComponents.DotNetBar.Controls;
using GalbeRo.Business.Util.Conver;
using DevComponents.DotNetBar.Metro.ColorTables;
using GalbeRo.WindowsForms.Route.Data;
using GalbeRo.Core.Util;
using GalbeRo.Business.Util.Filter;
using DevComponents.DotNetBar.Metro;
using GalbeRo.WindowsForms.Markers.Utils;
namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MapForm
	{
		/// <summary>
		/// Builds the menu only for right clicks, and not at all for a MapRoute whose
		/// EnableRightClick is false. Each button's Tag holds the clicked shape, so the shared
		/// click handlers know which shape to act on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]

		private void MapControl_OnPolygonClick(GalbeRoPolygon item, MouseEventArgs e)
		{
			if (item == null)
				return;

			if (item is MapRoute)
			{
				if (!(item as MapRoute).EnableRightClick)
					return;
			}
			
			if (e.Button != MouseButtons.Right)
				return;

			var context = new ToolStripDropDown();

			var download = new ToolStripButton("下载地图");
			download.Tag = item;

			var downloadPoi = new ToolStripButton("下载POI");
			downloadPoi.Tag = item;

			var downloadElevation = new ToolStripButton("下载海拔");
			downloadElevation.Tag = item;
			// Elevation download is only clickable once GEInited is set.
			downloadElevation.Enabled = GEInited;

			var exportKml = new ToolStripButton("导出为Kml");
			exportKml.Tag = item;

			var startEdit = new ToolStripButton("开始编辑");
			startEdit.Tag = item;
			// Start is offered only when this shape is not in edit mode and no edit session is
			// open (_startEdit is false). Stop is offered only when both are true, so this menu
			// never opens a second session while one is running.
			startEdit.Enabled = !(item as MapRoute).EnableEdit && !_startEdit;

			var stopEdit = new ToolStripButton("结束编辑");
			stopEdit.Tag = item;
			stopEdit.Enabled = (item as MapRoute).EnableEdit && _startEdit;

			context.Items.Add(download);
			context.Items.Add(downloadPoi);
			context.Items.Add(downloadElevation);
			context.Items.Add(exportKml);
			context.Items.Add(startEdit);
			context.Items.Add(stopEdit);

			// Handlers are attached by position, so these indexes must match the Add order above.
			context.Items[0].Click += DownloadMap;
			context.Items[1].Click += DownloadPoi;
			context.Items[2].Click += DownloadElevation;
			context.Items[3].Click += ExportKml;
			context.Items[4].Click += StartEdit;
			context.Items[5].Click += StopEdit;

			context.Show(this, e.Location);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]

		private void DownloadMap(object sender, EventArgs e)
		{
			try
			{
				var item = sender as ToolStripItem;
				OpenMapDownloadForm(item.Tag as GalbeRoPolygon,true);
			}
			catch (Exception ex)
			{
				string message = "下载地图出错:" + ex.Message;
				LogUtil.Error(message, ex);
				PromptUtil.ErrorX(this, message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DownloadPoi(object sender, EventArgs e)
		{
			try
			{
				var item = sender as ToolStripItem;
				OpenPOIDownloadForm(item.Tag as GalbeRoPolygon);
			}
			catch (Exception ex)
			{
				string message = "下载POI出错:" + ex.Message;
				LogUtil.Error(message, ex);
				PromptUtil.ErrorX(this, message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DownloadElevation(object sender, EventArgs e)
		{
			try
			{
				var item = sender as ToolStripItem;
				OpenElevationDownloadForm(item.Tag as GalbeRoPolygon);
			}
			catch (Exception ex)
			{
				string message = "下载海拔出错:" + ex.Message;
				LogUtil.Error(message, ex);
				PromptUtil.ErrorX(this, message);
			}
		}

		/// <summary>
		/// Tests the Tag against route, then rectangle, then polygon, and the first match decides
		/// the output. A route is written as an open LineString, while rectangles and polygons are
		/// written as closed polygons. A Tag matching none of these writes nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExportKml(object sender, EventArgs e)
		{
			try
			{
				var item = sender as ToolStripItem;

				if (item == null)
					return;

				var dlaFile = new SaveFileDialog();
				dlaFile.FileName = "KMLFileName";
				dlaFile.Title = "导出Kml";
				dlaFile.Filter = "KML (*.kml)|*.kml";

				if (dlaFile.ShowDialog() == DialogResult.OK)
				{
					var fileName = dlaFile.FileName;

					if (item.Tag as GalbeRoRoute != null)
					{
						var route = item.Tag as GalbeRoRoute;
						KmlUtil.SaveLineString(route.Points, "Kml Route",
							fileName);
					}
					else if ((item.Tag as GalbeRoRectangle) != null)
					{
						var recangle = item.Tag as GalbeRoRectangle;
						KmlUtil.SavePolygon(recangle.Points, "Kml Rectangle", fileName);
					}
					else if (item.Tag as GalbeRoPolygon != null)
					{
						var route = item.Tag as GalbeRoPolygon;
						KmlUtil.SavePolygon(route.Points, "Kml Route", fileName);
					}
				}
			}
			catch (Exception ex)
			{
				LogUtil.Error("Export Kml Error", ex);
				PromptUtil.ErrorX(this, "发生错误:" + ex.Message);
			}
		}

		/// <summary>
		/// Makes the route's nodes draggable and marks both the route and the form as editing.
		/// While editing, MapControl_OnMouseMove writes dragged node positions back into the
		/// route's points.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartEdit(object sender, EventArgs e)
		{
			var item = sender as ToolStripItem;
			if (item == null)
				return;

			var route = item.Tag as MapRoute;

			EnableRouteNodesDragable(route);

			if (route != null)
			{
				route.EnableEdit = true;
			}

			_startEdit = true;
		}

		/// <summary>
		/// Reverses StartEdit by clearing every drag target and removing the node markers from
		/// _graphicLayer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StopEdit(object sender, EventArgs e)
		{
			var item = sender as ToolStripItem;
			if (item == null)
				return;

			var route = item.Tag as MapRoute;
			if (route != null)
			{
				route.EnableEdit = false;
			}

			_currentDragableRoute = null;

			if (_currentDragableNode != null)
			{
				_currentDragableNode = null;
			}

			if (_currentDragableNodes != null)
			{
				foreach (var node in _currentDragableNodes)
				{
					_graphicLayer.Markers.Remove(node);
				}
				_currentDragableNodes = null;
			}

			_startEdit = false;
		}

		/// <summary>
		/// Does nothing while the button is held, so a drag that moves faster than the marker keeps
		/// its target instead of dropping it mid-drag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MapControl_OnMarkerLeave(GalbeRoMarker item)
		{
			if (_isMouseDown)
			{
				return;
			}

			if (item is GalbeRoMarkerEllipse)
			{
				_currentDragableNode = null;
			}

			if (item is GalbeRoMarkerGoogle)
			{
				_draggedMarker = null;
			}
		}

		/// <summary>
		/// Records the hovered item as the drag target, but only before a drag starts; OnMouseMove
		/// moves whichever of the two fields is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MapControl_OnMarkerEnter(GalbeRoMarker item)
		{
			if (_isMouseDown)
				return;
			if (item is GalbeRoMarkerEllipse)
			{
				var marker = item as GalbeRoMarkerEllipse;
				_currentDragableNode = marker;
			}


			if (item is GalbeRoMarkerGoogle)
			{
				_draggedMarker = item as GalbeRoMarkerGoogle;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MapControl_OnRouteEnter(GalbeRoRoute item)
		{
            // Hovering a route turns its stroke semi-transparent red (alpha 144); OnRouteLeave
            // sets it back to the same alpha in blue.
            item.Stroke.Color = Color.FromArgb(144, Color.Red);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MapControl_OnRouteLeave(GalbeRoRoute item)
		{
			item.Stroke.Color = Color.FromArgb(144, Color.Blue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MapControl_OnPolygonEnter(GalbeRoPolygon item)
		{
			// Only polygons with EnableDoubleClick get the faint hover fill; OnPolygonLeave
			// restores DefaultPolygonFill.
			if (item.EnableDoubleClick)
			{
				item.Fill = new SolidBrush(Color.FromArgb(20, Color.Blue));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		private void MapControl_OnPolygonLeave(GalbeRoPolygon item)
		{
			if (item.EnableDoubleClick)
			{
				item.Fill = DefaultPolygonFill;
			}
		}


		/// <summary>
		/// 标记拖动
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MapControl_OnMouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				// Shows longitude before latitude. The "###.########" format keeps up to eight
				// decimals and drops trailing zeros, so 116.40000000 is shown as "116.4".
				var latLng = MapControl.FromLocalToLatLng(e.X, e.Y);

				OnMouseMoveCmd.Text = string.Format("{0}, {1}", latLng.Lng.ToString("###.########"),
					latLng.Lat.ToString("###.########"));
			}
			catch (Exception ex)
			{
				LogUtil.Error(ex);
			}


			// Dragging needs the left button held and _isMouseDown set by OnMouseDown. An ellipse
			// node takes priority over a Google marker.
			if (e.Button == MouseButtons.Left)
			{
				if (_isMouseDown)
				{
					var newLocation = MapControl.FromLocalToLatLng(e.X, e.Y);

					if (_currentDragableNode != null)
					{

						// A node's Tag holds its index into the route's Points as a boxed int.
						var indexObject =_currentDragableNode.Tag;

						if (indexObject != null)
						{
							var index = (int?)indexObject;

							if (_currentDragableRoute != null)
							{
								var count = _currentDragableRoute.Points.Count;

								// The guard skips stale indexes: node 5 on a route with 4 points
								// leaves the route unchanged, but the marker itself still moves
								// below.
								if (index < count)
								{
									_currentDragableRoute.Points[index.Value] = newLocation;

									if (_currentDragableRoute is GalbeRoRectangle)
									{
										// Moving one rectangle corner also adjusts the corners
										// that share its edges.
										UpdateRectanglePointsByIndex(_currentDragableRoute as GalbeRoRectangle, index.Value);
									}

									// Recomputes the route's screen position so the redrawn line
									// follows the moved point.
									UpdateRouteLocaltion(_currentDragableRoute);
								}
							}
						}

						_currentDragableNode.Position = newLocation;

						// The tooltip is refreshed on every move so hovering the node shows its
						// new coordinates.
						_currentDragableNode.ToolTipText = string.Format("经度 : {0}  纬度: {1}",newLocation.Lng.ToString("###.########"), newLocation.Lat.ToString("###.########"));
						_currentDragableNode.ToolTipMode = MarkerTooltipMode.OnMouseOver;
						MapControl.UpdateMarkerLocalPosition(_currentDragableNode);
					}
					else if (_draggedMarker != null)
					{
						// A Google marker is only repositioned; no route points change.
						_draggedMarker.Position = newLocation;
						MapControl.UpdateMarkerLocalPosition(_draggedMarker);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MapControl_OnMouseDown(object sender, MouseEventArgs e)
		{
			// Set for any button, because OnMarkerEnter and OnMarkerLeave use it to freeze the
			// drag target.
			_isMouseDown = true;

			if (e.Button == MouseButtons.Right)
			{
				// A right click switches on the permanent helper line and clears the map toolbar.
				MapControl.HelperLineOption = HelperLineOptions.ShowAlways;
				MapControl.ToolBar = MapToolBar.None;
			}

			try
			{
				var latLng = MapControl.FromLocalToLatLng(e.X, e.Y);
				// The address lookup runs on a BackgroundWorker so the UI thread is not blocked;
				// worker_StartQueryAddress receives the clicked coordinates as its argument.
				var worker = new BackgroundWorker();
				worker.DoWork += worker_StartQueryAddress;
				worker.RunWorkerAsync(latLng);
			}
			catch (Exception ex)
			{
				LogUtil.Error(ex);
			}
		}
	}
}
