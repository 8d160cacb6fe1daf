/*
 * Brings up the embedded Google Earth plugin, searches loaded POI points, and starts elevation
 * downloads for map routes. InitGE runs once and is static: it builds the plugin browser, and
 * success (geWebBrowser_PluginReady) or the 30-second GEInitTimer fallback reports the result
 * through the static ef callback. For elevation, a rectangle opens the parameter dialog at once.
 * Other routes first go through a BackgroundWorker, which turns a polygon into per-tile bounds and
 * hands them on as an ElevationCalcParam to the completion handler. ShowElevationParamForm then
 * checks the elevation set, then the tool, and stops at the first Init failure.
 */
using GalbeRo.Business.CollectData;
using GalbeRo.Business.Download;
using GalbeRo.Business.Download.Stragey;
using GalbeRo.Business.Download.TileCache;
using GalbeRo.Business.GoogleEarth;
using GalbeRo.Business.ImportExport;
using GalbeRo.Business.ImportExport.Baidu;
using GalbeRo.Business.ImportExport.Utm;
using GalbeRo.Business.Range;
using GalbeRo.Business.Resource;
using GalbeRo.Business.Util;
using GalbeRo.Common;
using GalbeRo.Common.Coordinates;
using GalbeRo.Common.Entity;
using GalbeRo.Common.Extention;
using GalbeRo.Common.Utils;
using GalbeRo.Core.Config;
using GalbeRo.Core.Entity;
using GalbeRo.Core.Entity.Download;
using GalbeRo.Core.Util;
using GalbeRo.Languages;
using GalbeRo.UI.MetroForms.Common;
using GalbeRo.UI.MetroForms.Controls;
using GalbeRo.UI.MetroForms.Controls.Download;
using GalbeRo.UI.MetroForms.Controls.ElectricFence;
using GalbeRo.UI.MetroForms.Controls.GoogleEarth;
using GalbeRo.UI.MetroForms.Controls.Measure;
using GalbeRo.UI.MetroForms.Controls.OverBoard;
using GalbeRo.UI.MetroForms.Controls.Route;
using GalbeRo.UI.MetroForms.Controls.Track;
using GalbeRo.UI.MetroForms.DelegateHandler;
using GalbeRo.UI.MetroForms.Forms.MapEditDialog;
using GalbeRo.UI.MetroForms.Options;
using GalbeRo.UI.Splash;
using FC.GEPluginCtrls;
using System;
using System.Linq;
using System.Windows.Forms;
using GalbeRo.Common.Console;
using System.Collections.Generic;
using GalbeRo.UI.MetroForms.Controls.OverBoard.optionsForms;
using System.Media;
using DevComponents.DotNetBar;
using GalbeRo.Business.Util.Database;
using GalbeRo.Core.LogWrite;
using GalbeRo.UI.MetroForms.Controls.MyDownload;
using GMap.NET;
using GMap.NET.WindowsForms;
using ProjNet.CoordinateSystems;
using GalbeRo.UI.MetroForms.Controls.DrawBound;
using CefSharp;
using SharpKml.Engine;
using GalbeRo.UI.MetroForms.Controls.ElectricFence.IntelligentEnclosure;
using GalbeRo.UI.MetroForms.Controls.MyDownload.MyDownloadHelper;
using GalbeRo.Business.Download.GoogleMapLocal;
using SharpKml.Dom;
using Newtonsoft.Json;
using GalbeRo.UI.MetroForms.Params;
using GMap.NET.Drawing;
using GMap.NET.ObjectModel;
using System.Windows;
using Color = System.Drawing.Color;
using GEPlugin;
using Image = System.Drawing.Image;
using PointLatLngWithProperty = GalbeRo.Business.GoogleEarth.PointLatLngWithProperty;
using Region = System.Drawing.Region;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GalbeRo.Business;
using GalbeRo.Core.Entity.Solution;
using GalbeRo.UI.MetroForms.Editors;
using GalbeRo.UI.MetroForms.Controls.HelpFindpoint;
using GalbeRo.Business.GeoCode;
using GalbeRo.UI.MetroForms.Controls.SingleCollectDataOption;
using GalbeRo.UI.MetroForms.Controls.Route.NewRouteSetTool;
using DevComponents.DotNetBar.Controls;
using ProjNet.CoordinateSystems.Transformations;
using DevComponents.DotNetBar.Metro;
using GalbeRo.UI.MetroForms.Controls.WorkSpaceEnvirons;
using System.Collections.Concurrent;
using GalbeRo.WindowsForms;

namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// Callback shape for reporting the outcome of Google Earth start-up; the bool is the GEInited
    /// value at the moment of the call.
    /// </summary>
    delegate void OnGEInitedDelegate(bool init);

    public partial class MapForm : OfficeForm
    {
        /// <summary>  
        /// 查找关键字所在的位置  
        /// </summary>  
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueryByDataGridViewX(string searchText)
        {
            // The search resumes from currentSearchIndex, so repeated calls step through matches
            // one at a time instead of restarting at the first point.
            for (int h = currentSearchIndex; h < poiResult.Points.Count; h++)
            {
                // The index moves past the point before it is tested, so the next call starts just
                // after a match. After a miss on the last point it equals Points.Count, and later
                // calls find nothing.
                currentSearchIndex++;
                PointLatLngWithProperty point = poiResult.Points[h];
                string desc = point.Properties[GalbeRo.Core.Resource.R.DescColumn];
                string name = point.Properties[GalbeRo.Core.Resource.R.NameColumn];
                // A point matches if its non-empty description or name contains the text. The test
                // is case-sensitive and is a substring search, so "Ri" matches "River" but not
                // "river".
                if ((!string.IsNullOrEmpty(desc) && desc.Contains(searchText))
                    || (!string.IsNullOrEmpty(name) && name.Contains(searchText)))
                {
                    // count tallies matches found across calls; only the first match per call is
                    // counted before returning.
                    count++;
                    return;
                }
            }
        }

        #region 初始化GoogleEarth

        /// <summary>
        /// 异步初始化GoogleEarth
        /// 调用完成，会调用MapForm的OnGEInited方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitGE()
        {
            try
            {
                // Fallback: if PluginReady has not fired within 30 seconds, the tick handler
                // reports failure through ef.
                GEInitTimer.Interval = 30 * 1000;
                GEInitTimer.Tick += new System.EventHandler(GEInitTimer_Tick);
                GEInitTimer.Start();
                geWebBrowser = new FC.GEPluginCtrls.GEWebBrowser();
                geWebBrowser.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
                geWebBrowser.ImageryBase = FC.GEPluginCtrls.ImageryBase.Earth;
                geWebBrowser.IsWebBrowserContextMenuEnabled = false;
                geWebBrowser.Location = new System.Drawing.Point(0, 0);
                geWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
                geWebBrowser.Name = "geWebBrowser";
                geWebBrowser.PluginIsReady = false;
                geWebBrowser.RedirectLinksToSystemBrowser = false;
                geWebBrowser.ScriptErrorsSuppressed = true;
                geWebBrowser.ScrollBarsEnabled = false;
                geWebBrowser.Size = new System.Drawing.Size(651, 307);
                geWebBrowser.TabIndex = 0;
                geWebBrowser.WebBrowserShortcutsEnabled = false;
                // The PluginReady handler is attached after the load call. Readiness is reported
                // later through that event, not by this call returning.
                geWebBrowser.LoadEmbeddedPlugin();
                geWebBrowser.PluginReady += new EventHandler<FC.GEPluginCtrls.GEEventArgs>(geWebBrowser_PluginReady);
            }
            catch (System.Exception e)
            {
                LogUtil.Warn("地图引擎初始化失败,由于你没有安装GE软件，目前不能使用DownloadTask下载功能，你可以前往http://www.mapdownloads.example/Home/Download下载GE", e);
                try
                {
                    // On any construction or load failure, the caller is told at once with the
                    // current GEInited flag, which this path has not set to true.
                    if (ef != null)
                        ef((GEInited));
                }
                catch (System.Exception e2)
                {
                    LogUtil.Error(e2);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GEInitTimer_Tick(object sender, System.EventArgs e)
        {
            // The timer is stopped first, so the fallback fires at most once per start.
            GEInitTimer.Stop();
            try
            {
                // The !GEInited check stops a duplicate report if PluginReady already succeeded
                // and reported true before the timer elapsed.
                if ((!GEInited) && ef != null)
                {
                    ef((GEInited));
                }
            }
            catch (System.Exception ex)
            {
                LogUtil.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void geWebBrowser_PluginReady(object sender, FC.GEPluginCtrls.GEEventArgs e)
        {
            try
            {
                // Subscribes to mouse-out on the plugin window so the browser control raises that
                // event.
                geWebBrowser.AddEventListener(geWebBrowser.Plugin.getWindow(), FC.GEPluginCtrls.EventId.MouseOut);
                // Copies the current view as a LookAt with ground-relative altitude, so only the
                // fields set below change before it is applied back.
                GEPlugin.KmlLookAtCoClass klac = geWebBrowser.Plugin.getView().copyAsLookAt(geWebBrowser.Plugin.ALTITUDE_RELATIVE_TO_GROUND);
                klac.setLongitude(106.8368);//更新摄像机的LookAt视图
                klac.setLatitude(33.231954);
                // Range is the camera distance from the look-at point in metres; with zero tilt
                // and heading the view looks straight down, north up.
                klac.setRange(5000000);
                klac.setTilt(0);
                klac.setHeading(0);
                geWebBrowser.Plugin.getView().setAbstractView(klac);
                // The flag is set before ef is invoked, so the callback receives true, and a later
                // timer tick sees it and stays silent.
                GEInited = true;
                if (ef != null)
                    ef((GEInited));
            }
            catch (System.Exception ex)
            {
                LogUtil.Error("初始化GoogleEarth错误", ex);
            }
        }
        #endregion
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenElevationConfigForm(MapRoute item)
        {
            // A rectangle's bounds already form one area, so no tile splitting is needed and the
            // dialog opens directly.
            if (item is GalbeRoRectangle)
            {
                ShowElevationParamForm(item);
                return;
            }
            PromptUtilX.PromptX(this, GalbeRo.Core.Resource.R.TipCalcAndFindTileInfo, 5);
            // Splitting a polygon into tiles can be slow, so it runs off the UI thread.
            // worker_ElevationCalcCompleted receives the ElevationCalcParam stored in e.Result.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoElevationCalcWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_ElevationCalcCompleted);
            worker.RunWorkerAsync(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowElevationParamForm(MapRoute item, List<RectLatLng> bounds = null)
        {
            // The dialog opens on the route's bounding rectangle with a default interval of 30,
            // even when narrower tile bounds are passed in.
            var form = new InputDownloadParameterForm { DefaultInterval = 30, LatLngBounds = RectLatLng.FromMapRoute(item) };
            if (form.ShowDialog() == DialogResult.OK)
            {
                //下载海拔
                var param = new GoogleElevationDownloadParameter
                {
                    Inteval = form.Interval,
                    Bounds = bounds ?? new List<RectLatLng> { RectLatLng.FromMapRoute(item) },
                    DstPrj = form.DstPrj
                };
                var elevationSetParameter = new ElevationSetParameter { Prj = form.DstPrj, DataSource = form.StoragePath };

                string message;
                // The elevation store must initialise before any download tool is built. An Init
                // failure shows its message and nothing is downloaded.
                var set = ElevationSetFactory.GetInstance(elevationSetParameter);
                if (!set.Init(out message))
                {
                    PromptUtilX.ErrorX(this, message);
                    return;
                }
                // An unregistered session only gets a 10-second warning; the download still goes
                // ahead.
                if (!MySession.Registered(Function.DownloadGoogleTerr, Function.DownloadElevation))
                {
                    PromptUtilX.WarnX(this, GalbeRo.Core.Resource.R.StrGoogleEarthTerrainDown, 10);
                }
                var tool = new GoogleEarthElevationTool(geWebBrowser, set, param);
                // The progress form is shown for the tool before tool.Init is called.
                UIUtil.ShowDownloadProgressForm(tool);

                // message is reset so the tool's Init output is not mixed with the earlier set
                // Init message.
                message = "";
                if (!tool.Init(out message))
                {
                    PromptUtilX.ErrorX(this, message);
                    return;
                }

                tool.Run();
            }
        }

        /// <summary>
        /// Result carried from the background worker to its completion handler: the per-tile
        /// rectangles and the route they came from.
        /// </summary>
        struct ElevationCalcParam
        {
            public List<RectLatLng> Bounds;
            public MapRoute Polygon;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void worker_DoElevationCalcWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // A null argument leaves e.Result unset, and the completion handler gets null.
                if (e.Argument == null) return;
                // For a non-polygon route, bounds stays empty and only the route itself is passed
                // on.
                var bounds = new List<RectLatLng>();
                GalbeRo.Business.Download.DownloadTask task;
                var item = e.Argument as MapRoute;
                //取环境的数据
                var u = new GalbeRo.Business.Util.GridTilesCalculateUtil();
                var polygon = item as GalbeRoPolygon;
                if (polygon != null)
                {
                    // The tile zoom level is chosen from the polygon's area, so the area size
                    // decides how many tiles and rectangles result.
                    var level = calcElevationTilesLevelByArea(polygon.Area);
                    task = u.Calculate(MapControl.MapProvider, item, level);
                    var tileToRectify = task.GetOneRightTileToRectify();
                    // Tiles are drained one at a time until the task returns null, and each tile
                    // adds one rectangle.
                    while (tileToRectify != null)
                    {
                        var one = task.MapProvider.Projection.FromTileXYToPointLatLng(new GPoint(tileToRectify.X, tileToRectify.Y), tileToRectify.Z);
                        // The tile's corner (X+1, Y+1) is its opposite corner. For example, tile
                        // X=3, Y=5 uses the corners of (3,5) and (4,6), which give left/top and
                        // right/bottom.
                        var two = task.MapProvider.Projection.FromTileXYToPointLatLng(new GPoint(tileToRectify.X + 1, tileToRectify.Y + 1), tileToRectify.Z);
                        bounds.Add(RectLatLng.FromLTRB(one.Lng, one.Lat, two.Lng, two.Lat));
                        tileToRectify = task.GetOneRightTileToRectify();
                    }
                }
                var ret = new ElevationCalcParam
                {
                    Bounds = bounds,
                    Polygon = item
                };
                e.Result = ret;
            }
            catch (Exception ex)
            {
                // On an exception the error is logged and e.Result stays null, so the completion
                // handler receives nothing.
                LogUtil.Error("计算路线包含的地图瓦片错误", ex);
            }
        }
    }

}
