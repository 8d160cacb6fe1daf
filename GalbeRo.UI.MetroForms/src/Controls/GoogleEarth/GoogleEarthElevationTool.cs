/*
 * Samples terrain heights from a Google Earth plugin view over a set of lon/lat rectangles and
 * stores them, reprojected, into an elevation set. Init moves each rectangle into Mercator metres
 * and tiles it with square screens sized from the sample interval and the control's smaller side.
 * Run starts an event-driven chain: RecursiveScreen outlines the next screen and flies the camera
 * there, and the plugin's viewchangeend event samples that screen's points and then asks for the
 * next screen. The block index, screen index, current screen box and running point count carry
 * state between these steps. When no screen remains, on Cancel, or once 500 points are counted
 * without registration, Complete disposes the set and transformer, removes the outline and raises
 * CompleteEvent.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GalbeRo.Business.GoogleEarth;
using GalbeRo.Business.Util;
using GalbeRo.CommonTypes;
using GalbeRo.GridSet;
using GalbeRo.Util;
using FC.GEPluginCtrls;
using GEPlugin;

namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    /// <summary>
    ///     下载谷歌地球数据工具
    /// </summary>
    public class GoogleEarthElevationTool
    {
        //构造正方形的像素间隔
        private const int PIXEL_INTERVAL = 5;

        //坐标转换器
        private IElevationCoordinateTransformer coordinateTransformer;

        //当前正在下载的区块
        private DownloadRect currentBlock;

        //当前正在下载的区块
        private int currentBlockIndex;

        //当前屏幕范围
        private BoundingBox currentScreen;

        //当前正在下载的屏幕
        private int currentScreenIndex;

        //下载的角块
        private List<DownloadRect> downloadRects;

        //高度集
        private IElevationSet elevationSet;

        //Plugin对象
        private GEWebBrowser geWebBrowser;

        //标记当前屏幕范围
        private IKmlPlacemark hilightScreenBounds;

        //上一次高度
        private double lastAltitude;

        //下载参数
        private GoogleElevationDownloadParameter parameter;
        /// <summary>
        /// Ground metres per screen pixel: the sample interval divided by PIXEL_INTERVAL, so
        /// neighbouring samples sit five pixels apart on screen.
        /// </summary>
        private double resolution;

        //屏幕上的米数
        private double screenMeterSize;

        //屏幕像素尺寸
        private int screenPixelSize;

        /// <summary>
        /// Points sampled so far across all rectangles; it drives the 500-point limit and is what
        /// CompleteEvent receives.
        /// </summary>
        private long totalCount;

        /// <summary>
        ///     Samples the terrain shown in browser and stores the points in elevationSet.
        /// </summary>
        public GoogleEarthElevationTool(GEWebBrowser browser, IElevationSet elevationSet,
            GoogleElevationDownloadParameter parameter)
        {
            geWebBrowser = browser;
            this.elevationSet = elevationSet;
            this.parameter = parameter;
        }

        /// <summary>
        ///     Plugin对象
        /// </summary>
        private IGEPlugin GE => geWebBrowser.Plugin;

        /// <summary>
        ///     取消标记
        /// </summary>
        private bool Canceled { get; set; }

        /// <summary>
        ///     初始化
        /// </summary>
        /// <param name="msg"></param>
        public bool Init(out string msg)
        {
            try
            {
                msg = "";
                downloadRects = new List<DownloadRect>();
                Canceled = false;
                totalCount = 0;

                // Sampling happens only in this handler, so it must be attached before Run moves
                // the camera.
                geWebBrowser.ViewEvent += geWebBrowser_ViewEvent;
                // Example: with Inteval 30, resolution is 30 / 5 = 6 m per pixel; a 600 × 800
                // control gives screenPixelSize 600 and screens 3600 m wide, about 120 × 120
                // sample cells each.
                screenPixelSize = Math.Min(geWebBrowser.Width, geWebBrowser.Height);
                resolution = parameter.Inteval / (double) PIXEL_INTERVAL;
                screenMeterSize = resolution * screenPixelSize;

                // Samples are taken in lon/lat (EPSG:4326) and converted to the destination
                // projection, whose text RectifyWKT normalises first.
                coordinateTransformer = ElevationCoordinateTransformerFactory.GetTransformer(
                    ProjectionUtil.GetWKTFromEpsgCode(4326), RectifyWKT(parameter.DstPrj));
                Singleton<AZMaps>.Instance.GetOneOffMap();

                foreach (var bound in parameter.Bounds)
                {
                    // Each bound is read as lon/lat with Top above Bottom; both corners are moved
                    // to Mercator metres.
                    var lr = new DownloadRect
                    {
                        LeftTopMercator =
                            CoordinateTransformUtil.LonLat2Mercator(new Point2D(bound.Left, bound.Top)),
                        RightBottomMercator =
                            CoordinateTransformUtil.LonLat2Mercator(new Point2D(bound.Right, bound.Bottom))
                    };
                    // BoundingBox takes left, bottom, right, top, as the corner picks here show.
                    lr.BoundsMercator = new BoundingBox(lr.LeftTopMercator.X, lr.RightBottomMercator.Y,
                        lr.RightBottomMercator.X, lr.LeftTopMercator.Y);
                    // The rectangle is tiled with square screens of screenMeterSize from its
                    // top-left corner; the view handler later clips each screen back to the
                    // rectangle with Interset.
                    lr.ScreenGrids = new RectangleGridSet(
                        new Point2D(lr.BoundsMercator.Left, lr.BoundsMercator.Top),
                        screenMeterSize, lr.BoundsMercator);
                    downloadRects.Add(lr);
                }
            }
            catch (Exception ex)
            {
                // A failure is reported through msg and false rather than thrown; the view handler
                // may already be attached by then.
                msg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        ///     初始化; a failure throws, with Init(out msg)'s message, so the caller does not go on
        ///     to Run.
        /// </summary>
        public void Init()
        {
            string msg;
            if (!Init(out msg))
            {
                throw new InvalidOperationException(msg);
            }
        }

        /// <summary>
        /// Turns ESRI projection text into WKT when ProjectionUtil can; on failure the input is
        /// kept, with one fixed substring swapped for another when present.
        /// </summary>
        private string RectifyWKT(string sourceWkt)
        {
            string prj = null;
            string remark = string.Empty;
            if (!ProjectionUtil.TryToTransESRIToWkt(sourceWkt, ref prj, ref remark))
            {
                if (sourceWkt.Contains("Objij"))
                {
                    prj = sourceWkt.Replace("Objij", "Objji");
                }
                else
                {
                    prj = sourceWkt;
                }
            }
            return prj;
        }

        /// <summary>
        ///     启动线程开始递归下载
        /// </summary>
        public void Run()
        {
            // Clearing the flag lets a run follow an earlier Cancel; the block is taken at
            // currentBlockIndex, so a fresh tool starts at the first rectangle.
            Canceled = false;
            currentBlock = GetNextDownloadRect();
            // This only moves the camera; sampling resumes when the plugin reports viewchangeend.
            RecursiveScreen();
        }


        /// <summary>
        ///     递归下载
        /// </summary>
        private void RecursiveScreen()
        {
            // Not stack recursion: each call picks one screen and moves the view, and the view
            // handler calls back here after sampling, so the chain advances one screen per view
            // change.
            try
            {
                currentScreen = GetOneScreenBounds();
                if (currentScreen == null)
                {
                    // A null screen means cancelled, over the limit, or out of rectangles, and
                    // Complete ends the run.
                    Complete();
                    return;
                }
                HilightScreenBounds(currentScreen);
                ZoomToScreen(currentScreen);
            }
            catch (Exception ex)
            {
                LogUtil.Error("递归下载", ex);
                // Any failure here ends the whole run rather than skipping the screen.
                Complete();
            }
        }

        /// <summary>
        ///     获取一个屏幕下载范围
        /// </summary>
        /// <returns></returns>
        private BoundingBox GetOneScreenBounds()
        {
            //计数器超过500停止下载
            if (totalCount >= 500 && !SN.Registered(Function.GoogleEarthElevation, Function.GoogleEarth))
            {
                // The limit is checked here as well as per point, so a request for a new screen
                // after 500 points ends the run at once.
                Canceled = true;
            }
            if (Canceled)
            {
                return null;
            }
            if (currentBlock == null)
            {
                return null;
            }

            // Once the current rectangle's screens are used up, move to the next rectangle and
            // restart its screen index at zero.
            if (currentScreenIndex >= currentBlock.ScreenGrids.GetCount())
            {
                currentBlockIndex++;
                currentBlock = GetNextDownloadRect();
                if (currentBlock == null)
                {
                    return null;
                }
                currentScreenIndex = 0;
            }

            var grid = currentBlock.ScreenGrids.Get(currentScreenIndex);
            // The index is advanced after reading, so during sampling it is one past the screen
            // being sampled, which the progress formula relies on.
            currentScreenIndex++;

            return grid.GetBounds(
                new Point2D(currentBlock.BoundsMercator.Left, currentBlock.BoundsMercator.Top),
                screenMeterSize);
        }

        /// <summary>
        ///     获取下一个下载角块
        /// </summary>
        /// <returns></returns>
        private DownloadRect GetNextDownloadRect()
        {
            // Returns the rectangle at currentBlockIndex, or null once the index passes the end of
            // the list.
            for (var i = 0; i < downloadRects.Count; i++)
            {
                if (i != currentBlockIndex)
                {
                    continue;
                }
                return downloadRects[i];
            }
            return null;
        }

        /// <summary>
        ///     定位到当前下载屏幕
        /// </summary>
        /// <param name="screenBounds"></param>
        private void ZoomToScreen(BoundingBox screenBounds)
        {
            // A new box is built so Zoom(2) acts on a copy and currentScreen, which the view
            // handler clips and samples, keeps its own extent.
            screenBounds = new BoundingBox(screenBounds.Left, screenBounds.Bottom, screenBounds.Right, screenBounds.Top,
                screenBounds.CRS);

            screenBounds.Zoom(2);
            Point2D lt = CoordinateTransformUtil.Mercator2lonLat(new Point2D(screenBounds.Left, screenBounds.Top));
            Point2D rb =
                CoordinateTransformUtil.Mercator2lonLat(
                    new Point2D(screenBounds.Right, screenBounds.Bottom));
            // Longitude grows eastward and latitude northward, so the top-left corner gives the
            // minimum longitude and maximum latitude.
            var minX = lt.X;
            var maxX = rb.X;
            var minY = rb.Y;
            var maxY = lt.Y;

            var camera = GE.createCamera("");
            camera.setLatitude((minY + maxY)/2);
            camera.setLongitude((minX + maxX)/2);
            camera.setHeading(0);
            camera.setTilt(0);
            // Spans in degrees; the larger one sets the height so the whole box fits in view.
            var h = Math.Max(maxY, minY) - Math.Min(maxY, minY);
            var w = Math.Max(maxX, minX) - Math.Min(maxX, minX);

            //赤道上进行半个屏幕间隔的转换，转换为弧度

            double squaf = Math.Max(h, w);
            squaf = squaf*Math.PI/180;

            // The span is treated as an angle at Earth's centre with radius 6378700 m, so r is
            // half the box width on a plane tangent at the view centre.
            double r = 6378700*Math.Tan(squaf/2);

            //计算弧度
            double hAngle = 30;
            var wAngle = hAngle*Math.PI/180;

            //计算距离
            double constHeight = r/Math.Tan(wAngle);

            // Example: a 0.1° span is 0.001745 rad, r ≈ 6378700 × tan(0.000873) ≈ 5566 m, and with
            // the 30° half-angle the camera sits at 5566 / 0.577 ≈ 9641 m, looking straight down.
            camera.setAltitude(constHeight);

            //跳转到视口
            GE.getView().setAbstractView(camera);
        }

        /// <summary>
        ///     标记当前下载屏幕
        /// </summary>
        /// <param name="screenBounds"></param>
        private void HilightScreenBounds(BoundingBox screenBounds)
        {
            // One placemark marks the screen being sampled; each screen gives it a new outline,
            // and Complete takes it off the globe.
            if (hilightScreenBounds == null)
            {
                // A Guid id keeps the placemark distinct, so Complete can delete it by that id.
                hilightScreenBounds = GE.createPlacemark(Guid.NewGuid().ToString());
                hilightScreenBounds.setStyleSelector(GoogleEarthUtil.GetDefaultPolyStyle(GE));
                GE.getFeatures().appendChild(hilightScreenBounds);
            }
            Point2D lt = CoordinateTransformUtil.Mercator2lonLat(new Point2D(screenBounds.Left, screenBounds.Top));
            Point2D rb = CoordinateTransformUtil.Mercator2lonLat(new Point2D(screenBounds.Right, screenBounds.Bottom));
            IKmlPolygon polygon = GE.createPolygon("");
            polygon.setOuterBoundary(GE.createLinearRing(""));
            IKmlCoordArray coords = polygon.getOuterBoundary().getCoordinates();
            // Corners go in as latitude then longitude: top-left, top-right, bottom-right,
            // bottom-left, at ground level.
            coords.pushLatLngAlt(lt.Y, lt.X, 0);
            coords.pushLatLngAlt(lt.Y, rb.X, 0);
            coords.pushLatLngAlt(rb.Y, rb.X, 0);
            coords.pushLatLngAlt(rb.Y, lt.X, 0);
            hilightScreenBounds.setGeometry(polygon);
        }

        /// <summary>
        ///     当前屏幕下载
        /// </summary>
        private void geWebBrowser_ViewEvent(object sender, GEEventArgs e)
        {
            try
            {
                // Other view events, such as those during the fly-to, are ignored so sampling
                // waits for the camera to stop.
                if (!e.Data.Equals("viewchangeend"))
                {
                    return;
                }
                // After the run ends currentScreen is null, so later view changes made by the user
                // sample nothing.
                if (currentScreen == null)
                {
                    return;
                }

                // Clips the screen to the rectangle; a screen wholly outside yields null and is
                // skipped without sampling.
                var interset = currentScreen.Interset(currentBlock.BoundsMercator);
                if (interset == null)
                {
                    RecursiveScreen();
                    return;
                }

                var leftTop = new Point2D(currentScreen.Left, currentScreen.Top);
                // Sample cells are Inteval metres and anchored at the screen's top-left, not the
                // rectangle's; each cell centre is one sample point.
                IGridSet gridSet = new RectangleGridSet(leftTop, parameter.Inteval, interset);
                var intesectCount = gridSet.GetCount();
                // The number of screens in this rectangle, used only to scale progress.
                var rectIndex = currentBlock.ScreenGrids.GetCount();
                // Cancel is checked per point, so it stops sampling mid-screen.
                for (var index = 0; index < intesectCount && !Canceled; index++)
                {
                    try
                    {
                        var grid = gridSet.Get(index);
                        var point = grid.GetBounds(leftTop, parameter.Inteval).Center;
                        point = CoordinateTransformUtil.Mercator2lonLat(point);

                        //取高度
                        var alt = GetElevationFromCurrentScreen((float) point.Y, (float) point.X);
                        // The count rises before the limit check, so the point that reaches 500 is
                        // counted but not stored.
                        totalCount++;

                        //计数器超过500停止下载
                        if (totalCount >= 500 && !SN.Registered(Function.GoogleEarthElevation, Function.GoogleEarth))
                        {
                            Canceled = true;
                            // With Canceled set, continue ends the loop, and the RecursiveScreen
                            // call below then completes the run.
                            continue;
                        }

                        //保存
                        elevationSet.Storage(coordinateTransformer.Tranform(new ElevationItem
                        {
                            X = point.X,
                            Y = point.Y,
                            Z = alt
                        }));

                        // Percent covers only the current rectangle: at screen 3 of 10 and index
                        // 100 of 200, p = 2/10 + 101/200/10 ≈ 0.2505.
                        if (index%100 == 0)
                        {
                            var p = (currentScreenIndex - 1.0)/rectIndex + (index + 1.0)/intesectCount/rectIndex;
                            Progress(p);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing point is logged and skipped; the loop goes on with the next
                        // one.
                        LogUtil.Error(ex, null);
                    }
                }

                // Asking for the next screen is what keeps the chain going after each view change.
                RecursiveScreen();
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex, null);
            }
        }

        /// <summary>
        ///     从当前屏幕取指定点的高度
        /// </summary>
        /// <param name="lat">纬度</param>
        /// <param name="lng">经度</param>
        /// <returns></returns>
        private double GetElevationFromCurrentScreen(float lat, float lng)
        {
            try
            {
                //计算指定点的屏幕坐标
                IKmlVec2 pointInScreen = null;
                // Projects the point at ground level to screen pixels; a null result is retried up
                // to 10 times a second apart, blocking the calling thread for up to 10 s.
                for (int i1 = 0; i1 < 10; i1++)
                {
                    pointInScreen = GE.getView().project(lat, lng, 0, GE.ALTITUDE_RELATIVE_TO_GROUND);
                    if (pointInScreen != null)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
                // Without a pixel the previous sample's height is reused, so a gap repeats the
                // last value, or 0 before any hit.
                if (pointInScreen == null)
                {
                    return lastAltitude;
                }

                //获取屏幕坐标的经纬度坐标和高度
                GEHitTestResultCoClass h = null;
                for (int i = 0; i < 10; i++)
                {
                    // A terrain hit test at that pixel gives the ground height under it, retried
                    // the same way.
                    h = GE.getView().hitTest((float) pointInScreen.getX(), GE.UNITS_PIXELS,
                        (float) pointInScreen.getY(), GE.UNITS_PIXELS, GE.HIT_TEST_TERRAIN);

                    if (h != null)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
                if (h == null)
                {
                    return lastAltitude;
                }
                var alti = h.getAltitude();

                //记录上一次高度
                lastAltitude = alti;
                return alti;
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex, null);
                return lastAltitude;
            }
        }

        /// <summary>
        ///     进度
        /// </summary>
        /// <param name="percent"></param>
        private void Progress(double percent)
        {
            // RectIndex and RectCount tell the listener which rectangle, out of how many, Percent
            // refers to.
            var args = new GoogleEarthElevationDownloadStatus();
            args.Percent = percent;
            args.RectIndex = currentBlockIndex;
            args.RectCount = downloadRects.Count;
            try
            {
                if (ProgressEvent == null)
                {
                    return;
                }
                ProgressEvent(args);
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex, null);
            }
        }

        /// <summary>
        ///     完成
        /// </summary>
        public void Complete()
        {
            // elevationSet comes from the constructor and is disposed here, so this tool instance
            // cannot store into it after Complete.
            elevationSet.Dispose();
            coordinateTransformer.Dispose();

            if (hilightScreenBounds != null)
            {
                // Removes the outline placemark from the globe by the id it was created with.
                GoogleEarthUtil.Delete(GE, hilightScreenBounds.getId());
            }

            try
            {
                if (CompleteEvent == null)
                {
                    return;
                }
                // Listeners receive every point counted, including one over the limit if that
                // ended the run.
                CompleteEvent(totalCount);
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex, null);
            }
        }

        /// <summary>
        ///     取消
        /// </summary>
        public void Cancel()
        {
            // Only sets the flag: the current point finishes, the sampling loop stops, and the
            // next screen request returns null, so Complete runs then, after any pending view
            // change ends.
            Canceled = true;
        }

        /// <summary>
        ///     下载角块
        /// </summary>
        public class DownloadRect
        {
            /// <summary>
            /// One rectangle in Mercator metres; ScreenGrids holds its tiling into screens.
            /// </summary>
            public BoundingBox BoundsMercator;
            public Point2D LeftTopMercator;
            public Point2D RightBottomMercator;
            public RectangleGridSet ScreenGrids;
        }

        //下载进度消息委托
        public event GoogleEarthElevationDownloadProgressDelegate ProgressEvent;

        //下载完成消息委托
        public event GoogleEarthElevationDownloadCompleteDelegate CompleteEvent;
    }
}
