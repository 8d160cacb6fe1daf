/*
 * Writes one image per export level from the task's stored tiles, in Web Mercator pixels.
 * ExportImages chooses one format for the run with GetImageFormat and, for each level, a pixel
 * window with GetWindow: whole tiles for Map and Grid, the task's exact rectangle otherwise.
 * WriteLevelImage then creates a GDAL raster of that size, or a temporary GeoTIFF when the driver
 * cannot create files directly. It fills the background and draws the tiles row by row through
 * WriteTile, then copies the result and adds the world, .prj and metadata files. Each finished
 * level goes into levelImages, which ExportMergeClip later reads to cut clip previews. The shared
 * stopAtOnce flag is checked between levels and between tile rows.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using GalbeRo.Business.Download;
using GalbeRo.Business.GridTool;
using GalbeRo.Util;
using OSGeo.GDAL;

namespace GalbeRo.Business.Export
{
    public partial class Exporter
    {
        /// <summary>
        /// The kinds of level image the image exports write.
        /// </summary>
        private enum ImageKind
        {
            /// <summary>
            /// The whole tiles over the task's area, in the chosen picture format.
            /// </summary>
            Map,
            /// <summary>
            /// Cut to the task's rectangle, in the chosen picture format.
            /// </summary>
            Spliced,
            /// <summary>
            /// Cut to the task's rectangle, JPEG.
            /// </summary>
            Photo,
            /// <summary>
            /// Cut to the task's rectangle; outside its range (boundary) transparent or the
            /// no-data colour.
            /// </summary>
            Range,
            /// <summary>
            /// The whole tiles, GeoTIFF (or Erdas Imagine) with overviews.
            /// </summary>
            Grid
        }

        /// <summary>
        /// The pixels of a level an image covers: (X0, Y0) is its top-left pixel of the level.
        /// </summary>
        private struct ImageWindow
        {
            /// <summary>
            /// Global pixel coordinates of the level (tile index times TileSize). Width and Height
            /// are int because GDAL sizes are int; GetWindow casts them with checked, so a level
            /// too wide throws OverflowException.
            /// </summary>
            public long X0;
            public long Y0;
            public int Width;
            public int Height;
        }

        /// <summary>
        /// A level image written by a run.
        /// </summary>
        private class LevelImage
        {
            /// <summary>
            /// ExportMergeClip rebuilds a level from Z and reuses Format and Kind to write its
            /// clipped copy.
            /// </summary>
            public int Z;
            public string File;
            public GridFormat Format;
            public ImageKind Kind;
        }

        /// <summary>
        /// The tiles' coordinate system, Web Mercator.
        /// </summary>
        private static string MercatorWkt
        {
            // Built again on each read. The same text becomes the raster projection, the .prj file
            // and the metadata's Projection element.
            get { return ProjectionUtil.GetWKTFromEpsgCode(3857); }
        }

        /// <summary>
        /// Any type not listed, ExportType.Map included, gives the whole-tile Map kind.
        /// </summary>
        private static ImageKind ImageKindOf(ExportType type)
        {
            switch (type)
            {
                case ExportType.SplicedMap:
                    return ImageKind.Spliced;
                case ExportType.Photo:
                    return ImageKind.Photo;
                case ExportType.Rangeimage:
                    return ImageKind.Range;
                case ExportType.Grid:
                    return ImageKind.Grid;
                default:
                    return ImageKind.Map;
            }
        }

        /// <summary>
        /// The format of a kind of image: a photo is JPEG; a grid GeoTIFF, or Erdas Imagine when
        /// that is chosen; the others the chosen format when it is a picture GDAL writes from
        /// colour (PNG, JPEG, GeoTIFF, Erdas Imagine, BMP), else PNG.
        /// </summary>
        private GridFormat GetImageFormat(ImageKind kind)
        {
            GridFormat chosen = Parameter.GridFormat;
            switch (kind)
            {
                case ImageKind.Photo:
                    return GridFormat.Jpeg;
                case ImageKind.Grid:
                    // A grid ignores any other choice: a chosen Png, for example, still gives
                    // GTiff.
                    return chosen == GridFormat.Img ? GridFormat.Img : GridFormat.GTiff;
                default:
                    // For example, Img chosen for a Spliced image gives Img; a format outside
                    // these five gives Png.
                    return chosen == GridFormat.Png || chosen == GridFormat.Jpeg || chosen == GridFormat.GTiff
                        || chosen == GridFormat.Img || chosen == GridFormat.Bmp ? chosen : GridFormat.Png;
            }
        }

        /// <summary>
        /// The image file of a level: DstRootPath\名字_级别[suffix].扩展名
        /// </summary>
        private string GetLevelImageFile(int z, GridFormat format, string suffix)
        {
            // For example, RootName "area", z 15 and suffix "_clip" give area_15_clip followed by
            // GDALTool's extension for the format, under DstRootPath.
            return Path.Combine(DstRootPath, string.Format(CultureInfo.InvariantCulture, "{0}_{1}{2}{3}", RootName, z, suffix, GDALTool.GetExtension(format)));
        }

        /// <summary>
        /// 拼接大图导出：每个级别一幅图（Web Mercator 坐标），按需附世界文件（与 .prj）与元数据文件
        /// </summary>
        private void ExportImages(List<LevelTilesBuilder> levels, ImageKind kind)
        {
            // Chosen once, so every level of the run has the same format.
            GridFormat format = GetImageFormat(kind);
            foreach (LevelTilesBuilder level in levels)
            {
                // Checked again after the write because WriteLevelImage returns without throwing
                // when stopped. A partly written level therefore gets no overviews and is not
                // added to levelImages.
                if (stopAtOnce)
                {
                    return;
                }
                string file = GetLevelImageFile(level.Z, format, string.Empty);
                // Spliced, Photo and Range images are cut to the task's rectangle. Map and Grid
                // images keep whole tiles.
                ImageWindow window = GetWindow(level, kind != ImageKind.Map && kind != ImageKind.Grid);
                WriteLevelImage(level, window, format, kind, file, true);
                if (stopAtOnce)
                {
                    return;
                }
                if (kind == ImageKind.Grid)
                {
                    // Runs only after the file, including any copy from the temporary GeoTIFF, is
                    // complete.
                    BuildGridOverviews(file, window);
                }
                levelImages.Add(new LevelImage { Z = level.Z, File = file, Format = format, Kind = kind });
                Log(string.Format("级别 {0}：{1}（{2} x {3} 像素）", level.Z, file, window.Width, window.Height));
            }
        }

        /// <summary>
        /// 裁剪预览：把本次导出的整瓦片大图按任务矩形范围裁切为 名字_级别_clip 图，并打开第一幅
        /// </summary>
        public void ExportMergeClip()
        {
            try
            {
                string first = null;
                // ToList takes a copy of the list. Only whole-tile images are clipped, because the
                // other kinds are already cut to the rectangle.
                foreach (LevelImage image in levelImages.Where(i => i.Kind == ImageKind.Map || i.Kind == ImageKind.Grid).ToList())
                {
                    // A fresh builder for the level. The clip is drawn again from the tile file,
                    // not cut out of the written image, and the builder is closed in finally even
                    // when writing fails.
                    LevelTilesBuilder level = new LevelTilesBuilder(image.Z, TileUtil.GetResolution(image.Z), Projections.MercatorProjection.Instance.GetLevelScale(image.Z), task);
                    try
                    {
                        string clip = GetLevelImageFile(image.Z, image.Format, "_clip");
                        // countProgress is false, so previews do not move the export's progress.
                        WriteLevelImage(level, GetWindow(level, true), image.Format, image.Kind, clip, false);
                        first = first ?? clip;
                        Log("裁剪预览图：" + clip);
                    }
                    finally
                    {
                        level.Close();
                    }
                }
                if (first != null)
                {
                    // Opens the first preview written with the program the shell associates with
                    // its extension.
                    Process.Start(first);
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the remaining previews and is only logged, never rethrown.
                Log("裁剪预览失败：" + ex.Message);
                LogUtil.Log("Exporter.ExportMergeClip", ex);
            }
        }

        /// <summary>
        /// The pixels of a level an image covers: the whole tiles over the task's area, or
        /// (exact) the task's rectangle.
        /// </summary>
        private ImageWindow GetWindow(LevelTilesBuilder level, bool exact)
        {
            // Example: MinXIndex 10 and MaxXIndex 12 with TileSize 256 give X0 2560 and Width 768.
            if (!exact)
            {
                return new ImageWindow
                {
                    X0 = level.MinXIndex * TileUtil.TileSize,
                    Y0 = level.MinYIndex * TileUtil.TileSize,
                    Width = checked((int)((level.MaxXIndex - level.MinXIndex + 1) * TileUtil.TileSize)),
                    Height = checked((int)((level.MaxYIndex - level.MinYIndex + 1) * TileUtil.TileSize))
                };
            }
            // The rectangle's corners are turned into level pixels. A size below one pixel is
            // raised to 1, so a degenerate rectangle still gives a 1-pixel image.
            RectLatLng bounds = level.LatlngLevelBounds;
            GPoint topLeft = TileUtil.FromLatLngToPixel(new PointLatLng(bounds.Top, bounds.Left), level.Z);
            GPoint bottomRight = TileUtil.FromLatLngToPixel(new PointLatLng(bounds.Bottom, bounds.Right), level.Z);
            return new ImageWindow
            {
                X0 = topLeft.X,
                Y0 = topLeft.Y,
                Width = checked((int)Math.Max(1, bottomRight.X - topLeft.X)),
                Height = checked((int)Math.Max(1, bottomRight.Y - topLeft.Y))
            };
        }

        /// <summary>
        /// Writes one level image: the level's stored tiles are drawn row of tiles by row of tiles
        /// into a raster of the window's size; formats GDAL only copies to (PNG, JPEG) are written
        /// to a GeoTIFF first and copied. Tiles missing from the file leave the background:
        /// transparent, else the no-data colour, else white.
        /// </summary>
        private void WriteLevelImage(LevelTilesBuilder level, ImageWindow window, GridFormat format, ImageKind kind, string file, bool countProgress)
        {
            // Alpha needs PNG or GeoTIFF and either a transparent background or a Range image with
            // no no-data colour. For example, a Range image in JPEG gets no alpha, and outside the
            // range it shows the no-data colour, or white.
            bool alpha = (format == GridFormat.Png || format == GridFormat.GTiff)
                && (Parameter.IsBackgroundTranparent || (kind == ImageKind.Range && Parameter.NoDataColor.IsEmpty));
            Color background = alpha ? Color.Transparent : (Parameter.NoDataColor.IsEmpty ? Color.White : Parameter.NoDataColor);
            int bands = alpha ? 4 : 3;
            // A format with no GDAL driver fails here, before any file is created.
            Driver driver = GDALTool.GetDriver(format);
            if (driver == null)
            {
                throw new IOException(string.Format("不支持写入格式 {0}", format));
            }
            // useTemp is set when the driver does not report DCAP_CREATE "YES". The raster is then
            // written as a GeoTIFF with the temp options and copied into the chosen format with
            // the destination options.
            ToBigImageTaskParam param = new ToBigImageTaskParam
            {
                blockCount = 1,
                currentBlockIndex = 0,
                currentBlock = file,
                levelTiles = level,
                isProj = false,
                finalDstProjWkt = MercatorWkt,
                projResample = Parameter.ProjResample,
                useTemp = driver.GetMetadataItem("DCAP_CREATE", null) != "YES",
                tempFormat = GridFormat.GTiff,
                tempCompressOption = "TILED=YES BIGTIFF=IF_SAFER" + (alpha ? " ALPHA=YES" : string.Empty),
                dstCompressOption = GetCreateOptions(format, alpha),
                tileWidth = TileUtil.TileSize,
                tileHeight = TileUtil.TileSize
            };
            // Creates the output folder, so a missing DstRootPath is not an error.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            // For example, area_15.png is first written as area_15.tmp.tif beside it.
            string writeFile = param.useTemp ? Path.ChangeExtension(file, ".tmp.tif") : file;
            Driver writer = param.useTemp ? GDALTool.GetDriver(param.tempFormat) : driver;
            string options = param.useTemp ? param.tempCompressOption : param.dstCompressOption;
            // The geotransform starts at the window's top-left pixel, so raster pixel (0, 0) is
            // level pixel (X0, Y0).
            double[] transform = TileUtil.GetGeoTransform(window.X0, window.Y0, level.Z);
            // Only Range images clip tiles; null means draw each tile whole.
            List<List<GPoint>> range = kind == ImageKind.Range ? GetRangePixels(level.Z) : null;

            using (Dataset ds = writer.Create(writeFile, window.Width, window.Height, bands, DataType.GDT_Byte, SplitOptions(options)))
            {
                if (ds == null)
                {
                    throw new IOException(string.Format("无法创建文件 {0}", writeFile));
                }
                // Georeferencing is set on the dataset before any tile pixels are written to it.
                ds.SetGeoTransform(transform);
                ds.SetProjection(param.finalDstProjWkt);
                if (alpha)
                {
                    // Marking band 4 as alpha makes readers treat it as transparency, not as a
                    // fourth colour.
                    ds.GetRasterBand(4).SetRasterColorInterpretation(ColorInterp.GCI_AlphaBand);
                }
                // Only non-zero values are written with Fill. Color.Transparent has R, G and B of
                // 255 and A of 0, so it fills bands 1 to 3 with 255 and leaves alpha as created.
                // White fills the three colour bands, and with 3 bands the fourth entry is never
                // read.
                byte[] fill = { background.R, background.G, background.B, background.A };
                for (int b = 0; b < bands; b++)
                {
                    if (fill[b] != 0)
                    {
                        ds.GetRasterBand(b + 1).Fill(fill[b], 0);
                    }
                }

                // The tile columns and rows touching the window. Example: X0 2600 and Width 500
                // with 256-pixel tiles give columns 2600/256 = 10 to 3099/256 = 12.
                long firstColumn = window.X0 / param.tileWidth;
                long lastColumn = (window.X0 + window.Width - 1) / param.tileWidth;
                long firstRow = window.Y0 / param.tileHeight;
                long lastRow = (window.Y0 + window.Height - 1) / param.tileHeight;
                // Stopping is checked once per tile row, so a stop takes effect after the current
                // row.
                for (long row = firstRow; row <= lastRow && !stopAtOnce; row++)
                {
                    List<Tile> tiles = new List<Tile>();
                    // One row's tiles are read into a list, and the reader is disposed before any
                    // of them is drawn.
                    using (SQLiteDataReader reader = level.GetTilesByPartition(firstColumn, lastColumn, row, row))
                    {
                        while (reader.Read())
                        {
                            // Rows that give no tile (null) are skipped and leave the background.
                            Tile tile = level.TransReaderRowToTile(reader, Function.Export, task.MapProvider);
                            if (tile != null)
                            {
                                tiles.Add(tile);
                            }
                        }
                    }
                    foreach (Tile tile in tiles)
                    {
                        WriteTile(ds, bands, tile, window, background, range);
                        if (countProgress)
                        {
                            // Counts each tile handed to WriteTile, including one that is outside
                            // the window or cannot be decoded.
                            AddCompleted(1);
                        }
                    }
                }
                // Flushes GDAL's cached blocks to the file before the dataset is disposed.
                ds.FlushCache();
            }
            // On stop, the temporary GeoTIFF is deleted and no copy, world file or metadata is
            // written.
            if (stopAtOnce)
            {
                if (param.useTemp)
                {
                    GDALTool.DeleteRasterFile(writeFile);
                }
                return;
            }
            if (param.useTemp)
            {
                string msg = string.Empty;
                // A false result carries GDAL's message in msg, which becomes the IOException
                // text.
                if (!new GDALTool().CreateCopyFromFile(writeFile, file, format, param.dstCompressOption, false, true, null, ref msg))
                {
                    throw new IOException(msg);
                }
            }
            // The world file gets the same geotransform, and the .prj beside it gets the Mercator
            // WKT.
            if (Parameter.WorldFile)
            {
                GDALTool.WriteWorldFile(file, transform);
                File.WriteAllText(Path.ChangeExtension(file, ".prj"), param.finalDstProjWkt);
            }
            if (Parameter.CreateMetaFile)
            {
                WriteMetadata(file, level, window, transform, format, bands);
            }
        }

        /// <summary>
        /// Draws one tile (over the background, inside the range when there is one, with the
        /// markers) and writes the part of it inside the window.
        /// </summary>
        private void WriteTile(Dataset ds, int bands, Tile tile, ImageWindow window, Color background, List<List<GPoint>> range)
        {
            // The tile's origin is in level pixels, and (x0, y0)-(x1, y1) is its overlap with the
            // window. Example: tile X 10 gives originX 2560; with window X0 2600 and Width 500, x0
            // is 2600, x1 is min(2816, 3100) = 2816, and the width is 216.
            int size = TileUtil.TileSize;
            long originX = tile.X * size;
            long originY = tile.Y * size;
            long x0 = Math.Max(originX, window.X0);
            long y0 = Math.Max(originY, window.Y0);
            long x1 = Math.Min(originX + size, window.X0 + window.Width);
            long y1 = Math.Min(originY + size, window.Y0 + window.Height);
            // A tile outside the window writes nothing.
            if (x1 <= x0 || y1 <= y0)
            {
                return;
            }
            using (Bitmap bitmap = new Bitmap(size, size, PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // Clearing to the background first means transparent tile pixels, and pixels
                    // outside the range, come out as the background.
                    graphics.Clear(background);
                    if (range != null)
                    {
                        // Rings are moved into tile pixels. Alternate (even-odd) filling leaves
                        // out an area covered by two rings, such as a hole inside an outer ring.
                        using (GraphicsPath path = new GraphicsPath(FillMode.Alternate))
                        {
                            foreach (List<GPoint> ring in range)
                            {
                                path.AddPolygon(ring.Select(p => new PointF(p.X - originX, p.Y - originY)).ToArray());
                            }
                            graphics.SetClip(path);
                        }
                    }
                    Image image;
                    try
                    {
                        // A tile whose bytes are not an image leaves that place in the raster as
                        // filled, because nothing is written for it.
                        image = Image.FromStream(new MemoryStream(tile.Data));
                    }
                    catch (ArgumentException)
                    {
                        Log(string.Format("无法读取瓦片 {0}/{1}/{2}，留作背景", tile.Z, tile.X, tile.Y));
                        return;
                    }
                    using (image)
                    {
                        // Drawn stretched to exactly TileSize by TileSize, whatever the stored
                        // image's size.
                        graphics.DrawImage(image, 0, 0, size, size);
                    }
                    // The clip is removed before the markers are drawn, so markers also appear
                    // outside the range.
                    graphics.ResetClip();
                    if (DrawsMarkers)
                    {
                        DrawMarkers(graphics, tile.Z, originX, originY);
                    }
                }

                int width = (int)(x1 - x0);
                int height = (int)(y1 - y0);
                // Four bytes a pixel (32bpp ARGB) for the overlap only.
                byte[] pixels = new byte[width * height * 4];
                // The locked rectangle is the overlap in tile coordinates, for example (40, 0)
                // with width 216 in the example above.
                BitmapData data = bitmap.LockBits(new Rectangle((int)(x0 - originX), (int)(y0 - originY), width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                try
                {
                    for (int r = 0; r < height; r++)
                    {
                        // Copied one row at a time because the locked rows lie Stride bytes apart,
                        // not width*4. Example: width 216 copies 864 bytes a row into a tightly
                        // packed buffer.
                        Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)r * data.Stride), pixels, r * width * 4, width * 4);
                    }
                }
                finally
                {
                    bitmap.UnlockBits(data);
                }
                // The bytes are blue, green, red, alpha: they go to bands 3, 2, 1 and 4.
                int[] bandMap = bands == 4 ? new[] { 3, 2, 1, 4 } : new[] { 3, 2, 1 };
                // Pixel spacing 4, line spacing width*4 and band spacing 1 read the buffer as
                // interleaved bytes. With 3 bands the alpha byte is skipped. The offsets are
                // relative to the window.
                ds.WriteRaster((int)(x0 - window.X0), (int)(y0 - window.Y0), width, height, pixels, width, height, bands, bandMap, 4, width * 4, 1);
            }
        }

        /// <summary>
        /// The rings of the task's range as pixels of level z: its boundary, else its map sheets,
        /// else its rectangle.
        /// </summary>
        private List<List<GPoint>> GetRangePixels(int z)
        {
            // Same order and naming as GetRangeRings, with each point turned into level-z pixels.
            return GetRangeRings().Select(r => r.Value.Select(p => TileUtil.FromLatLngToPixel(p, z)).ToList()).ToList();
        }

        /// <summary>
        /// The rings of the task's range in degrees, each with a name: the boundary's rings (the
        /// task's name), else the map sheets (their names), else the task's rectangle.
        /// </summary>
        private List<KeyValuePair<string, List<PointLatLng>>> GetRangeRings()
        {
            List<KeyValuePair<string, List<PointLatLng>>> rings = new List<KeyValuePair<string, List<PointLatLng>>>();
            // Rings of fewer than three points are dropped. If every boundary ring is dropped, the
            // result is the rectangle, because map sheets are tried only when there is no boundary
            // at all.
            if (task.Boundaries != null && task.Boundaries.Count > 0)
            {
                rings.AddRange(task.Boundaries.Where(r => r.Count >= 3).Select(r => new KeyValuePair<string, List<PointLatLng>>(task.Name, r)));
            }
            else if (task.SheetLineTiles != null && task.SheetLineTiles.Count > 0)
            {
                rings.AddRange(task.SheetLineTiles.Select(s => new KeyValuePair<string, List<PointLatLng>>(s.Name,
                    RectangleRing(s.TopLeft.Lng, s.TopLeft.Lat, s.RightBottom.Lng, s.RightBottom.Lat))));
            }
            if (rings.Count == 0)
            {
                RectLatLng bounds = task.ViewBounds;
                rings.Add(new KeyValuePair<string, List<PointLatLng>>(task.Name, RectangleRing(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom)));
            }
            return rings;
        }

        /// <summary>
        /// The points run top-left, top-right, bottom-right, bottom-left, with latitude first. The
        /// ring is not closed, and GraphicsPath.AddPolygon closes it.
        /// </summary>
        private static List<PointLatLng> RectangleRing(double left, double top, double right, double bottom)
        {
            return new List<PointLatLng>
            {
                new PointLatLng(top, left), new PointLatLng(top, right), new PointLatLng(bottom, right), new PointLatLng(bottom, left)
            };
        }

        /// <summary>
        /// GDAL creation options of an image: GeoTIFF tiled (BigTIFF when needed), with its alpha
        /// band, compressed (JPEG of the compress quality, or DEFLATE when it has alpha) when asked,
        /// and the photometric interpretation RGB or YCbCr (JPEG compressed) when one of them is
        /// asked; JPEG of the compress quality; Erdas Imagine compressed; PNG at the highest zlib
        /// level when compressing.
        /// </summary>
        private string GetCreateOptions(GridFormat format, bool alpha)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            // Upper-cased, so "ycbcr" or "Rgb" match; a null PhotoMetric matches neither.
            string photometric = (Parameter.PhotoMetric ?? string.Empty).ToUpperInvariant();
            switch (format)
            {
                case GridFormat.GTiff:
                    string options = "TILED=YES BIGTIFF=IF_SAFER" + (alpha ? " ALPHA=YES" : string.Empty);
                    // Without alpha, YCbCr always means JPEG compression, even when Compress is
                    // off.
                    if (!alpha && photometric == "YCBCR")
                    {
                        return options + string.Format(inv, " COMPRESS=JPEG PHOTOMETRIC=YCBCR JPEG_QUALITY={0}", JpegQuality);
                    }
                    if (!alpha && photometric == "RGB")
                    {
                        options += " PHOTOMETRIC=RGB";
                    }
                    if (Parameter.Compress)
                    {
                        // With alpha the compression is DEFLATE; without it, JPEG at JpegQuality.
                        options += alpha ? " COMPRESS=DEFLATE" : string.Format(inv, " COMPRESS=JPEG JPEG_QUALITY={0}", JpegQuality);
                    }
                    return options;
                case GridFormat.Jpeg:
                    // Quality 75 is used when Compress is off.
                    return string.Format(inv, "QUALITY={0}", Parameter.Compress ? JpegQuality : 75);
                case GridFormat.Img:
                    return Parameter.Compress ? "COMPRESSED=YES" : string.Empty;
                case GridFormat.Png:
                    return Parameter.Compress ? "ZLEVEL=9" : string.Empty;
                default:
                    return string.Empty;
            }
        }

        private static string[] SplitOptions(string options)
        {
            // Splits on spaces or semicolons. For example, "TILED=YES BIGTIFF=IF_SAFER" gives two
            // options. Empty text gives null, so GDAL gets no options.
            return string.IsNullOrEmpty(options) ? null : options.Split(new[] { ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Overviews of a grid at 2, 4, 8... while the reduced image is 256 pixels or more across.
        /// </summary>
        private void BuildGridOverviews(string file, ImageWindow window)
        {
            List<int> factors = new List<int>();
            // Halves while the larger side stays at least one tile. Example: 3000 by 2000 gives
            // 1500, 750 and 375 (factors 2, 4, 8), and stops at 187. Below 512 pixels across there
            // are no factors.
            for (int factor = 2; Math.Max(window.Width, window.Height) / factor >= TileUtil.TileSize; factor *= 2)
            {
                factors.Add(factor);
            }
            if (factors.Count == 0)
            {
                return;
            }
            string msg = string.Empty;
            // AVERAGE resampling. On failure, GDAL's message becomes an IOException.
            if (!new GDALTool().BuildOverviews(file, "AVERAGE", factors.ToArray(), null, ref msg))
            {
                throw new IOException(msg);
            }
        }

        /// <summary>
        /// 元数据文件（与图片同名的 .xml）：任务、地图源、级别、分辨率、比例尺、大小、范围、坐标系与瓦片数
        /// </summary>
        private void WriteMetadata(string file, LevelTilesBuilder level, ImageWindow window, double[] transform, GridFormat format, int bands)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            // The bottom-right corner is the window's outer edge (X0 + Width), so the bounds cover
            // the last pixel.
            PointLatLng topLeft = TileUtil.FromPixelToLatLng(window.X0, window.Y0, level.Z);
            PointLatLng bottomRight = TileUtil.FromPixelToLatLng(window.X0 + window.Width, window.Y0 + window.Height, level.Z);
            // The "R" format writes doubles that parse back to the same value, with invariant
            // separators.
            Func<double, string> text = v => v.ToString("R", inv);
            // Extent is worked out from the geotransform: the opposite corner is origin plus pixel
            // size times the window's width or height.
            XElement metadata = new XElement("Metadata",
                new XElement("Name", task.Name),
                new XElement("Source", task.MapProvider != null ? task.MapProvider.Name : string.Empty),
                new XElement("File", Path.GetFileName(file)),
                new XElement("Format", format),
                new XElement("Level", level.Z),
                new XElement("Resolution", text(level.Resolution)),
                new XElement("Scale", text(level.Scale)),
                new XElement("Width", window.Width),
                new XElement("Height", window.Height),
                new XElement("Bands", bands),
                new XElement("Projection", new XAttribute("EPSG", 3857), MercatorWkt),
                new XElement("GeoTransform", string.Join(",", transform.Select(text))),
                new XElement("Extent",
                    new XAttribute("MinX", text(transform[0])),
                    new XAttribute("MinY", text(transform[3] + transform[5] * window.Height)),
                    new XAttribute("MaxX", text(transform[0] + transform[1] * window.Width)),
                    new XAttribute("MaxY", text(transform[3]))),
                new XElement("LatLngBounds",
                    new XAttribute("Left", text(topLeft.Lng)),
                    new XAttribute("Top", text(topLeft.Lat)),
                    new XAttribute("Right", text(bottomRight.Lng)),
                    new XAttribute("Bottom", text(bottomRight.Lat))),
                new XElement("Tiles", new XAttribute("Stored", level.GetRowCount(true)), new XAttribute("Total", level.TilesCount)),
                new XElement("ExportTime", DateTime.Now.ToString("s", inv)));
            // Written beside the image with its extension replaced by .xml, for example
            // area_15.xml.
            new XDocument(metadata).Save(Path.ChangeExtension(file, ".xml"));
        }
    }
}
