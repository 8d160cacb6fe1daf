using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GalbeRo.Util;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// Works out the tiles of a task's area on its source's tile grid, level by level and row by
    /// row: a rectangle (ViewBounds), a boundary (polygon, KML polygon or region: Boundaries) or
    /// map sheets (SheetLineTiles, which come first when given).
    /// </summary>
    public partial class GridTilesCalculator
    {
        private readonly GlobalMercator projection = new GlobalMercator();

        /// <summary>
        /// The grid of the pixel-based calculation of CaculateTiles: global Web Mercator.
        /// </summary>
        public GlobalMercator Projection
        {
            get { return projection; }
        }

        /// <summary>
        /// Calculates the task's tiles on a background thread, reporting each level's progress
        /// (CaculateTilesProgressEvent), then raises CaculateTilesCompleteEvent. A failed
        /// calculation is logged and the task set to Error.
        /// </summary>
        public void StartCaculate(DownloadTask task)
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    CaculateAreaTiles(task);
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                    task.DisplayStatus = DownloadDisplayStatus.Error;
                    return;
                }
                CalculateGridTilesrProgressComplete complete = CaculateTilesCompleteEvent;
                if (complete != null)
                {
                    complete(task);
                }
            });
            thread.IsBackground = true;
            thread.Name = "CaculateTiles " + task.Name;
            thread.Start();
        }

        /// <summary>
        /// Calculates the task's tiles for each of its levels into task.LTilesMetadatas (which is
        /// cleared first) and sets its tile counts.
        /// </summary>
        public void CaculateAreaTiles(DownloadTask task)
        {
            PureProjection grid = task.MapProvider.Projection;
            task.LTilesMetadatas.Clear();
            task.LTilesMetadatas.URL = task.URL;
            task.AllTilesCount = 0;
            task.FinishCount = 0;
            foreach (int z in task.Levels.OrderBy(l => l))
            {
                LevelTilesMetadata level = new LevelTilesMetadata { Z = z };
                List<List<TileSegment>> rows;
                if (task.SheetLineTiles != null && task.SheetLineTiles.Count > 0)
                {
                    rows = CaculateSheetLineRows(task.SheetLineTiles, grid, z);
                }
                else if (task.Boundaries != null && task.Boundaries.Any(ring => ring != null && ring.Count >= 3))
                {
                    rows = CaculateBoundaryRows(task.Boundaries, grid, z);
                }
                else
                {
                    rows = CaculateRectangleRows(task.ViewBounds, grid, z);
                }
                for (int i = 0; i < rows.Count; i++)
                {
                    level.Add(rows[i]);
                    ReportProgress(task, z, (i + 1) / (double)rows.Count);
                }
                if (rows.Count == 0)
                {
                    ReportProgress(task, z, 1);
                }
                task.LTilesMetadatas.Add(level);
                task.AllTilesCount += level.TileCount;
                task.FinishCount += level.TileCount;
            }
            task.SetCountsFromCalculation();
        }

        private void ReportProgress(DownloadTask task, int z, double progress)
        {
            CalculateGridTilesProgressHandler handler = CaculateTilesProgressEvent;
            if (handler != null)
            {
                handler(task, z, progress);
            }
        }

        /// <summary>
        /// The tiles of a rectangle: from the tile of its north-west corner to the tile of its
        /// south-east corner, both included.
        /// </summary>
        private static List<List<TileSegment>> CaculateRectangleRows(RectLatLng rect, PureProjection grid, int z)
        {
            GPoint topLeft = ClipToGrid(grid, grid.FromLatLngToTileXY(rect.Top, rect.Left, z), z);
            GPoint bottomRight = ClipToGrid(grid, grid.FromLatLngToTileXY(rect.Bottom, rect.Right, z), z);
            List<List<TileSegment>> rows = new List<List<TileSegment>>();
            for (long y = topLeft.Y; y <= bottomRight.Y; y++)
            {
                rows.Add(new List<TileSegment> { new TileSegment { Level = z, Row = y, StartColumn = topLeft.X, EndColumn = bottomRight.X } });
            }
            return rows;
        }

        /// <summary>
        /// The tiles of map sheets: each sheet's rectangle, overlapping runs of a row merged.
        /// </summary>
        private static List<List<TileSegment>> CaculateSheetLineRows(List<SheetLineTile> sheets, PureProjection grid, int z)
        {
            SortedDictionary<long, List<TileSegment>> byRow = new SortedDictionary<long, List<TileSegment>>();
            foreach (SheetLineTile sheet in sheets)
            {
                RectLatLng rect = RectLatLng.FromLTRB(sheet.TopLeft.Lng, sheet.TopLeft.Lat, sheet.RightBottom.Lng, sheet.RightBottom.Lat);
                foreach (List<TileSegment> row in CaculateRectangleRows(rect, grid, z))
                {
                    List<TileSegment> segments;
                    if (!byRow.TryGetValue(row[0].Row, out segments))
                    {
                        segments = new List<TileSegment>();
                        byRow.Add(row[0].Row, segments);
                    }
                    segments.AddRange(row);
                }
            }
            return byRow.Values.Select(MergeRow).ToList();
        }

        /// <summary>
        /// The tiles the rings of a boundary touch, rows of several rings merged.
        /// </summary>
        private List<List<TileSegment>> CaculateBoundaryRows(DownloadBoundaries boundaries, PureProjection grid, int z)
        {
            SortedDictionary<long, List<TileSegment>> byRow = new SortedDictionary<long, List<TileSegment>>();
            foreach (List<PointLatLng> ring in boundaries.Where(r => r != null && r.Count >= 3))
            {
                foreach (List<TileSegment> row in CaculatePolygonRows(ring, grid, z))
                {
                    List<TileSegment> segments;
                    if (!byRow.TryGetValue(row[0].Row, out segments))
                    {
                        segments = new List<TileSegment>();
                        byRow.Add(row[0].Row, segments);
                    }
                    segments.AddRange(row);
                }
            }
            return byRow.Values.Select(MergeRow).ToList();
        }

        /// <summary>
        /// The tiles a ring touches: for each tile row between its northmost and southmost
        /// point, the runs of columns (westForm) on the grid's pixels.
        /// </summary>
        private List<List<TileSegment>> CaculatePolygonRows(List<PointLatLng> boundary, PureProjection grid, int z)
        {
            List<GPoint> pixels = boundary.Select(p => grid.FromLatLngToPixel(p.Lat, p.Lng, z)).ToList();
            List<double> xs = pixels.Select(p => (double)p.X).ToList();
            List<double> ys = pixels.Select(p => (double)p.Y).ToList();
            long tileHeight = grid.TileSize.Height;
            GSize min = grid.GetTileMatrixMinXY(z);
            GSize max = grid.GetTileMatrixMaxXY(z);
            long firstRow = Math.Max(min.Height, (long)Math.Floor(ys.Min() / tileHeight));
            long lastRow = Math.Min(max.Height, (long)Math.Floor(ys.Max() / tileHeight));
            List<List<TileSegment>> rows = new List<List<TileSegment>>();
            for (long row = firstRow; row <= lastRow; row++)
            {
                List<TileSegment> segments = westForm(ys, xs, row, min.Width, z, 0, grid).ToList();
                if (segments.Count > 0)
                {
                    rows.Add(segments);
                }
            }
            return rows;
        }

        /// <summary>
        /// The runs of tile columns of a tile row that a polygon (vertices in pixels of level z:
        /// xs, ys, from vertex firstPoint on; closed) touches, west to east, kept between
        /// minColumn and the grid's last column. The polygon's part inside the row's pixel band
        /// reaches from west to east as far as its edges inside the band and its crossings of the
        /// band's top and bottom lines do.
        /// </summary>
        private IEnumerable<TileSegment> westForm(List<double> ys, List<double> xs, long row, long minColumn, int z, int firstPoint, PureProjection proProjection)
        {
            GSize tileSize = proProjection.TileSize;
            long maxColumn = proProjection.GetTileMatrixMaxXY(z).Width;
            double top = row * (double)tileSize.Height;
            double bottom = top + tileSize.Height;
            List<double[]> spans = new List<double[]>();
            int count = xs.Count;
            for (int i = firstPoint; i < count; i++)
            {
                int j = i + 1 < count ? i + 1 : firstPoint;
                double x1 = xs[i], y1 = ys[i], x2 = xs[j], y2 = ys[j];
                // The part of edge i..j inside the band.
                double lowY = Math.Max(Math.Min(y1, y2), top);
                double highY = Math.Min(Math.Max(y1, y2), bottom);
                if (lowY > highY)
                {
                    continue;
                }
                double xa, xb;
                if (y1 == y2)
                {
                    xa = x1;
                    xb = x2;
                }
                else
                {
                    xa = x1 + (x2 - x1) * (lowY - y1) / (y2 - y1);
                    xb = x1 + (x2 - x1) * (highY - y1) / (y2 - y1);
                }
                spans.Add(new[] { Math.Min(xa, xb), Math.Max(xa, xb) });
            }
            spans.AddRange(ScanLine(xs, ys, firstPoint, top));
            spans.AddRange(ScanLine(xs, ys, firstPoint, bottom));

            List<TileSegment> segments = new List<TileSegment>();
            foreach (double[] span in spans)
            {
                long start = Math.Max(minColumn, (long)Math.Floor(span[0] / tileSize.Width));
                long end = Math.Min(maxColumn, (long)Math.Floor(span[1] / tileSize.Width));
                // A span ending exactly on a tile's west edge does not reach into that tile.
                if (end > start && span[1] == end * (double)tileSize.Width)
                {
                    end--;
                }
                if (start <= end)
                {
                    segments.Add(new TileSegment { Level = z, Row = row, StartColumn = start, EndColumn = end });
                }
            }
            return MergeRow(segments);
        }

        /// <summary>
        /// The runs of x where the polygon's inside meets the line y (even-odd rule).
        /// </summary>
        private static IEnumerable<double[]> ScanLine(List<double> xs, List<double> ys, int firstPoint, double y)
        {
            List<double> crossings = new List<double>();
            int count = xs.Count;
            for (int i = firstPoint; i < count; i++)
            {
                int j = i + 1 < count ? i + 1 : firstPoint;
                double y1 = ys[i], y2 = ys[j];
                if ((y1 <= y && y < y2) || (y2 <= y && y < y1))
                {
                    crossings.Add(xs[i] + (xs[j] - xs[i]) * (y - y1) / (y2 - y1));
                }
            }
            crossings.Sort();
            for (int i = 0; i + 1 < crossings.Count; i += 2)
            {
                yield return new[] { crossings[i], crossings[i + 1] };
            }
        }

        /// <summary>
        /// The runs of a row sorted west to east, overlapping or touching runs joined.
        /// </summary>
        private static List<TileSegment> MergeRow(List<TileSegment> segments)
        {
            List<TileSegment> merged = new List<TileSegment>();
            foreach (TileSegment segment in segments.OrderBy(s => s.StartColumn))
            {
                TileSegment last = merged.Count > 0 ? merged[merged.Count - 1] : null;
                if (last != null && segment.StartColumn <= last.EndColumn + 1)
                {
                    last.EndColumn = Math.Max(last.EndColumn, segment.EndColumn);
                }
                else
                {
                    merged.Add(new TileSegment { Level = segment.Level, Row = segment.Row, StartColumn = segment.StartColumn, EndColumn = segment.EndColumn });
                }
            }
            return merged;
        }

        private static GPoint ClipToGrid(PureProjection grid, GPoint tile, int z)
        {
            GSize min = grid.GetTileMatrixMinXY(z);
            GSize max = grid.GetTileMatrixMaxXY(z);
            return new GPoint(Math.Max(min.Width, Math.Min(max.Width, tile.X)), Math.Max(min.Height, Math.Min(max.Height, tile.Y)));
        }
    }
}
