/*
 * Handles the map tab's toolbar buttons, the context-menu actions on drawn shapes, and mouse
 * dragging of route nodes and markers. The toolbar starts drawing modes on MapControl, and the
 * matching callbacks style the finished shape and add it to graphicLayer. Context-menu handlers
 * read the shape from the clicked item's Tag. Dragging relies on fields shared across the mouse
 * handlers: marker enter and leave choose currentDragableNode or draggedMarker while no button is
 * down, mouse down sets isMouseDown, mouse move moves the chosen target, and mouse up clears them
 * all. Other features are handed to the main form through the static OpenFunctionInMainformEvent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using GalbeRo.Business.Util;
using GalbeRo.Business;
using GalbeRo.WindowsForms.Markers;

namespace GalbeRo.UI.MetroForms.Controls
{
	public partial class MapTabControl : UserControl
	{
		/// <summary>
		/// 下载地图
		/// </summary>
		private void DownloadMap(object sender, EventArgs e)
		{
			// The hard cast throws if sender is not a ToolStripItem, and the error is reported in
			// the catch below. A Tag that is not a GalbeRoPolygon reaches StartDownloadMap as
			// null.
			try
			{
				ToolStripItem toolStripItem = (ToolStripItem)sender;
				this.StartDownloadMap(toolStripItem.Tag as GalbeRoPolygon);
			}
			catch (Exception exception)
			{
				string str = "无法启动下载，异常信息：" + exception.Message;
				LogUtil.Error(str, exception);
				PromptUtilX.ErrorX(this, str, 7, eToastPosition.MiddleCenter);
			}
		}

		/// <summary>
		/// 下载高程
		/// </summary>
		private void DownloadElevation(object sender, EventArgs e)
		{
			// Same flow as DownloadMap, except the shape is passed to StartDownloadElevation.
			try
			{
				ToolStripItem toolStripItem = (ToolStripItem)sender;
				this.StartDownloadElevation(toolStripItem.Tag as GalbeRoPolygon);
			}
			catch (Exception exception)
			{
				string str = "无法启动下载，异常信息：" + exception.Message;
				LogUtil.Error(str, exception);
				PromptUtilX.ErrorX(this, str, 7, eToastPosition.MiddleCenter);
			}
		}

		/// <summary>
		/// POI下载
		/// </summary>
		private void QueryPoi(object sender, EventArgs e)
		{
			// Only a rectangle Tag starts a POI query. Any other Tag type is ignored without a
			// message, and a null sender returns at the null check.
			try
			{
				ToolStripItem toolStripItem = (ToolStripItem)sender;
				if (toolStripItem == null)
				{
					return;
				}
				if (toolStripItem.Tag is GalbeRoRectangle)
				{
					GalbeRoRectangle tag = (GalbeRoRectangle)toolStripItem.Tag;
					this.PoiQueryByRect(tag);
				}
			}
			catch (Exception exception)
			{
				string str = "启动查询异常：" + exception.Message;
				LogUtil.Error(str, exception);
				PromptUtilX.ErrorX(this, str, 7, eToastPosition.MiddleCenter);
			}
		}

		/// <summary>
		/// 导出Kml
		/// </summary>
		private void ExportKml(object sender, EventArgs e)
		{
			try
			{
				ToolStripItem toolStripItem = (ToolStripItem)sender;
				if (toolStripItem == null)
				{
					return;
				}
				GalbeRoPolygon tag;
				// This name is both the dialog's default file name and the name argument passed to
				// KmlUtil. str1 receives the path the user picks.
				string str = "ArcTilerKml.kml";
				string str1 = "";
				SaveFileDialog saveFileDialog = new SaveFileDialog()
				{
					FileName = str,
					Title = "选择Kml文件位置",
					Filter = "Kml文件|*.kml"
				};
				// Cancelling the dialog writes nothing. Tags are tested in the order route,
				// rectangle, polygon, and a Tag matching none of them produces no file.
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					str1 = saveFileDialog.FileName;
					if (toolStripItem.Tag is GalbeRoRoute)
					{
						GalbeRoRoute galbeRoRoute = (GalbeRoRoute)toolStripItem.Tag;
						KmlUtil.SaveLineString(galbeRoRoute.Points, str, str1);
					}
					else if (toolStripItem.Tag is GalbeRoRectangle)
					{
						GalbeRoRectangle galbeRoRectangle = (GalbeRoRectangle)toolStripItem.Tag;
						KmlUtil.SavePolygon(galbeRoRectangle.Points, str, str1);
					}
					else if (toolStripItem.Tag is GalbeRoPolygon)
					{
						tag = (GalbeRoPolygon)toolStripItem.Tag;
						KmlUtil.SavePolygon(tag.Points, str, str1);
					}
				}
			}
			catch (Exception exception)
			{
				LogUtil.Warn("导出Kml异常", exception);
				PromptUtilX.ErrorX(this, string.Concat("导出Kml异常: ", exception.Message), 7, eToastPosition.MiddleCenter);
			}
		}

		/// <summary>
		/// The Tag is cast with 'as', so an item whose Tag is not a MapRoute fails at the
		/// EnableEdit assignment. Draggable node handles are created before edit mode is switched
		/// on, and startEdit records that an edit is in progress.
		/// </summary>
		private void StartEdit(object sender, EventArgs e)
		{
			ToolStripItem toolStripItem = (ToolStripItem)sender;
			if (toolStripItem == null)
			{
				return;
			}
			MapRoute tag = toolStripItem.Tag as MapRoute;
			this.EnableRouteNodesDragable(tag);
			tag.EnableEdit = true;
			this.startEdit = true;
		}

		/// <summary>
		/// Reverses StartEdit. It clears the drag targets and removes every handle marker in
		/// currentDragableNodes from graphicLayer. Setting the list to null afterwards makes a
		/// repeated call skip the removal loop.
		/// </summary>
		private void StopEdit(object sender, EventArgs e)
		{
			ToolStripItem toolStripItem = (ToolStripItem)sender;
			if (toolStripItem == null)
			{
				return;
			}
			MapRoute tag = toolStripItem.Tag as MapRoute;
			tag.EnableEdit = false;
			this.startEdit = false;
			this.currentDragableRoute = null;
			this.currentDragableNode = null;
			if (this.currentDragableNodes != null)
			{
				foreach (GalbeRoMarkerEllipse currentDragableNode in this.currentDragableNodes)
				{
					this.graphicLayer.Markers.Remove(currentDragableNode);
				}
				this.currentDragableNodes = null;
			}
		}

		/// <summary>
		/// A shape is removed only if graphicLayer still holds it. Its points are wrapped in a
		/// temporary MapRoute named "p" so that ClearRouteNodes can clear the node handles for that
		/// shape.
		/// </summary>
		private void DelPolygon(object sender, EventArgs e)
		{
			try
			{
				ToolStripItem toolStripItem = (ToolStripItem)sender;
				if (toolStripItem == null)
				{
					return;
				}
				if (toolStripItem.Tag is GalbeRoRectangle)
				{
					GalbeRoRectangle tag = (GalbeRoRectangle)toolStripItem.Tag;
					if (this.graphicLayer.Polygons.Contains(tag))
					{
						this.graphicLayer.Polygons.Remove(tag);
						MapRoute mapRoute = new MapRoute(tag.Points, "p");
						this.ClearRouteNodes(mapRoute);
					}
				}
				else if (toolStripItem.Tag is GalbeRoPolygon)
				{
					GalbeRoPolygon galbeRoPolygon = (GalbeRoPolygon)toolStripItem.Tag;
					if (this.graphicLayer.Polygons.Contains(galbeRoPolygon))
					{
						this.graphicLayer.Polygons.Remove(galbeRoPolygon);
						MapRoute mapRoute1 = new MapRoute(galbeRoPolygon.Points, "p");
						this.ClearRouteNodes(mapRoute1);
					}
				}
			}
			catch (Exception exception)
			{
				LogUtil.Warn("删除多边形异常", exception);
				PromptUtilX.ErrorX(this, string.Concat("删除多边形异常: ", exception.Message), 7, eToastPosition.MiddleCenter);
			}
		}

		/// <summary>
		/// 鼠标离开Marker
		/// </summary>
		private void MapControl_OnMarkerLeave(GalbeRoMarker item)
		{
			// While a button is held, leave events are ignored. If the cursor outruns the marker
			// during a drag, MapControl_OnMouseMove still has its target.
			if (this.isMouseDown)
			{
				return;
			}
			// Ellipse markers are the draggable route-node handles, and Google-style markers are
			// the placed pins. Each clears only its own drag field.
			if (item is GalbeRoMarkerEllipse)
			{
				this.currentDragableNode = null;
				return;
			}
			if (item is GalbeRoMarkerGoogle)
			{
				this.draggedMarker = null;
			}
		}

		/// <summary>
		/// 鼠标进入Marker
		/// </summary>
		private void MapControl_OnMarkerEnter(GalbeRoMarker item)
		{
			// Ignored while a button is held, so passing over another marker mid-drag does not
			// switch the drag target.
			if (this.isMouseDown)
			{
				return;
			}
			if (item is GalbeRoMarkerEllipse)
			{
				GalbeRoMarkerEllipse galbeRoMarkerEllipse = item as GalbeRoMarkerEllipse;
				this.currentDragableNode = galbeRoMarkerEllipse;
			}
			if (item is GalbeRoMarkerGoogle)
			{
				this.draggedMarker = item as GalbeRoMarkerGoogle;
			}
		}

		/// <summary>
		/// 鼠标进入Route
		/// </summary>
		private void MapControl_OnRouteEnter(GalbeRoRoute item)
		{
			// Only the colour of the existing pen changes: red at alpha 144 on hover, and blue at
			// the same alpha on leave.
			item.Stroke.Color = Color.FromArgb(144, Color.Red);
		}

		/// <summary>
		/// 鼠标离开Route
		/// </summary>
		private void MapControl_OnRouteLeave(GalbeRoRoute item)
		{
			item.Stroke.Color = Color.FromArgb(144, Color.Blue);
		}

		/// <summary>
		/// 进入多边形
		/// </summary>
		private void MapControl_OnPolygonEnter(GalbeRoPolygon item)
		{
			// Only polygons with EnableDoubleClick get the hover fill. On leave they get
			// DefaultPolygonFill, not whatever fill they had before.
			if (item.EnableDoubleClick)
			{
				item.Fill = new SolidBrush(Color.FromArgb(20, Color.Blue));
			}
		}

		/// <summary>
		/// 离开多边形
		/// </summary>
		private void MapControl_OnPolygonLeave(GalbeRoPolygon item)
		{
			if (item.EnableDoubleClick)
			{
				item.Fill = this.DefaultPolygonFill;
			}
		}

		/// <summary>
		/// 移动鼠标
		/// </summary>
		private void MapControl_OnMouseMove(object sender, MouseEventArgs e)
		{
			// Dragging happens only while the left button is down and MapControl_OnMouseDown has
			// set isMouseDown. The pixel position is converted to latitude and longitude once and
			// used for both kinds of target.
			if (e.Button == MouseButtons.Left && this.isMouseDown)
			{
				PointLatLng d = this.MapControl.FromLocalToLatLng(e.X, e.Y);
				if (this.currentDragableNode != null)
				{
					// A handle's Tag holds the index of its point in currentDragableRoute.Points.
					// For example, with a four-point route and Tag 2, Points[2] is replaced. With
					// Tag 4 the route is left unchanged and only the handle moves.
					int? tag = (int?)this.currentDragableNode.Tag;
					if (tag.HasValue && this.currentDragableRoute != null)
					{
						int? nullable = tag;
						int count = this.currentDragableRoute.Points.Count;
						if (nullable.GetValueOrDefault() < count & nullable.HasValue)
						{
							this.currentDragableRoute.Points[tag.Value] = d;
							if (this.currentDragableRoute is GalbeRoRectangle)
							{
								// For a rectangle, the moved index is passed on so its other
								// points can be brought in line with the dragged corner. The
								// route's screen position is then recalculated.
								this.UpdateRectanglePointsByIndex(this.currentDragableRoute as GalbeRoRectangle, tag.Value);
							}
							this.UpdateRouteLocaltion(this.currentDragableRoute);
						}
					}
					this.currentDragableNode.Position = d;
					GalbeRoMarkerEllipse galbeRoMarkerEllipse = this.currentDragableNode;
					// The tooltip labels longitude as X and latitude as Y, each with four
					// decimals, for example "X=116.3975 Y=39.9087".
					object[] objArray = new object[] { d.Lng.ToString("0.0000"), d.Lat.ToString("0.0000") };
					galbeRoMarkerEllipse.ToolTipText = string.Format("X={0} Y={1}", objArray);
					this.currentDragableNode.ToolTipMode = MarkerTooltipMode.OnMouseOver;
					this.MapControl.UpdateMarkerLocalPosition(this.currentDragableNode);
					// A dragged handle takes priority: returning here means a pin in draggedMarker
					// is not moved by the same mouse move.
					return;
				}
				if (this.draggedMarker != null)
				{
					this.draggedMarker.Position = d;
					this.MapControl.UpdateMarkerLocalPosition(this.draggedMarker);
				}
			}
		}

		/// <summary>
		/// 鼠标按下
		/// </summary>
		private void MapControl_OnMouseDown(object sender, MouseEventArgs e)
		{
			// isMouseDown is set for any button. A right click also hides the helper lines and
			// puts the map toolbar back to Disabled.
			this.isMouseDown = true;
			if (e.Button == MouseButtons.Right)
			{
				this.MapControl.HelperLineOption = HelperLineOptions.DontShowAll;
				this.MapControl.ToolBar = MapToolBar.Disabled;
			}
		}

		/// <summary>
		/// 鼠标抬起
		/// </summary>
		private void MapControl_OnMouseUp(object sender, MouseEventArgs e)
		{
			// Ends any drag. Both targets are cleared, so the next drag needs a fresh marker-enter
			// event.
			this.isMouseDown = false;
			this.currentDragableNode = null;
			this.draggedMarker = null;
		}

		private void rectDownloadButtonX_Click(object sender, EventArgs e)
		{
			PromptUtilX.PromptX(this, "请在地图上画框", 3, eToastPosition.TopCenter);
			// Clears the graphic layer, shows helper lines while drawing, and hands the finished
			// rectangle to DrawRectangleCallBack.
			this.ClearGraphicLayer(GraphicType.Null);
			this.MapControl.HelperLineOption = HelperLineOptions.ShowAlways;
			this.MapControl.DrawRectangle(new DrawRectangleHandler(this.DrawRectangleCallBack));
		}

		private void polyDownloadButtonX_Click(object sender, EventArgs e)
		{
			PromptUtilX.PromptX(this, "请在地图上画多边形（右键结束）", 3, eToastPosition.TopCenter);
			// Same flow as rectangle drawing. The finished polygon goes to DrawPolygonCallBack.
			this.ClearGraphicLayer(GraphicType.Null);
			this.MapControl.HelperLineOption = HelperLineOptions.ShowAlways;
			this.MapControl.DrawPolygon(new DrawPolygonHandler(this.DrawPolygonCallBack));
		}

		private void kmlDownloadButtonX_Click(object sender, EventArgs e)
		{
			// The import runs only when SN.Registered passes. Otherwise a warning toast is shown
			// and nothing else happens.
			if (!SN.Registered(Function.MapKeyLocking, Function.UpgradeMapKey))
			{
				PromptUtilX.WarnX(this, "只有专业版、企业版提供此功能，购买注册请联系蓝海软件客服。", 5, eToastPosition.MiddleCenter);
				return;
			}
			try
			{
				using (FileDialog openFileDialog = new OpenFileDialog())
				{
					openFileDialog.CheckPathExists = true;
					// With CheckFileExists false, the dialog does not reject a typed name that
					// does not exist. A read failure is reported by the catch below.
					openFileDialog.CheckFileExists = false;
					openFileDialog.AddExtension = true;
					openFileDialog.ValidateNames = true;
					openFileDialog.Title = "选择Kml文件";
					openFileDialog.FilterIndex = 1;
					openFileDialog.RestoreDirectory = true;
					openFileDialog.Filter = "Kml (*.kml)|*.kml";
					if (openFileDialog.ShowDialog() == DialogResult.OK)
					{
						// The existing shapes are cleared only after a file is chosen, so
						// cancelling keeps the current drawing.
						this.ClearGraphicLayer(GraphicType.Null);
						this.InitKMLPlaceMarks(KmlUtil.GetPlaceMarksFromKmlFile(openFileDialog.FileName));
					}
				}
			}
			catch (Exception exception)
			{
				PromptUtilX.ErrorX(this, string.Concat("读取Kml时出现异常：", exception.Message), 7, eToastPosition.MiddleCenter);
			}
		}

		private void DrawRectangleCallBack(RectLatLng rect)
		{
			// RectLatLng gives Top and Bottom as latitudes and Left and Right as longitudes, so
			// the two corners are top-left and bottom-right.
			GalbeRoRectangle galbeRoRectangle = new GalbeRoRectangle(new PointLatLng(rect.Top, rect.Left), new PointLatLng(rect.Bottom, rect.Right))
			{
				Name = "custom-rect",
				Stroke = this.DefaultRectangleStroke,
				Fill = this.DefaultRectangleFill,
				IsHitTestVisible = true,
				EnableRightClick = true,
				EnableEdit = true
			};
			// startEdit is set, and the node handles are made draggable below, so a new rectangle
			// can be reshaped right away.
			this.startEdit = true;
			galbeRoRectangle.Title = "双击下载（右击更多操作）";
			// The tooltip marker sits at the shape's To point and shows the area in square
			// kilometres to six decimals. Rectangles anchor it at the End; polygons and routes
			// anchor it at the Center.
			GalbeRoMarkerEllipse galbeRoMarkerEllipse = new GalbeRoMarkerEllipse(galbeRoRectangle.To.Value)
			{
				ToolTipText = string.Format("总面积：{0}平方千米", galbeRoRectangle.Area.ToString("0.000000")),
				ToolTipMode = MarkerTooltipMode.OnMouseOver
			};
			galbeRoRectangle.ToolTipMarker = galbeRoMarkerEllipse;
			galbeRoRectangle.ToolTipPosition = MapRouteToolTipPosition.End;
			this.graphicLayer.Polygons.Add(galbeRoRectangle);
			this.EnableRouteNodesDragable(galbeRoRectangle);
			this.MapControl.HelperLineOption = HelperLineOptions.DontShowAll;
		}

		private void DrawPolygonCallBack(GalbeRoPolygon polygon)
		{
			// Builds a new polygon from the drawn points, styled with the default polygon pen and
			// fill, and adds that copy to graphicLayer.
			GalbeRoPolygon description = new GalbeRoPolygon(polygon.Points, polygon.Name)
			{
				Name = "custom-poly",
				Stroke = this.DefaultPolygonStroke,
				Fill = this.DefaultPolygonFill,
				IsHitTestVisible = true,
				EnableRightClick = true,
				EnableEdit = true
			};
			this.startEdit = true;
			description.Title = "双击下载（右击更多操作）";
			GalbeRoMarkerEllipse galbeRoMarkerEllipse = new GalbeRoMarkerEllipse(description.To.Value)
			{
				ToolTipText = string.Format("总面积：{0}平方千米", description.Area.ToString("0.000000")),
				ToolTipMode = MarkerTooltipMode.OnMouseOver
			};
			description.ToolTipMarker = galbeRoMarkerEllipse;
			description.ToolTipPosition = MapRouteToolTipPosition.Center;
			this.graphicLayer.Polygons.Add(description);
			this.EnableRouteNodesDragable(description);
			this.MapControl.HelperLineOption = HelperLineOptions.DontShowAll;
		}

		private void openDownloadTaskButtonX_Click(object sender, EventArgs e)
		{
			// Forwards the request to whatever the main form has subscribed. With no subscriber
			// the click does nothing.
			if (MapTabControl.OpenFunctionInMainformEvent != null)
			{
				MapTabControl.OpenFunctionInMainformEvent.Invoke(FunctionForm.DownloadTask);
			}
		}

		private void zoomOutButtonX_Click(object sender, EventArgs e)
		{
			// Each click changes the zoom by one level.
			this.MapControl.Zoom -= 1;
		}

		private void zoomInButtonX_Click(object sender, EventArgs e)
		{
			this.MapControl.Zoom += 1;
		}

		private void panButtonX_Click(object sender, EventArgs e)
		{
			// Leaves any drawing tool by setting the toolbar to Disabled and hiding helper lines.
			this.MapControl.ToolBar = MapToolBar.Disabled;
			this.MapControl.HelperLineOption = HelperLineOptions.DontShowAll;
		}

		private void refreshButtonX_Click(object sender, EventArgs e)
		{
			// The cache is cleared before the reload so that tiles are fetched again rather than
			// served from cache.
			this.ClearCurrentCache();
			this.MapControl.ReloadMap();
		}

		private void fullExtentButtonX_Click(object sender, EventArgs e)
		{
			this.MapControl.FullExtent();
		}

		private void clearButtonX_Click(object sender, EventArgs e)
		{
			// Clears both the drawn shapes and the marker layer.
			this.ClearGraphicLayer(GraphicType.Null);
			this.ClearMarkersLayer();
		}

		/// <summary>
		/// 绘制线
		/// </summary>
		private void toolbarDrawLine_Click(object sender, EventArgs e)
		{
			this.ClearGraphicLayer(GraphicType.Null);
			this.MapControl.HelperLineOption = HelperLineOptions.ShowAlways;
			this.MapControl.DrawRoute(new DrawRouteHandler(this.DrawRouteCallBack));
		}

		/// <summary>
		/// 绘制线回调事件
		/// </summary>
		private void DrawRouteCallBack(GalbeRoRoute route)
		{
			// Routes get the default route pen. Edit mode is not enabled and no drag handles are
			// created, so a drawn route cannot be reshaped. The length is shown in kilometres to
			// three decimals, and the label is always visible.
			GalbeRoRoute galbeRoRoute = new GalbeRoRoute(route.Points, route.Name)
			{
				Stroke = this.DefaultRouteStroke,
				IsHitTestVisible = true,
				EnableRightClick = true
			};
			GalbeRoMarkerEllipse galbeRoMarkerEllipse = new GalbeRoMarkerEllipse(galbeRoRoute.To.Value)
			{
				ToolTipText = string.Format("总长度：{0}千米", galbeRoRoute.Distance.ToString("0.000")),
				ToolTipMode = MarkerTooltipMode.Always
			};
			galbeRoRoute.ToolTipMarker = galbeRoMarkerEllipse;
			galbeRoRoute.ToolTipPosition = MapRouteToolTipPosition.Center;
			this.graphicLayer.Routes.Add(galbeRoRoute);
			this.MapControl.HelperLineOption = HelperLineOptions.DontShowAll;
		}

		/// <summary>
		/// 添加标注
		/// </summary>
		private void toolbarAddPin_Click(object sender, EventArgs e)
		{
			// Switches the map to the pin tool. The clicked position comes back through
			// DrawMarkerCallBack.
			PromptUtilX.PromptX(this, "请在地图上点击", 3, eToastPosition.TopCenter);
			this.MapControl.ToolBar = MapToolBar.Pin;
			this.MapControl.DrawMarker(new DrawMarkerHandler(this.DrawMarkerCallBack));
		}

		/// <summary>
		/// 绘制标注回调事件
		/// </summary>
		private void DrawMarkerCallBack(GalbeRoMarker marker)
		{
			bool flag;
			// A pin is created only when the settings dialog returns Yes; any other result
			// discards the click.
			MarkerSettingMsgBox markerSettingMsgBox = new MarkerSettingMsgBox(marker.Position, this.customLayers);
			if (markerSettingMsgBox.ShowDialog() == DialogResult.Yes)
			{
				GalbeRoMarkerGoogle galbeRoMarkerGoogle = new GalbeRoMarkerGoogle(marker.Position, markerSettingMsgBox.MarkerStyle)
				{
					IsHitTestVisible = true,
					EnableRightClick = true,
					Properties = markerSettingMsgBox.Properties
				};
				// Each property is appended as "key:value" plus CRLF. For example, {name: A, type:
				// B} gives "name:A\r\ntype:B\r\n".
				foreach (KeyValuePair<string, string> property in markerSettingMsgBox.Properties)
				{
					galbeRoMarkerGoogle.ToolTipText = string.Concat(galbeRoMarkerGoogle.ToolTipText, string.Format("{0}:{1}\r\n", property.Key, property.Value));
				}
				galbeRoMarkerGoogle.ToolTipMode = markerSettingMsgBox.TooltipMode;
				GalbeRoOverlay modifiedLayer = markerSettingMsgBox.ModifiedLayer;
				// The layer chosen in the dialog is registered in customLayers once per Id. It is
				// added to the map's overlays only if missing, and flag records whether that
				// happened on this call.
				if (!this.customLayers.ContainsKey(modifiedLayer.Id))
				{
					this.customLayers.Add(modifiedLayer.Id, modifiedLayer);
				}
				if (!this.MapControl.Overlays.Contains(modifiedLayer))
				{
					flag = true;
					this.MapControl.Overlays.Add(modifiedLayer);
					this.MapControl.Refresh();
				}
				else
				{
					flag = false;
				}
				modifiedLayer.Markers.Add(galbeRoMarkerGoogle);
				// The layer tree gets a node only for a layer it lacks. Its feature count is
				// refreshed on every pin.
				if (!this.HasLayer(modifiedLayer.Id))
				{
					this.AddLayerToTree(modifiedLayer.Name, modifiedLayer.Id, modifiedLayer.Markers.Count, galbeRoMarkerGoogle.Style.ToString());
				}
				this.UpdateFeaturesCount(modifiedLayer.Id, modifiedLayer.Name, modifiedLayer.Markers.Count);
				// Layers whose Id contains the default-layer prefix take the style of the newest
				// pin.
				if (modifiedLayer.Id.Contains("DEFAULT_MARKERS_LAYER_"))
				{
					this.UpdateLayerStyle(modifiedLayer.Id, galbeRoMarkerGoogle.Style.ToString());
				}
				// The layer panel is expanded only when this pin added a new overlay to the map
				// and the panel is collapsed.
				if (!this.expandableSplitter1.Expanded)
				{
					if (flag)
					{
						this.expandableSplitter1.Expanded = true;
					}
				}
			}
		}

		private void toolbarGpx_Click(object sender, EventArgs e)
		{
			using (FileDialog openFileDialog = new OpenFileDialog())
			{
				// The dialog opens in a "gpx" folder under the application's base directory.
				openFileDialog.InitialDirectory = string.Concat(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "gpx");
				openFileDialog.CheckPathExists = true;
				openFileDialog.CheckFileExists = false;
				openFileDialog.AddExtension = true;
				openFileDialog.DefaultExt = "gpx";
				openFileDialog.ValidateNames = true;
				openFileDialog.Title = "选择GPX文件";
				openFileDialog.Filter = "GPX文件 (*.gpx)|*.gpx|所有文件 (*.*)|*.*";
				openFileDialog.FilterIndex = 1;
				openFileDialog.RestoreDirectory = true;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// The whole file is read and deserialized by the map manager. A null
						// result adds nothing and skips the zoom.
						string str = File.ReadAllText(openFileDialog.FileName);
						gpxType gpxType = this.MapControl.Manager.DeserializeGPX(str);
						if (gpxType != null)
						{
							List<PointLatLng> geoPoints = new List<PointLatLng>();
							// Each track becomes one route holding the points of all its segments
							// joined in order. The end of one segment is therefore drawn connected
							// to the start of the next.
							if (gpxType.trk != null && (int)gpxType.trk.Length > 0)
							{
								trkType[] trkTypeArray = gpxType.trk;
								int num = 0;
								while (num < (int)trkTypeArray.Length)
								{
									trkType _trkType = trkTypeArray[num];
									geoPoints = new List<PointLatLng>();
									trksegType[] trksegTypeArray = _trkType.trkseg;
									for (int i = 0; i < (int)trksegTypeArray.Length; i++)
									{
										wptType[] wptTypeArray = trksegTypeArray[i].trkpt;
										for (int j = 0; j < (int)wptTypeArray.Length; j++)
										{
											wptType _wptType = wptTypeArray[j];
											geoPoints.Add(new PointLatLng((double)_wptType.lat, (double)_wptType.lon));
										}
									}
									// A missing track name becomes an empty string.
									string str1 = (string.IsNullOrEmpty(_trkType.name) ? string.Empty : _trkType.name);
									GalbeRoRoute galbeRoRoute = new GalbeRoRoute(geoPoints, str1)
									{
										Stroke = new Pen(Color.FromArgb(144, Color.Red))
										{
											Width = 5f,
											DashStyle = DashStyle.DashDot
										}
									};
									this.graphicLayer.Routes.Add(galbeRoRoute);
									num++;
								}
							}
							// Each GPX route becomes its own route from its points, with the same
							// red dash-dot pen of width 5.
							if (gpxType.rte != null && (int)gpxType.rte.Length > 0)
							{
								rteType[] rteTypeArray = gpxType.rte;
								int num1 = 0;
								while (num1 < (int)rteTypeArray.Length)
								{
									rteType _rteType = rteTypeArray[num1];
									geoPoints = new List<PointLatLng>();
									wptType[] wptTypeArray1 = _rteType.rtept;
									for (int k = 0; k < (int)wptTypeArray1.Length; k++)
									{
										wptType _wptType1 = wptTypeArray1[k];
										geoPoints.Add(new PointLatLng((double)_wptType1.lat, (double)_wptType1.lon));
									}
									string str2 = (string.IsNullOrEmpty(_rteType.name) ? string.Empty : _rteType.name);
									GalbeRoRoute galbeRoRoute1 = new GalbeRoRoute(geoPoints, str2)
									{
										Stroke = new Pen(Color.FromArgb(144, Color.Red))
										{
											Width = 5f,
											DashStyle = DashStyle.DashDot
										}
									};
									this.graphicLayer.Routes.Add(galbeRoRoute1);
									num1++;
								}
							}
							// After all tracks and routes are added, the map is fitted to the
							// routes.
							this.MapControl.ZoomAndCenterRoutes(null);
						}
					}
					catch (Exception exception)
					{
						PromptUtilX.ErrorX(this, string.Concat("导入GPX文件错误：", exception.Message), 7, eToastPosition.MiddleCenter);
					}
				}
			}
		}

		private void toolBarDrawGrid_ValueChanged(object sender, EventArgs e)
		{
			// The tile grid lines follow the switch's current value.
			this.MapControl.ShowTileGridLines = this.barDrawGrid.Value;
		}

		private void toolBarClearCache_Click(object sender, EventArgs e)
		{
			this.ClearCurrentCache();
			this.MapControl.ReloadMap();
		}

		private void barReadFile_Click(object sender, EventArgs e)
		{
			// The form opens modally. Whatever it reads is delivered through the ReadComplete
			// handler.
			ReadFileForm readFileForm = new ReadFileForm();
			readFileForm.ReadComplete += new ReadFileForm.ReadCompleteHandler(this.readFileForm_ReadComplete);
			readFileForm.ShowDialog();
		}

		private void barLayerControl_Click(object sender, EventArgs e)
		{
			// Toggles the layer panel. A hidden panel is shown and expanded, and a visible one is
			// collapsed first and then hidden.
			if (!this.expandableSplitter1.Visible)
			{
				this.ShowLayerControl();
				return;
			}
			if (this.expandableSplitter1.Expanded)
			{
				this.expandableSplitter1.Expanded = false;
			}
			this.expandableSplitter1.Visible = false;
		}

		private void ShowLayerControl()
		{
			this.expandableSplitter1.Visible = true;
			if (!this.expandableSplitter1.Expanded)
			{
				this.expandableSplitter1.Expanded = true;
			}
		}

		private void barPOIDownload_Click(object sender, EventArgs e)
		{
			this.InitPoiDownload(false);
		}

		/// <summary>
		/// With onlyShowPoiPanel false this toggles the POI panel. With true it always shows the
		/// panel. Every time the panel is shown, the style list is rebuilt from scratch with ten
		/// entries and the first one is selected.
		/// </summary>
		private void InitPoiDownload(bool onlyShowPoiPanel = false)
		{
			if (this.expandableSplitter2.Visible && !onlyShowPoiPanel)
			{
				if (this.expandableSplitter2.Expanded)
				{
					this.expandableSplitter2.Expanded = false;
				}
				this.expandableSplitter2.Visible = false;
				return;
			}
			this.expandableSplitter2.Visible = true;
			if (!this.expandableSplitter2.Expanded)
			{
				this.expandableSplitter2.Expanded = true;
			}
			this.markerStyleComboBoxEx.ItemHeight = 25;
			this.markerStyleComboBoxEx.Items.Clear();
			this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.gray_star));
			this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.small_green));
			this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.small_yellow));
			this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.blue_small));
			this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.green_small));
			this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.orange_small));
			this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.purple_small));
			this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.red_small));
			this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.small_red));
			this.markerStyleComboBoxEx.Items.Add(this.GetMarkerStyleItem(GalbeRoMarkerGoogleType.small_purple));
			this.markerStyleComboBoxEx.SelectedIndex = 0;
			// The POI limit notice is set only when this registration check passes.
			if (SN.Registered(Function.BasicVersion, Function.UpgradeMapKey))
			{
				this.poiInfoLabel.Text = "试用版查询限制为5000条";
			}
		}

		private ComboItem GetMarkerStyleItem(GalbeRoMarkerGoogleType markerType)
		{
			// The icon is looked up by the enum value's name. The Tag keeps the enum value so the
			// selected style can be read back from the item.
			ComboItem comboItem = new ComboItem()
			{
				Image = IconTool.GetIcon(markerType.ToString()),
				Tag = markerType
			};
			return comboItem;
		}

		private void barGE_Click(object sender, EventArgs e)
		{
			if (MapTabControl.OpenFunctionInMainformEvent != null)
			{
				MapTabControl.OpenFunctionInMainformEvent.Invoke(FunctionForm.GE);
			}
		}

		private void barServicePublish_Click(object sender, EventArgs e)
		{
			// barHotText is hidden before the request is forwarded, whether or not the main form
			// has subscribed.
			this.barHotText.Visible = false;
			if (MapTabControl.OpenFunctionInMainformEvent != null)
			{
				MapTabControl.OpenFunctionInMainformEvent.Invoke(FunctionForm.ServicePublish);
			}
		}

		private void barCordsRectify_Click(object sender, EventArgs e)
		{
			if (MapTabControl.OpenFunctionInMainformEvent != null)
			{
				MapTabControl.OpenFunctionInMainformEvent.Invoke(FunctionForm.CordsRectify);
			}
		}

		private void barProject_Click(object sender, EventArgs e)
		{
			if (MapTabControl.OpenFunctionInMainformEvent != null)
			{
				MapTabControl.OpenFunctionInMainformEvent.Invoke(FunctionForm.Project);
			}
		}

		private void barBuildOverview_Click(object sender, EventArgs e)
		{
			if (MapTabControl.OpenFunctionInMainformEvent != null)
			{
				MapTabControl.OpenFunctionInMainformEvent.Invoke(FunctionForm.BuildOverview);
			}
		}
	}
}
