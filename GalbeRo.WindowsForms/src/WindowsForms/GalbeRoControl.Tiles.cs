using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GalbeRo.Internals;
using GalbeRo.MapProviders;

namespace GalbeRo.WindowsForms
{
    /// <summary>
    /// Tile loading: background threads read the tiles the view needs through the map manager,
    /// nearest the centre first, and redraw the map as each one comes.
    /// </summary>
    public partial class GalbeRoControl
    {
        /// <summary>
        /// Threads that read tiles at the same time.
        /// </summary>
        private const int TileLoaders = 4;

        /// <summary>
        /// A tile read for the map: the images of the source's layers, bottom one first. With
        /// none, the source had nothing for the tile.
        /// </summary>
        private sealed class Tile
        {
            public readonly List<PureImage> Layers = new List<PureImage>();

            public void Dispose()
            {
                foreach (PureImage image in Layers)
                {
                    image.Dispose();
                }
            }
        }

        /// <summary>
        /// Guards everything below.
        /// </summary>
        private readonly object tileLock = new object();

        /// <summary>
        /// Tiles read so far, by zoom, x and y.
        /// </summary>
        private readonly Dictionary<(int, long, long), Tile> tiles = new Dictionary<(int, long, long), Tile>();

        /// <summary>
        /// Tiles still to read, the first one next.
        /// </summary>
        private readonly List<(int, long, long)> tileQueue = new List<(int, long, long)>();

        /// <summary>
        /// Tiles being read, with the generation they were asked for in.
        /// </summary>
        private readonly Dictionary<(int, long, long), int> tilesInProgress = new Dictionary<(int, long, long), int>();

        /// <summary>
        /// Goes up when the tiles read so far no longer count (another source, a reload), so a
        /// tile that arrives late from before is dropped.
        /// </summary>
        private int tileGeneration;

        private Thread[] tileThreads;

        private bool tileLoadingStopped;

        /// <summary>
        /// True from OnTileLoadStart until OnTileLoadComplete.
        /// </summary>
        private bool tilesLoading;

        private readonly Stopwatch tileWatch = new Stopwatch();

        /// <summary>
        /// The tiles of RenderZoom that the view shows, nearest the centre first.
        /// </summary>
        private List<(int, long, long)> VisibleTiles()
        {
            List<(int, long, long)> result = new List<(int, long, long)>();
            if (mapProvider == null || Width <= 0 || Height <= 0)
            {
                return result;
            }
            PureProjection projection = Projection;
            int z = RenderZoom;
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (Point corner in new[] { new Point(0, 0), new Point(Width, 0), new Point(Width, Height), new Point(0, Height) })
            {
                double px, py;
                LocalToMapPixel(corner.X, corner.Y, out px, out py);
                minX = Math.Min(minX, px);
                minY = Math.Min(minY, py);
                maxX = Math.Max(maxX, px);
                maxY = Math.Max(maxY, py);
            }
            GPoint first = projection.FromPixelToTileXY(new GPoint((long)Math.Floor(minX), (long)Math.Floor(minY)));
            GPoint last = projection.FromPixelToTileXY(new GPoint((long)Math.Floor(maxX), (long)Math.Floor(maxY)));
            GSize matrixMin = projection.GetTileMatrixMinXY(z);
            GSize matrixMax = projection.GetTileMatrixMaxXY(z);
            long x0 = Math.Max(first.X, matrixMin.Width);
            long y0 = Math.Max(first.Y, matrixMin.Height);
            long x1 = Math.Min(last.X, matrixMax.Width);
            long y1 = Math.Min(last.Y, matrixMax.Height);
            for (long x = x0; x <= x1; x++)
            {
                for (long y = y0; y <= y1; y++)
                {
                    result.Add((z, x, y));
                }
            }
            GPoint centre = projection.FromPixelToTileXY(CenterPixel);
            result.Sort((a, b) => TileDistance(a, centre).CompareTo(TileDistance(b, centre)));
            return result;
        }

        private static long TileDistance((int, long, long) tile, GPoint centre)
        {
            long dx = tile.Item2 - centre.X;
            long dy = tile.Item3 - centre.Y;
            return dx * dx + dy * dy;
        }

        /// <summary>
        /// After the view changed: drops the tiles no longer wanted and asks for the missing
        /// ones.
        /// </summary>
        private void UpdateTiles()
        {
            if (!IsHandleCreated || mapProvider == null)
            {
                return;
            }
            List<(int, long, long)> visible = VisibleTiles();
            HashSet<(int, long, long)> wanted = new HashSet<(int, long, long)>(visible);
            int z = RenderZoom;
            bool started = false;
            bool complete = false;
            long elapsed = 0;
            lock (tileLock)
            {
                if (tileLoadingStopped)
                {
                    return;
                }
                // Tiles of this level out of view go; other levels stay while near enough to
                // come back to.
                List<(int, long, long)> drop = new List<(int, long, long)>();
                foreach ((int, long, long) key in tiles.Keys)
                {
                    if (key.Item1 == z ? !wanted.Contains(key) : Math.Abs(key.Item1 - z) > LevelsKeepInMemmory)
                    {
                        drop.Add(key);
                    }
                }
                foreach ((int, long, long) key in drop)
                {
                    tiles[key].Dispose();
                    tiles.Remove(key);
                }

                tileQueue.Clear();
                foreach ((int, long, long) key in visible)
                {
                    int generation;
                    if (!tiles.ContainsKey(key) && !(tilesInProgress.TryGetValue(key, out generation) && generation == tileGeneration))
                    {
                        tileQueue.Add(key);
                    }
                }
                if (tileQueue.Count > 0)
                {
                    if (!tilesLoading)
                    {
                        tilesLoading = true;
                        tileWatch.Restart();
                        started = true;
                    }
                    if (tileThreads == null)
                    {
                        tileThreads = new Thread[TileLoaders];
                        for (int i = 0; i < tileThreads.Length; i++)
                        {
                            tileThreads[i] = new Thread(LoadTiles);
                            tileThreads[i].IsBackground = true;
                            tileThreads[i].Name = "GalbeRoControl tiles " + i;
                            tileThreads[i].Start();
                        }
                    }
                    Monitor.PulseAll(tileLock);
                }
                else if (tilesLoading && tilesInProgress.Count == 0)
                {
                    // The tiles still queued are no longer wanted and nothing is being read.
                    tilesLoading = false;
                    complete = true;
                    elapsed = tileWatch.ElapsedMilliseconds;
                }
            }
            if (started && OnTileLoadStart != null)
            {
                OnTileLoadStart();
            }
            if (complete && OnTileLoadComplete != null)
            {
                OnTileLoadComplete(elapsed);
            }
        }

        /// <summary>
        /// Forgets every tile read so far.
        /// </summary>
        private void ClearTiles()
        {
            lock (tileLock)
            {
                tileGeneration++;
                tileQueue.Clear();
                foreach (Tile tile in tiles.Values)
                {
                    tile.Dispose();
                }
                tiles.Clear();
            }
        }

        private void StopTileLoading()
        {
            lock (tileLock)
            {
                tileLoadingStopped = true;
                Monitor.PulseAll(tileLock);
            }
            ClearTiles();
        }

        /// <summary>
        /// Body of a tile thread: takes the next tile from the queue and reads it.
        /// </summary>
        private void LoadTiles()
        {
            while (true)
            {
                (int, long, long) key;
                GalbeRoProvider provider;
                int generation;
                int retries;
                lock (tileLock)
                {
                    while (tileQueue.Count == 0 && !tileLoadingStopped)
                    {
                        Monitor.Wait(tileLock);
                    }
                    if (tileLoadingStopped)
                    {
                        return;
                    }
                    key = tileQueue[0];
                    tileQueue.RemoveAt(0);
                    generation = tileGeneration;
                    tilesInProgress[key] = generation;
                    provider = mapProvider;
                    retries = RetryLoadTile;
                }

                Tile tile = ReadTile(provider, key, retries);

                bool complete = false;
                long elapsed = 0;
                lock (tileLock)
                {
                    tilesInProgress.Remove(key);
                    if (generation == tileGeneration && !tileLoadingStopped)
                    {
                        tiles[key] = tile;
                    }
                    else
                    {
                        tile.Dispose();
                    }
                    if (tilesLoading && tileQueue.Count == 0 && tilesInProgress.Count == 0)
                    {
                        tilesLoading = false;
                        complete = true;
                        elapsed = tileWatch.ElapsedMilliseconds;
                    }
                }
                TileArrived(complete, elapsed);
            }
        }

        /// <summary>
        /// Reads one tile: each layer of the source (its Overlays, or the source itself), asked
        /// again up to retries times when reading fails.
        /// </summary>
        private Tile ReadTile(GalbeRoProvider provider, (int, long, long) key, int retries)
        {
            Tile tile = new Tile();
            GalbeRoProvider[] layers = provider.Overlays;
            if (layers == null || layers.Length == 0)
            {
                layers = new[] { provider };
            }
            GPoint pos = new GPoint(key.Item2, key.Item3);
            foreach (GalbeRoProvider layer in layers)
            {
                PureImage image = null;
                for (int attempt = 0; attempt <= retries; attempt++)
                {
                    Exception error;
                    image = Manager.GetImageFrom(layer, pos, key.Item1, out error);
                    if (image != null || error == null)
                    {
                        break;
                    }
                }
                if (image == null)
                {
                    continue;
                }
                DefaultImage picture = image as DefaultImage;
                if (picture != null && picture.Img != null)
                {
                    tile.Layers.Add(image);
                }
                else
                {
                    // Bytes GDI+ can't show (WebP ...).
                    image.Dispose();
                }
            }
            return tile;
        }

        /// <summary>
        /// On the control's thread: draws the new tile, and tells OnTileLoadComplete when it was
        /// the last one.
        /// </summary>
        private void TileArrived(bool complete, long elapsed)
        {
            if (!IsHandleCreated)
            {
                return;
            }
            MethodInvoker arrived = delegate
            {
                Invalidate();
                if (complete && OnTileLoadComplete != null)
                {
                    OnTileLoadComplete(elapsed);
                }
            };
            try
            {
                BeginInvoke(arrived);
            }
            catch (InvalidOperationException)
            {
                // The handle went away meanwhile: there is nothing left to draw on.
            }
        }
    }
}
