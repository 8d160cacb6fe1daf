// Stand-in for ESRI.ArcGIS.Client.Map (ESRI ArcGIS API for WPF), written from the calls 007 makes:
// a WPF element holding tiled layers and an extent in Web Mercator meters, which draws the layers'
// tiles over that extent. It has no panning or zooming of its own.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ESRI.ArcGIS.Client.Geometry;

namespace ESRI.ArcGIS.Client
{
    /// <summary>
    /// A map: its layers drawn in order, the first at the bottom, over the extent it shows.
    /// </summary>
    public class Map : FrameworkElement
    {
        /// <summary>
        /// Half the width (and height) of the Web Mercator world, in meters.
        /// </summary>
        private const double WorldHalf = 20037508.342789244;

        /// <summary>
        /// The width and height of a tile, in pixels.
        /// </summary>
        private const int TileSize = 256;

        /// <summary>
        /// The deepest level drawn.
        /// </summary>
        private const int MaxLevel = 22;

        private Envelope extent;

        public Map()
        {
            ClipToBounds = true;
            Layers = new ObservableCollection<TiledLayer>();
            Layers.CollectionChanged += (sender, e) => InvalidateVisual();
        }

        /// <summary>
        /// The layers, drawn in order.
        /// </summary>
        public ObservableCollection<TiledLayer> Layers { get; private set; }

        /// <summary>
        /// The area shown, fitted whole and centred into the element; null shows the whole world.
        /// </summary>
        public Envelope Extent
        {
            get { return extent; }
            set
            {
                extent = value;
                InvalidateVisual();
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            double width = ActualWidth;
            double height = ActualHeight;
            // A transparent ground makes the whole element a target for the mouse and for drops.
            drawingContext.DrawRectangle(Brushes.Transparent, null, new Rect(0, 0, width, height));
            if (width <= 0 || height <= 0) return;

            Envelope shown = extent ?? new Envelope(-WorldHalf, -WorldHalf, WorldHalf, WorldHalf);
            // Meters per pixel, no finer than the deepest level's (an extent may be a single point).
            double resolution = Math.Max((shown.XMax - shown.XMin) / width, (shown.YMax - shown.YMin) / height);
            resolution = Math.Max(resolution, 2 * WorldHalf / TileSize / (1 << MaxLevel));
            double left = (shown.XMin + shown.XMax) / 2 - width * resolution / 2;
            double top = (shown.YMin + shown.YMax) / 2 + height * resolution / 2;

            // The shallowest level whose tiles are at least as sharp as the screen.
            int level = (int)Math.Ceiling(Math.Log(2 * WorldHalf / TileSize / resolution, 2));
            level = Math.Max(0, Math.Min(MaxLevel, level));
            int last = (1 << level) - 1;
            double span = 2 * WorldHalf / (1 << level);
            int colMin = TileIndex((left + WorldHalf) / span, last);
            int colMax = TileIndex((left + width * resolution + WorldHalf) / span, last);
            int rowMin = TileIndex((WorldHalf - top) / span, last);
            int rowMax = TileIndex((WorldHalf - top + height * resolution) / span, last);
            double size = span / resolution;

            foreach (TiledLayer layer in Layers)
            {
                for (int row = rowMin; row <= rowMax; row++)
                {
                    for (int col = colMin; col <= colMax; col++)
                    {
                        byte[] data = layer.GetTileData(level, row, col);
                        if (data == null) continue;

                        BitmapImage image = new BitmapImage();
                        image.BeginInit();
                        image.CacheOption = BitmapCacheOption.OnLoad;
                        image.StreamSource = new MemoryStream(data);
                        image.EndInit();
                        double x = (-WorldHalf + col * span - left) / resolution;
                        double y = (top - (WorldHalf - row * span)) / resolution;
                        drawingContext.DrawImage(image, new Rect(x, y, size, size));
                    }
                }
            }
        }

        /// <summary>
        /// The tile holding a position given in tiles from the west (or north) edge, kept within
        /// the level's tiles 0..last.
        /// </summary>
        private static int TileIndex(double position, int last)
        {
            return (int)Math.Max(0, Math.Min(last, Math.Floor(position)));
        }
    }
}
