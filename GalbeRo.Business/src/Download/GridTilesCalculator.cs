/*
 * Works out, for each zoom level of a DownloadTask, which tiles lie inside the requested area and
 * records them as runs of columns per row (TileSegment) in a LevelTilesMetadata. CaculateTiles
 * walks the levels from MinLevel to MaxLevel and calls CaculateLevelTiles for each one, stopping
 * at the first level that returns null. A task with no boundaries covers the rectangle between its
 * start and end pixels, and progress goes to CaculateTilesProgressEvent after each row. A task
 * with boundaries takes its rows from the first boundary's latitudes and its tile range from
 * SourceBBox, and a timer animates the task's BufferTimeDisplayStr while this runs. Segments are
 * added to the metadata only in image storing mode; in any other mode SaveResumeInfo is called
 * once per row instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GalbeRo;
using Timers = System.Timers;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// 只计算瓦片切片
    /// </summary>
    public partial class GridTilesCalculator
    {
        /// <summary>
        /// 计算逻辑
        /// 按等级计算，
        /// 按行遍历
        /// 
        /// </summary>
        public CalculateGridTilesrProgressComplete CaculateTilesCompleteEvent;

        /// <summary>
        /// Receives the task, the level and a completed fraction between 0 and 1 after each row of
        /// the rectangle path.
        /// </summary>
        public CalculateGridTilesProgressHandler CaculateTilesProgressEvent;

        /// <summary>
        /// Static, so every calculator instance shares this one lock object.
        /// </summary>
        private static readonly object ObjLock = new object();

        /// <summary>
        /// Reports the level's progress (finishIndex of nTileTotalNum) to the progress handler;
        /// the calculation always continues.
        /// </summary>
        private bool TestProcessCancel(long finishIndex, long nTileTotalNum, int z, DownloadTask task)
        {
            // With no subscriber, nothing is reported, and the method still returns true.
            if (CaculateTilesProgressEvent != null)
            {
                // A total of zero reports 1 rather than dividing by zero. For example, 300 of 1200
                // tiles reports 0.25.
                this.CaculateTilesProgressEvent(task, z, nTileTotalNum > 0 ? finishIndex / (double)nTileTotalNum : 1);
            }
            // The method always returns true, so the calculation is never stopped from here.
            return true;
        }

        /// <summary>
        /// 计算多等级模式快照
        /// </summary>
        /// <param name="task"></param>
        /// <param name="isInvoke"></param>
        public void CaculateTiles(DownloadTask task, bool isInvoke = true)
        {
            // The URL is copied onto the level collection before any level is added.
            task.LTilesMetadatas.URL = task.URL;
            // The range is inclusive at both ends. If MinLevel is greater than MaxLevel, no level
            // is added.
            for (int z = task.MinLevel; z <= task.MaxLevel; z++)
            {
                LevelTilesMetadata levelTM = CaculateLevelTiles(task, z, isInvoke);
                if (levelTM != null)
                {
                    task.LTilesMetadatas.Add(levelTM);
                }
                else
                {
                    // A null level ends the loop, so no higher levels are calculated.
                    break;
                }
            }
        }

        /// <summary>
        /// 计算当前级别内的信息
        /// </summary>
        /// <param name="z"></param>
        /// <returns></returns>
        public LevelTilesMetadata CaculateLevelTiles(DownloadTask task, int z, bool isInvoke)
        {
            // This object is returned even when no segments were added to it, for example outside
            // image storing mode.
            LevelTilesMetadata levelTM = new LevelTilesMetadata();
            if (task.Boundaries.Count == 0)
            {
                long TileNums = 0;

                // Projection must be a GlobalMercator. Otherwise the `as` cast gives null and this
                // call throws.
                GPoint LTTile = (Projection as GlobalMercator).PixelBaseToTileBase(task.StartXPixel, task.StartYPixel, z);
                GPoint RBTile = (Projection as GlobalMercator).PixelBaseToTileBase(task.EndXPixel, task.EndYPixel, z);

                // The counts are inclusive. For example, with a top-left tile at (10,4) and a
                // bottom-right tile at (13,5), there are 2 rows of 4 columns, so 8 tiles.
                long TilesOfRow = RBTile.Y - LTTile.Y + 1;
                long TilesOfColumn = RBTile.X - LTTile.X + 1;
                TileNums = TilesOfRow * TilesOfColumn;

                long finishIndex = 0;
                //从左上角瓦片开始
                for (long i = LTTile.Y; i <= RBTile.Y; i++)
                {
                    // On this path Boundaries is empty, so CaculateRowTiles returns an empty list
                    // and the only segment is the full row added next.
                    List<TileSegment> TileSegments = CaculateRowTiles(task, i, z);
                    TileSegments.Add(new TileSegment { Row = i, StartColumn = LTTile.X, EndColumn = RBTile.X });
                    if (task.StoringMode == DownloadStoringMode.eStoringModeImage)
                    {
                        levelTM.Add(TileSegments);
                    }
                    else
                    {
                        //TileDB下载不支持断点续传，只能重新下载
                        task.SaveResumeInfo();
                    }
                    // Each finished row adds one row's worth of columns. The clamp below keeps the
                    // reported fraction at or below 1.
                    finishIndex += TilesOfColumn;

                    if (finishIndex > TileNums)
                    {
                        finishIndex = TileNums;
                    }
                    if (!this.TestProcessCancel(finishIndex, TileNums, z, task))
                    {
                        // A null result makes CaculateTiles stop at this level.
                        return null;
                    }
                }
            }
            else
            {
                // Only the first boundary is used, and only the latitudes of its points.
                List<PointLatLng> pNeededCalculateTilePS = task.Boundaries[0];
                List<double> latPoints = pNeededCalculateTilePS.Select(a => a.Lat).ToList();

                task.AllTilesCount = 0;
                task.FinishCount = 0;
                // The status text starts at the plain form, and the timer below appends one to
                // three dots.
                task.BufferTimeDisplayStr = "CALCULATING";

                int dpProcess = 0;
                // The flag is set for the whole calculation and cleared only after the timer has
                // been disposed.
                task.inComplexCalculation = true;
                // The timer fires every 500 ms, and its handler changes the captured dpProcess and
                // task fields while the loops below run.
                var timer = new Timers.Timer(500);
                var dpFunc = new Timers.ElapsedEventHandler(delegate(object sender, Timers.ElapsedEventArgs e)
                {
                    switch (dpProcess)
                    {
                        case 0:
                            task.BufferTimeDisplayStr = "CALCULATING.";
                            break;
                        case 1:
                            task.BufferTimeDisplayStr = "CALCULATING..";
                            break;
                        case 2:
                            task.BufferTimeDisplayStr = "CALCULATING...";
                            break;
                        default:
                            break;
                    }
                    // The dot count cycles through 0, 1, 2 and then back to 0.
                    dpProcess = dpProcess == 2 ? 0 : dpProcess + 1;
                });
                timer.Elapsed += dpFunc;
                timer.Start();

                // A negative level skips the calculation and returns empty metadata, but the
                // status text is still reset below.
                if (z >= 0)
                {
                    var ckCrs = new GalbeRo.ProProjection(task.TileDBPRJInfo);
                    WGS84ProCalculator proCalculator = new WGS84ProCalculator();
                    // PointLatLng takes latitude first, so the Y bounds become latitudes and the X
                    // bounds become longitudes.
                    PointLatLng swPoint = new PointLatLng(task.SourceBBox.MinY, task.SourceBBox.MinX);
                    PointLatLng nePoint = new PointLatLng(task.SourceBBox.MaxY, task.SourceBBox.MaxX);
                    PointLatLng cSrcPBBox0 = proCalculator.ConvertWGS84PointToPTWO(swPoint, ckCrs);
                    PointLatLng cSrcPBBox1 = proCalculator.ConvertWGS84PointToPTWO(nePoint, ckCrs);

                    // The converted corners are ordered by CompareTo: swPoint gets the one that
                    // compares lower and nePoint the other.
                    swPoint = cSrcPBBox0.CompareTo(cSrcPBBox1) == -1 ? cSrcPBBox0 : cSrcPBBox1;
                    nePoint = cSrcPBBox0.CompareTo(cSrcPBBox1) == -1 ? cSrcPBBox1 : cSrcPBBox0;

                    GPoint LTTile = (ckCrs as WGS84ProCalculator).LatLngToTileXY(swPoint, z);
                    GPoint RBTile = (ckCrs as WGS84ProCalculator).LatLngToTileXY(nePoint, z);

                    // When isInvoke is true, a first pass only totals the tiles into
                    // AllTilesCount, summing EndColumn minus StartColumn plus 1 per segment
                    // (columns 3 to 7 add 5). The rows are then computed again below.
                    if (isInvoke)
                    {
                        task.AllTilesCount = 0;
                        for (long i = LTTile.Y; i <= RBTile.Y; i++)
                        {
                            // Passing null makes CalculateSegmentsOfRow use the Projection
                            // property as a GlobalMercator.
                            List<TileSegment> TileSegments = CalculateSegmentsOfRow(latPoints, i, z, null);
                            foreach (var item in TileSegments)
                            {
                                task.AllTilesCount += (item.EndColumn - item.StartColumn) + 1;
                            }
                        }
                    }

                    for (long i = LTTile.Y; i <= RBTile.Y; i++)
                    {
                        List<TileSegment> TileSegments = CalculateSegmentsOfRow(latPoints, i, z, null);

                        if (task.StoringMode == DownloadStoringMode.eStoringModeImage)
                        {
                            levelTM.Add(TileSegments);
                        }
                        else
                        {
                            //TileDB下载不支持断点续传，只能重新下载
                            task.SaveResumeInfo();
                        }
                    }
                }

                // The animation timer is stopped and disposed before the final status string is
                // written.
                timer.Stop();
                timer.Dispose();
                task.BufferTimeDisplayStr = "Caculate complete";
                task.inComplexCalculation = false;
            }
            return levelTM;
        }

        /// <summary>
        /// 计算每行的切片-该技术性能不够，即将被废弃
        /// </summary>
        /// <param name="task"></param>
        /// <param name="row"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        public List<TileSegment> CaculateRowTiles(DownloadTask task, long row, int z)
        {
            // For each boundary, this converts the vertices to pixel coordinates at level z,
            // passes the Y and X lists to westForm, and keeps only the segments with non-negative
            // start and end columns.
            List<TileSegment> tileSegments = new List<TileSegment>();
            // These sentinels make the first segment that is seen set both bounds.
            long minCol = long.MaxValue, maxCol = long.MinValue;
            for (int i = 0; i < task.Boundaries.Count; i++)
            {
                List<PointLatLng> pps = task.Boundaries[i];
                // Both projections are built again for every boundary, from the task's
                // GridSystemType and TileDBPRJInfo.
                Projection projection = new Projection(task.GridSystemType);
                GalbeRo.PureProjection proProjection = new ProProjection(task.TileDBPRJInfo);
                List<GPoint> gps = pps.Select(a => projection.FromLatLngToPixel(a.Lat, a.Lng, z)).ToList();
                List<double> Xs = gps.Select(a => (double)a.X).ToList();
                List<double> Ys = gps.Select(a => (double)a.Y).ToList();
                var segs = this.westForm(Ys, Xs, row, minCol, z, 0, proProjection);
                foreach (var item in segs)
                {
                    if (item.StartColumn < minCol)
                    {
                        minCol = item.StartColumn;
                    }
                    if (item.EndColumn < minCol)
                    {
                        minCol = item.EndColumn;
                    }
                    if (item.EndColumn > maxCol)
                    {
                        maxCol = item.EndColumn;
                    }
                    // Segments that have a negative column are dropped, but they have already
                    // changed minCol and maxCol above.
                    if (item.StartColumn >= 0 && item.EndColumn >= 0)
                    {
                        tileSegments.Add(item);
                    }
                }

            }
            return tileSegments;
        }

        private void MergeTileSegments(List<TileSegment> tileSegments)
        {
            List<TileSegment> tilesegments = tileSegments.OrderBy(a => a.Row).ToList().OrderBy(a => a.Row).ThenBy(a => a.StartColumn).ThenBy(a => a.EndColumn).ToList();
        }

        /// <summary>
        /// This walks consecutive pairs of values, truncates each pair to int, and converts
        /// (row1,col1) and (row1+1,col1+1) to lat/lng. When row lies between the two latitudes, the
        /// first hit is held in latNs[0]. The next hit pairs with it to make one segment, and latNs
        /// is then cleared. Hits therefore pair 1 with 2, 3 with 4 and so on, and a final hit left
        /// without a partner is dropped.
        /// </summary>
        private List<TileSegment> CalculateSegmentsOfRow(List<double> LatPoints, long row, int z, GalbeRo.PureProjection ckCrs)
        {
            List<TileSegment> tileSegments = new List<TileSegment>();
            Dictionary<int, PointLatLng> latNs = new Dictionary<int, PointLatLng>();
            // This starts at index 1, so fewer than two values give an empty list.
            for (int i = 1; i < LatPoints.Count; i++)
            {
                int row1 = (int)LatPoints[i - 1];
                int col1 = (int)LatPoints[i];


                PointLatLng np1, np2;

                if (ckCrs == null)
                {
                    GlobalMercator pt = Projection as GlobalMercator;

                    np1 = pt.PixelBaseToLatLng(row1, col1, z);
                    np2 = pt.PixelBaseToLatLng(row1 + 1, col1 + 1, z);
                }
                else
                {
                    GPoint p1 = new GPoint(row1, col1);
                    GPoint p2 = new GPoint(row1 + 1, col1 + 1);
                    np1 = ckCrs.PixelToLatLng(p1, z);
                    np2 = ckCrs.PixelToLatLng(p2, z);
                }
                // The inclusive test only matches when np1.Lat is less than or equal to np2.Lat.
                if (np1.Lat <= row && row <= np2.Lat)
                {
                    if (latNs.Count == 1)
                    {
                        TileSegment seg = new TileSegment();
                        double startColumn, endColumn;
                        // The two longitudes are ordered so that the start is never greater than
                        // the end.
                        if (latNs[0].Lng < np1.Lng)
                        {

                            startColumn = Double.Parse(latNs[0].Lng.ToString());
                            endColumn = Double.Parse(np1.Lng.ToString());
                        }
                        else
                        {
                            startColumn = Double.Parse(np1.Lng.ToString());
                            endColumn = Double.Parse(latNs[0].Lng.ToString());
                        }

                        // A fractional start is rounded up to the next column, so 3.2 becomes 4,
                        // while 3.0 stays 3.
                        if (startColumn % 1 != 0)
                        {
                            startColumn = (int)startColumn;
                            startColumn++;
                        }


                        // A fractional end is truncated and then reduced by one, so 7.6 becomes 6,
                        // while 7.0 stays 7.
                        if (endColumn % 1 != 0)
                        {
                            endColumn = (int)endColumn - 1;
                        }

                        seg.StartColumn = (long)startColumn;
                        seg.EndColumn = (long)endColumn;

                        seg.Row = (long)row;
                        tileSegments.Add(seg);
                        latNs.Clear();
                    }
                    else
                    {
                        latNs.Add(0, np1);
                    }
                }
            }
            return tileSegments;
        }

        /// <summary>
        /// The check is inclusive and works in either order of a and b. For example, with latitudes
        /// 10 and 5, a latitude of 7 gives true.
        /// </summary>
        private bool IsBetweenLatitudes(PointLatLng a, PointLatLng b, double latitude)
        {
            if (a.Lat <= latitude && latitude <= b.Lat || b.Lat <= latitude && latitude <= a.Lat)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 计算点B到AC的距离
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        private double DistanceToLine(PointLatLng a, PointLatLng b, double c)
        {

            // c1 has Y set to 100 and X left at its default. a1 is the straight distance from a to
            // c1, and b2 is the horizontal gap between a and b. The law of cosines gives cosC, and
            // the result is a1·sinC. When b2 or a1 is zero, the division gives a non-finite value.
            PointLatLng c1 = new PointLatLng();
            c1.Y = 100;
            double b1 = Math.Abs(c1.X - a.X);
            double c11 = Math.Abs(c1.Y - a.Y);
            double a1 = Math.Sqrt(b1 * b1 + c11 * c11);

            double b2 = Math.Abs(b.X - a.X);

            double cosC = (b2 * b2 + a1 * a1 - c11 * c11) / (2 * b2 * a1);
            double sinC = Math.Sqrt(1 - cosC * cosC);

            double bc1 = a1 * sinC;

            return bc1;
        }
    }
}
