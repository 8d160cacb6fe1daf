/*
 * Routes a polygon drawn on the map to one of three download flows (map tiles, elevation or POI)
 * and handles the elevation flow's callbacks on the UI thread. OpenDownloadForm asks the
 * MapDownload_GetDownloadType delegate which flow to take and passes the shape to the matching
 * opener. Each opener ends by clearing the map toolbar and calling RectifyDrag. The elevation
 * callbacks first move themselves onto the form's thread with BeginInvoke. They then either let
 * the user pick a storage file, or initialise the elevation set and start the download tool behind
 * a progress form.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.IO.IsolatedStorage;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using GalbeRo.Business;
using GalbeRo.Business.GeoDBAccess;
using GalbeRo.Business.Managers;
using GalbeRo.Business.OssUtil;
using GalbeRo.Core.Actions;
using GalbeRo.Core.Projection;
using GalbeRo.CoreMap;
using GalbeRo.UI.MetroForms.Controls.GeoFence;
using GalbeRo.UI.MetroForms.Controls.Kml;
using GalbeRo.UI.MetroForms.Controls.POI;
using GalbeRo.UI.MetroForms.Controls.Preferences.MapLayer;
using GalbeRo.UI.MetroForms.Controls.Route;
using GalbeRo.UI.MetroForms.Controls.WMS;
using GalbeRo.UI.MetroForms.Forms.CaptureCanvas;
using GalbeRo.UI.MetroForms.Forms.GeoFence;
using GalbeRo.UI.MetroForms.Forms.GoogleElevation;
using GalbeRo.UI.MetroForms.Forms.GroupManager;
using GalbeRo.UI.MetroForms.Forms.ImportData;
using GalbeRo.UI.MetroForms.Forms.LAS;
using GalbeRo.UI.MetroForms.Forms.Preferences;
using GalbeRo.UI.MetroForms.Forms.Project;
using GalbeRo.UI.MetroForms.Forms.Route;
using GalbeRo.UI.MetroForms.UrbanUI.Forms.File;
using GalbeRo.UI.MetroForms.UrbanUI.Forms.Plug;
using GalbeRo.WindowsForms;
using GalbeRo.WindowsForms.Route;
using FC.GEPluginCtrls;
using NPOI.HSSF.UserModel;
using SharpKml.Base;
using SharpKml.Dom;
using Microsoft.CSharp;
using Microsoft.CSharp.RuntimeBinder;
using NPOI.SS.UserModel;
using SharpKml.Engine;
using tN6Zi5XF3XZoicCQnj;
using GalbeRo.CommonTypes.PostLocationType;
using GalbeRo.CommonTypes.Enums;
using GalbeRo.Common.Extensions;
using GalbeRo.CommonUtil.FileUtils;
using GalbeRo.CommonUtil.InputLimit;
using GalbeRo.CoreMap.Kml;
using GalbeRo.CoreMap.Routes;
using GalbeRo.UI.MetroForms.Controls;
using GalbeRo.UI.MetroForms.Controls.GoogleEarth;
using GalbeRo.UI.MetroForms.Controls.KmlMarker;
using GalbeRo.UI.MetroForms.Controls.KmlPolygon;
using GalbeRo.UI.MetroForms.Controls.KmlPolyline;
using GalbeRo.UI.MetroForms.Controls.LAS;
using GalbeRo.UI.MetroForms.Controls.MarkerIcon;
using GalbeRo.UI.MetroForms.Controls.Preferences;
using GalbeRo.UI.MetroForms.Controls.Preferences.MapMouse;
using GalbeRo.UI.MetroForms.Controls.Preferences.MapProvider;
using GalbeRo.UI.MetroForms.Controls.Preferences.MapTags;
using GalbeRo.UI.MetroForms.Controls.Preferences.Security;
using GalbeRo.UI.MetroForms.Controls.Preferences.Ui;
using GalbeRo.UI.MetroForms.Controls.Setting;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.UI.MetroForms.Forms.BussinessArea;
using GalbeRo.UI.MetroForms.Forms.BussinessArea.Delivery;
using GalbeRo.UI.MetroForms.Forms.BussinessArea.OrderLocationChecker;
using GalbeRo.UI.MetroForms.Forms.Browse;
using GalbeRo.UI.MetroForms.Forms.BussinessArea.Pal;
using GalbeRo.UI.MetroForms.Forms.Common;
using GalbeRo.UI.MetroForms.Forms.HiRadar;
using GalbeRo.UI.MetroForms.Forms.WMS;
using Timer = System.Threading.Timer;
using GalbeRo.UI.MetroForms.UrbanUI.Forms;
using GalbeRo.Business.WCF_Contract;
using GalbeRo.CommonTypes;
using GalbeRo.WindowsForms.Geocode;
using GalbeRo.CoreMap.Marker;
using GalbeRo.UI.MetroForms.Forms.OSS;
using GalbeRo.UI.MetroForms.Forms.SpeedButton;

namespace GalbeRo.UI.MetroForms.Forms
{
	public partial class MapForm : OfficeForm
	{
		/// <summary>
		/// Picks a tile level by testing the area against ascending thresholds, and the first bound
		/// the area falls under wins. Smaller areas get higher levels: 16 below 500, down to 8
		/// below 1,000,000, and 7 at or above that. For example, 3,000 fails the 2,500 test and
		/// passes the 5,000 one, giving 13. Every area from 2,500 up to 10,000 gives 13. A NaN
		/// fails every comparison and also yields 7.
		/// </summary>
		private int calcElevationTilesLevelByArea(double area)
		{
			int num = 7;
			if (area < 500.0)
			{
				num = 16;
			}
			else if (area < 1000.0)
			{
				num = 15;
			}
			else if (area < 2500.0)
			{
				num = 14;
			}
			else if (area < 5000.0)
			{
				num = 13;
			}
			else if (area < 10000.0)
			{
				num = 13;
			}
			else if (area < 25000.0)
			{
				num = 12;
			}
			else if (area < 50000.0)
			{
				num = 11;
			}
			else if (area < 100000.0)
			{
				num = 10;
			}
			else if (area < 500000.0)
			{
				num = 9;
			}
			else if (area < 1000000.0)
			{
				num = 8;
			}
			return num;
		}
		/// <summary>
		/// Runs when the background elevation calculation finishes. A null Result shows an error
		/// toast, and a Result that is not an ElevationCalcParam is ignored without any message.
		/// Only when both Bounds and Polygon are set does it announce the bounds count and open the
		/// parameter form. A result missing either one gets a different error toast.
		/// </summary>
		private void worker_ElevationCalcCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Result != null)
			{
				MapForm.ElevationCalcParam elevationCalcParam = e.Result as MapForm.ElevationCalcParam;
				if (elevationCalcParam != null)
				{
					if (elevationCalcParam.Bounds != null && elevationCalcParam.Polygon != null)
					{
						PromptUtilX.PromptX(this, string.Format(yr3N6As04UGFJZROHK.ayrX3N6A0(147372), elevationCalcParam.Bounds.Count), 5, eToastPosition.TopCenter);
						this.ShowElevationParamForm(elevationCalcParam.Polygon, elevationCalcParam.Bounds);
					}
					else
					{
						PromptUtilX.ErrorX(this, yr3N6As04UGFJZROHK.ayrX3N6A0(147336), 5, eToastPosition.TopCenter);
					}
				}
			}
			else
			{
				PromptUtilX.ErrorX(this, yr3N6As04UGFJZROHK.ayrX3N6A0(147300), 5, eToastPosition.TopCenter);
			}
		}
		/// <summary>
		/// Can be called from any thread. Off the UI thread it queues itself through BeginInvoke
		/// with the same arguments and returns at once, so the caller does not wait for the dialog.
		/// </summary>
		internal void SelectElevationStoragePathHandler(string type, Controls.GoogleEarth.ReturnElevationStoragePathDeleage callBack)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Controls.GoogleEarth.SelectElevationStoragePathDeleage(this.SelectElevationStoragePathHandler), new object[]
				{
					type,
					callBack
				});
				return;
			}
			// CheckFileExists is off so the user may name a file that does not exist yet, though
			// its folder must exist. The callback runs only on OK; cancelling leaves it uncalled,
			// so the caller gets no answer in that case.
			using (OpenFileDialog openFileDialog = new OpenFileDialog())
			{
				openFileDialog.CheckFileExists = false;
				openFileDialog.CheckPathExists = true;
				openFileDialog.FilterIndex = 1;
				openFileDialog.RestoreDirectory = true;
				openFileDialog.Title = yr3N6As04UGFJZROHK.ayrX3N6A0(147416);
				openFileDialog.AddExtension = true;
				openFileDialog.ValidateNames = true;
				// The filter is chosen by comparing type with one fixed string using ordinal
				// Equals. Any other value, including one that differs only in case, gets the
				// second filter.
				openFileDialog.Filter = (type.Equals(yr3N6As04UGFJZROHK.ayrX3N6A0(147432)) ? yr3N6As04UGFJZROHK.ayrX3N6A0(147486) : yr3N6As04UGFJZROHK.ayrX3N6A0(147442));
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					callBack(openFileDialog.FileName);
				}
			}
		}
		/// <summary>
		/// Entered once the download parameters are confirmed, and like the path handler it
		/// re-posts itself to the UI thread when needed. The steps run in a fixed order: the
		/// elevation set initialises, a tool is built on the shared static geWebBrowser, the
		/// progress form is shown, the tool initialises, and only then does Run start. A failed
		/// Init shows its message for 7 seconds and stops there.
		/// </summary>
		internal void OnInputDownloadParmeterCompletedHandler(Controls.GoogleEarth.GoogleElevationDownloadParameter parameter, GalbeRo.Business.GoogleEarth.IElevationSet elevationSet)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Controls.GoogleEarth.DownloadParametersDelegate(this.OnInputDownloadParmeterCompletedHandler), new object[]
				{
					parameter,
					elevationSet
				});
				return;
			}
			string text;
			if (!elevationSet.Init(out text))
			{
				PromptUtilX.ErrorX(this, text, 7, eToastPosition.MiddleCenter);
				return;
			}
			Controls.GoogleEarth.GoogleEarthElevationTool googleEarthElevationTool = new Controls.GoogleEarth.GoogleEarthElevationTool(MapForm.geWebBrowser, elevationSet, parameter);
			UIUtil.ShowDownloadProgressForm(googleEarthElevationTool);
			if (!googleEarthElevationTool.Init(out text))
			{
				PromptUtilX.ErrorX(this, text, 7, eToastPosition.MiddleCenter);
				return;
			}
			googleEarthElevationTool.Run();
		}
		/// <summary>
		/// When no MapDownload_GetDownloadType delegate is attached, the map download is the
		/// default. When one is attached, DownloadType.Null and any value other than Map, Elevation
		/// or POI open nothing and leave the toolbar as it is.
		/// </summary>
		private void OpenDownloadForm(GalbeRoPolygon item, bool isRightClick)
		{
			if (this.MapDownload_GetDownloadType != null)
			{
				DownloadType downloadType = this.MapDownload_GetDownloadType();
				if (downloadType != DownloadType.Null)
				{
					switch (downloadType)
					{
					case DownloadType.Map:
						this.OpenMapDownloadForm(item, isRightClick);
						return;
					case DownloadType.Elevation:
						this.OpenElevationDownloadForm(item);
						return;
					case DownloadType.POI:
						this.OpenPOIDownloadForm(item);
						return;
					default:
						return;
					}
				}
			}
			else
			{
				this.OpenMapDownloadForm(item, isRightClick);
			}
		}
		private void OpenMapDownloadForm(GalbeRoPolygon item, bool isRightClick)
		{
			// The download name is the shape's own Name unless it is empty or equals a fixed
			// placeholder string. In that case the current day, hour and second are appended, so
			// an unnamed shape drawn on the 5th at 14:xx:09 gets a suffix built from 5, 14 and 9.
			// Rectangles go to DownloadByRectangle and any other polygon to DownloadByBoundaries.
			if (item is GalbeRoRectangle)
			{
				GalbeRoRectangle rect = item as GalbeRoRectangle;
				this.DownloadByRectangle(rect, (((MapRoute)item).Name != yr3N6As04UGFJZROHK.ayrX3N6A0(147512) && !string.IsNullOrEmpty(((MapRoute)item).Name)) ? ((MapRoute)item).Name : (((MapRoute)item).Name + string.Format(yr3N6As04UGFJZROHK.ayrX3N6A0(147538), DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Second)), isRightClick);
			}
			else
			{
				this.DownloadByBoundaries(item, ((MapRoute)item).Name != yr3N6As04UGFJZROHK.ayrX3N6A0(147562) && !string.IsNullOrEmpty(((MapRoute)item).Name) ? ((MapRoute)item).Name : (((MapRoute)item).Name + string.Format(yr3N6As04UGFJZROHK.ayrX3N6A0(147588), DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Second)), isRightClick);
			}
			// Clearing the toolbar and calling RectifyDrag afterwards ends the drawing mode used
			// to pick the area.
			this.MapControl.ToolBar = MapToolBar.None;
			this.MapControl.RectifyDrag();
		}
		private void OpenPOIDownloadForm(GalbeRoPolygon item)
		{
			// The parameter form is created once, and later calls show the same instance again.
			if (this.poiParamForm == null)
			{
				this.poiParamForm = new NewPOIDownloadForm();
			}
			// Cancelling returns without querying and without resetting the toolbar.
			if (this.poiParamForm.ShowDialog() == DialogResult.OK)
			{
				this.poiParamForm.Init();
				this.SetPoiUI(true);
				GalbeRoRectangle galberoRectangle = null;
				if (item != null)
				{
					// A four-point rectangle is rebuilt from opposite corners 0 and 2.
					// Any other shape is used as a rectangle only if it already is one; otherwise
					// it is queried as a polygon.
					if (((MapRoute)item).Points.Count != 4 || !(item is GalbeRoRectangle))
					{
						galberoRectangle = item as GalbeRoRectangle;
					}
					else
					{
						galberoRectangle = new GalbeRoRectangle(((MapRoute)item).Points[0], ((MapRoute)item).Points[2]);
					}
				}
				// A null item skips both queries. The POI UI is still switched on, the toolbar
				// reset and the POI panel shown.
				if (galberoRectangle != null)
				{
					this.PoiQueryByRect(this.poiParamForm.Manufacturer, this.poiParamForm.KeyWords, this.poiParamForm.QueryType, this.poiParamForm.Filter, this.poiParamForm.ShowMarker, this.poiParamForm.DispMarker, galberoRectangle);
				}
				else if (item != null)
				{
					this.PoiQueryByPoly(this.poiParamForm.Manufacturer, this.poiParamForm.KeyWords, this.poiParamForm.QueryType, this.poiParamForm.Filter, this.poiParamForm.ShowMarker, this.poiParamForm.DispMarker, item);
				}
				this.MapControl.ToolBar = MapToolBar.None;
				this.MapControl.RectifyDrag();
				this.ShowPOIPanel();
			}
		}
		private void OpenElevationDownloadForm(GalbeRoPolygon item)
		{
			// The toolbar is reset whatever OpenElevationConfigForm does, because nothing it
			// returns is checked here.
			this.OpenElevationConfigForm(item);
			this.MapControl.ToolBar = MapToolBar.None;
			this.MapControl.RectifyDrag();
		}
	}
}
