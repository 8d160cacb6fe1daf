/*
 * Exports a finished task's .azdb tile file to each output type, and tests the GDAL raster
 * helpers. MakeTask writes the tile file with every tile a solid 256-pixel PNG whose colour
 * TileColor derives from x, y and z, so any output pixel can be traced back to its source tile.
 * RunExportTask runs an asynchronous ExportTask and waits on its end event, while most tests call
 * Exporter.Export directly and then check Failed. The expected tile ranges, pixel sizes and
 * world-file origins are recomputed with the same Mercator projection that the exports use. Each
 * test instance owns a random temp folder, created with GDAL set up in the constructor and deleted
 * in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using GalbeRo.Business.DB;
using GalbeRo.Business.Download;
using GalbeRo.Business.Export;
using GalbeRo.Business.GridTool;
using GalbeRo.Projections;
using ICSharpCode.SharpZipLib.Zip;
using MBTilesViewer;
using OSGeo.GDAL;
using OSGeo.OGR;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// Export of a finished task's tile file (.azdb) and the GDAL raster tools.
    /// </summary>
    public partial class ExportTests : IDisposable
    {
        /// <summary>
        /// A random name per instance keeps the files of different tests apart; xUnit makes a new
        /// instance for each test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "exporttest" + Path.GetRandomFileName());

        public ExportTests()
        {
            Directory.CreateDirectory(folder);
            // Runs in the constructor, so every test, the screen tests included, has GDAL ready
            // before any raster or vector call.
            GDALTool.Init();
        }

        public void Dispose()
        {
            try
            {
                // An IOException, such as a file still held open, is swallowed so cleanup never
                // fails a passed test; the folder may then be left behind.
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// The colour of tile (x, y) of level z in these tests.
        /// </summary>
        private static Color TileColor(long x, long y, int z)
        {
            // Example: tile x = 12, y = 6, z = 4 gives red 444 % 256 = 188, green 318 % 256 = 62
            // and blue 40, fully opaque. Blue stays a valid byte only while z ≤ 25.
            return Color.FromArgb(255, (int)(x * 37 % 256), (int)(y * 53 % 256), z * 10);
        }

        /// <summary>
        /// The tests compare these bytes with exported files, so they rely on encoding the same
        /// tile giving the same PNG bytes on every call.
        /// </summary>
        private static byte[] DrawTile(long x, long y, int z)
        {
            using (Bitmap bitmap = new Bitmap(256, 256, PixelFormat.Format32bppArgb))
            using (MemoryStream stream = new MemoryStream())
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(TileColor(x, y, z));
                }
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A finished task over the rectangle: its tile file lists the tiles of each level as the
        /// download lists them and holds each one's image as the download stores it, except those
        /// missing() names, whose fetch failed.
        /// </summary>
        private DownloadTask MakeTask(string name, RectLatLng rect, int[] levels, Func<long, long, int, bool> missing = null)
        {
            // The tile file is folder/name.azdb. The task starts with an empty marker list, which
            // tests may add to before exporting.
            DownloadTask task = new DownloadTask(new InMemoryTileSource(), name, rect, levels.ToList(), Path.Combine(folder, name + ".azdb"), new List<Marker>(), null);
            using (SQLiteConnection conn = AZDBSQLiteHelper.GetConnection(task.dbPath))
            {
                AZDBSQLiteHelper.CreateTables(conn);
                AZDBSQLiteHelper.SetMetadata(conn, "name", name);
                foreach (int z in levels)
                {
                    // The tile range runs from the tile holding the north-west corner to the one
                    // holding the south-east corner, both inclusive.
                    GPoint topLeft = MercatorProjection.Instance.FromLatLngToTileXY(rect.Top, rect.Left, z);
                    GPoint bottomRight = MercatorProjection.Instance.FromLatLngToTileXY(rect.Bottom, rect.Right, z);
                    List<TileSegment> segments = new List<TileSegment>();
                    List<DownloadTile> tiles = new List<DownloadTile>();
                    for (long y = topLeft.Y; y <= bottomRight.Y; y++)
                    {
                        // Each row is listed as one segment spanning all columns, inclusive at
                        // both ends.
                        segments.Add(new TileSegment { Row = y, StartColumn = topLeft.X, EndColumn = bottomRight.X });
                        for (long x = topLeft.X; x <= bottomRight.X; x++)
                        {
                            // A tile named by missing is stored with null data and flagged as
                            // failed, so exports must leave it out of the output.
                            bool failed = missing != null && missing(x, y, z);
                            tiles.Add(new DownloadTile { X = x, Y = y, Z = z, Data = failed ? null : DrawTile(x, y, z), IsFailTile = failed });
                        }
                    }
                    // The level's waiting tiles are listed first, and the fetched results are
                    // written after them.
                    AZDBSQLiteHelper.InsertWaitingTiles(conn, z, segments);
                    AZDBSQLiteHelper.WriteTiles(conn, tiles, new long[4]);
                }
            }
            return task;
        }

        /// <summary>
        /// Runs an export as the export screen does and waits for its end event.
        /// </summary>
        private static void RunExportTask(DownloadTask task, ExportParam param, out bool failed, out long count, List<string> log)
        {
            ExportTask export = new ExportTask(task, param);
            // These defaults stand only if the end handler never runs, and the wait assertion
            // below fails first in that case.
            bool endFailed = true;
            long endCount = -1;
            using (ManualResetEvent ended = new ManualResetEvent(false))
            {
                export.ExportLogEvent += (message, isPrompt, promptType, isProgressInfo) =>
                {
                    // The lock guards the shared list in case log events arrive from more than one
                    // export thread.
                    lock (log)
                    {
                        log.Add(message);
                    }
                };
                export.ExportEndEvent += (f, c) =>
                {
                    endFailed = f;
                    endCount = c;
                    ended.Set();
                };
                export.Start();
                // Waits at most 30 s; on a timeout the log collected so far is not shown.
                Assert.True(ended.WaitOne(30000), "the export did not end");
            }
            failed = endFailed;
            count = endCount;
        }

        private static double[] ReadWorldFile(string path)
        {
            // Parses the six world-file lines with the invariant culture: x pixel size, two
            // rotations, negative y pixel size, then the x and y of the top-left pixel's centre.
            return File.ReadAllLines(path).Select(l => double.Parse(l, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>
        /// The first bytes of a file as text: a GeoTIFF starts with II*, an Erdas Imagine file
        /// with EHFA_HEADER_TAG.
        /// </summary>
        private static string Magic(string file, int length)
        {
            byte[] head = new byte[length];
            using (FileStream stream = File.OpenRead(file))
            {
                // Decodes whatever bytes were read as ASCII; the tests ask for 3 or 15.
                stream.Read(head, 0, length);
            }
            return System.Text.Encoding.ASCII.GetString(head);
        }

        private static double Resolution(int z)
        {
            // The Web Mercator ground size of one pixel: the equator's length, 2π·6378137 ≈
            // 40075017 m, over 256·2^z pixels. At z = 9 that is 40075017 / 131072 ≈ 305.75 m.
            return 2 * Math.PI * 6378137 / (256.0 * (1 << z));
        }

        [Fact]
        public void AFinishedTaskExportsToTileFoldersOfLevelColumnAndRow()
        {
            RectLatLng rect = RectLatLng.FromLTRB(100, 40, 120, 25);
            // With standard Web Mercator tiling, level 3 covers only tile (6, 3) and level 4
            // covers tiles 12..13 of row 6. Dropping (12, 6) at level 4 leaves 1 + 1 = 2 tiles to
            // write.
            DownloadTask task = MakeTask("tiles", rect, new[] { 3, 4 }, (x, y, z) => z == 4 && x == 12 && y == 6);
            // Three threads check that a parallel tile export still writes each tile once to its
            // own path.
            ExportParam param = new ExportParam { ExportType = ExportType.Tile, DstPath = folder, Levels = new List<int> { 3, 4 }, ThreadsCount = 3 };

            bool failed;
            long count;
            List<string> log = new List<string>();
            RunExportTask(task, param, out failed, out count, log);

            Assert.False(failed, string.Join("\n", log));
            string root = Path.Combine(folder, "tiles_Tile");
            // The output root is the destination folder plus the task name, an underscore and the
            // export type.
            Assert.Equal(root, new Exporter(task, param).DstRootPath);
            long expected = 0;
            foreach (int z in new[] { 3, 4 })
            {
                GPoint topLeft = MercatorProjection.Instance.FromLatLngToTileXY(rect.Top, rect.Left, z);
                GPoint bottomRight = MercatorProjection.Instance.FromLatLngToTileXY(rect.Bottom, rect.Right, z);
                for (long x = topLeft.X; x <= bottomRight.X; x++)
                {
                    for (long y = topLeft.Y; y <= bottomRight.Y; y++)
                    {
                        // Tiles are laid out as level/column/row.png.
                        string file = Path.Combine(root, z.ToString(), x.ToString(), y + ".png");
                        if (z == 4 && x == 12 && y == 6)
                        {
                            Assert.False(File.Exists(file));
                            continue;
                        }
                        // Byte equality shows each tile is copied unchanged, not decoded and
                        // re-encoded.
                        Assert.Equal(DrawTile(x, y, z), File.ReadAllBytes(file));
                        expected++;
                    }
                }
            }
            // The reported count, the files on disk and the tiles drawn must all agree, so no
            // extra or duplicate files are written.
            Assert.Equal(expected, count);
            Assert.Equal(expected, Directory.GetFiles(root, "*", SearchOption.AllDirectories).Length);
            // Only the two level folders exist under the root.
            Assert.Equal(new[] { "3", "4" }, Directory.GetDirectories(root).Select(Path.GetFileName).OrderBy(d => d));
        }

        [Fact]
        public void AMapExportIsOneImagePerLevelWithItsWorldFileAndMetadata()
        {
            RectLatLng rect = RectLatLng.FromLTRB(116.1, 40.1, 116.9, 39.6);
            const int z = 9;
            GPoint topLeft = MercatorProjection.Instance.FromLatLngToTileXY(rect.Top, rect.Left, z);
            GPoint bottomRight = MercatorProjection.Instance.FromLatLngToTileXY(rect.Bottom, rect.Right, z);
            // With standard tiling this rectangle is columns 421..422 and rows 193..194, a 2 × 2
            // grid: a 512 × 512 image with 3 stored tiles.
            Assert.True(bottomRight.X > topLeft.X && bottomRight.Y > topLeft.Y, "the area should take several tiles");
            // Only the bottom-right tile is missing, so the stitched image has a hole at its
            // lower-right corner.
            DownloadTask task = MakeTask("map", rect, new[] { z }, (x, y, level) => x == bottomRight.X && y == bottomRight.Y);
            ExportParam param = new ExportParam { ExportType = ExportType.Map, DstPath = folder, WorldFile = true, CreateMetaFile = true, NoDataColor = Color.Empty };

            bool failed;
            long count;
            List<string> log = new List<string>();
            RunExportTask(task, param, out failed, out count, log);
            Assert.False(failed, string.Join("\n", log));

            long columns = bottomRight.X - topLeft.X + 1;
            long rows = bottomRight.Y - topLeft.Y + 1;
            // The end count covers stored tiles only, one less than the grid.
            Assert.Equal(columns * rows - 1, count);
            string image = Path.Combine(folder, "map_Map", "map_9.png");
            using (Bitmap bitmap = new Bitmap(image))
            {
                Assert.Equal(columns * 256, bitmap.Width);
                Assert.Equal(rows * 256, bitmap.Height);
                for (long x = topLeft.X; x <= bottomRight.X; x++)
                {
                    for (long y = topLeft.Y; y <= bottomRight.Y; y++)
                    {
                        // The missing tile's area is expected as opaque white, given the empty
                        // NoDataColor set above.
                        Color expected = x == bottomRight.X && y == bottomRight.Y ? Color.FromArgb(255, 255, 255, 255) : TileColor(x, y, z);
                        // Samples the middle of each tile's square, then checks below that its
                        // top-left pixel matches, so tiles sit on exact 256-pixel boundaries with
                        // no shift.
                        Color pixel = bitmap.GetPixel((int)((x - topLeft.X) * 256 + 128), (int)((y - topLeft.Y) * 256 + 128));
                        Assert.Equal(expected.ToArgb(), pixel.ToArgb());
                        Assert.Equal(pixel.ToArgb(), bitmap.GetPixel((int)((x - topLeft.X) * 256), (int)((y - topLeft.Y) * 256)).ToArgb());
                    }
                }
            }

            // The world file: pixel size, rotations, and the centre of the top-left pixel in Web
            // Mercator metres, from the north-west corner of the first tile.
            double res = Resolution(z);
            double[] world = ReadWorldFile(Path.Combine(folder, "map_Map", "map_9.pgw"));
            Assert.Equal(6, world.Length);
            Assert.Equal(res, world[0], 9);
            Assert.Equal(0, world[1]);
            Assert.Equal(0, world[2]);
            Assert.Equal(-res, world[3], 9);
            // 20037508.342789244 is π·6378137, the Web Mercator x of longitude 180. The origin is
            // the first tile's pixel corner moved half a pixel in, because the world file gives
            // pixel centres.
            Assert.Equal(-20037508.342789244 + topLeft.X * 256 * res + res / 2, world[4], 6);
            Assert.Equal(20037508.342789244 - topLeft.Y * 256 * res - res / 2, world[5], 6);
            // The .prj beside the image names EPSG code 3857.
            Assert.Contains("3857", File.ReadAllText(Path.Combine(folder, "map_Map", "map_9.prj")));

            // The image's north-west corner is the north-west corner of its first tile.
            PointLatLng corner = MercatorProjection.Instance.FromPixelToLatLng(topLeft.X * 256, topLeft.Y * 256, z);
            XElement metadata = XDocument.Load(Path.Combine(folder, "map_Map", "map_9.xml")).Root;
            Assert.Equal(z, (int)metadata.Element("Level"));
            Assert.Equal(columns * 256, (long)metadata.Element("Width"));
            Assert.Equal(rows * 256, (long)metadata.Element("Height"));
            // Bounds are compared to 9 decimal places against the first tile's corner, not the
            // task rectangle, because a Map export keeps whole tiles.
            Assert.Equal(corner.Lng, (double)metadata.Element("LatLngBounds").Attribute("Left"), 9);
            Assert.Equal(corner.Lat, (double)metadata.Element("LatLngBounds").Attribute("Top"), 9);
            // Stored counts tiles actually present, here the grid minus the missing one.
            Assert.Equal(columns * rows - 1, (long)metadata.Element("Tiles").Attribute("Stored"));

            string error;
            // Browsing offline yields the exported image path with an empty error.
            Assert.Equal(image, new Exporter(task, param).BrowseOffline(out error));
            Assert.Empty(error);
        }

        [Fact]
        public void ASplicedMapIsCutToTheTaskRectangle()
        {
            RectLatLng rect = RectLatLng.FromLTRB(116.13, 40.07, 116.82, 39.66);
            const int z = 10;
            DownloadTask task = MakeTask("spliced", rect, new[] { z });
            Exporter exporter = new Exporter(task, new ExportParam { ExportType = ExportType.SplicedMap, GridFormat = GridFormat.GTiff, DstPath = folder, WorldFile = true });
            exporter.Export();
            Assert.False(exporter.Failed);

            // Unlike a Map export, the image is cut at the rectangle's own pixel corners, so its
            // size is se − nw in level-10 pixels.
            GPoint nw = MercatorProjection.Instance.FromLatLngToPixel(rect.Top, rect.Left, z);
            GPoint se = MercatorProjection.Instance.FromLatLngToPixel(rect.Bottom, rect.Right, z);
            string image = Path.Combine(folder, "spliced_SplicedMap", "spliced_10.tif");
            string msg = string.Empty;
            int[] size = new GDALTool().GetImagePixelSize(image, ref msg);
            Assert.Equal(new[] { (int)(se.X - nw.X), (int)(se.Y - nw.Y) }, size);
            double res = Resolution(z);
            double[] world = ReadWorldFile(Path.Combine(folder, "spliced_SplicedMap", "spliced_10.tfw"));
            Assert.Equal(-20037508.342789244 + nw.X * res + res / 2, world[4], 6);
            Assert.Equal(20037508.342789244 - nw.Y * res - res / 2, world[5], 6);
            // The world file agrees with the georeferencing inside the GeoTIFF.
            using (Dataset ds = Gdal.Open(image, Access.GA_ReadOnly))
            {
                double[] transform = new double[6];
                ds.GetGeoTransform(transform);
                // A GDAL geotransform gives the top-left pixel's outer corner, while the world
                // file gives its centre; the two differ by half a pixel in each axis.
                Assert.Equal(transform[0] + transform[1] / 2, world[4], 6);
                Assert.Equal(transform[3] + transform[5] / 2, world[5], 6);
                // Three bands means RGB with no alpha band.
                Assert.Equal(3, ds.RasterCount);
            }

            // The pixel in the image's top-left corner is tile nw's own pixel.
            string png = Path.Combine(folder, "spliced.png");
            // Converted through GDAL to a PNG so that System.Drawing can read its pixels.
            Assert.True(new GDALTool().CreateCopyFromFile(image, png, GridFormat.Png, string.Empty, false, false, null, ref msg), msg);
            using (Bitmap bitmap = new Bitmap(png))
            {
                // Pixel (0, 0) is global pixel nw, which falls in tile (nw.X / 256, nw.Y / 256) by
                // integer division.
                Assert.Equal(TileColor(nw.X / 256, nw.Y / 256, z).ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
                // se is exclusive, so the last pixel is se − 1, and its tile is found the same
                // way.
                long lastX = (se.X - 1) / 256;
                long lastY = (se.Y - 1) / 256;
                Assert.Equal(TileColor(lastX, lastY, z).ToArgb(), bitmap.GetPixel(size[0] - 1, size[1] - 1).ToArgb());
            }
        }

        [Fact]
        public void CreateCopyFromFileTurnsAGeoTiffIntoAPngWithItsWorldFile()
        {
            RectLatLng rect = RectLatLng.FromLTRB(116.1, 40.1, 116.9, 39.6);
            DownloadTask task = MakeTask("tif", rect, new[] { 9 });
            Exporter exporter = new Exporter(task, new ExportParam { ExportType = ExportType.Map, GridFormat = GridFormat.GTiff, DstPath = folder });
            exporter.Export();
            Assert.False(exporter.Failed);
            string tif = Path.Combine(folder, "tif_Map", "tif_9.tif");
            double[] transform = new double[6];
            int width, height;
            // II* opens a little-endian TIFF.
            Assert.Equal("II*", Magic(tif, 3));
            using (Dataset ds = Gdal.Open(tif, Access.GA_ReadOnly))
            {
                ds.GetGeoTransform(transform);
                width = ds.RasterXSize;
                height = ds.RasterYSize;
            }

            string png = Path.Combine(folder, "out", "tif_9.png");
            string msg = string.Empty;
            double last = -1;
            // The callback records the last completion fraction and returns 1, which lets GDAL go
            // on.
            GDALTool.ProcessDelegate progress = (complete, message, data) =>
            {
                last = complete;
                return 1;
            };
            Assert.True(new GDALTool().CreateCopyFromFile(tif, png, GridFormat.PNG, string.Empty, true, false, progress, ref msg), msg);
            // Progress must finish at exactly 1.0, and the source must still exist after the copy.
            Assert.Equal(1.0, last);
            Assert.True(File.Exists(tif));
            using (Bitmap bitmap = new Bitmap(png))
            {
                Assert.Equal(width, bitmap.Width);
                Assert.Equal(height, bitmap.Height);
                GPoint first = MercatorProjection.Instance.FromLatLngToTileXY(rect.Top, rect.Left, 9);
                // Pixel (10, 10) lies inside the first tile, because a Map export starts on a tile
                // corner.
                Assert.Equal(TileColor(first.X, first.Y, 9).ToArgb(), bitmap.GetPixel(10, 10).ToArgb());
            }
            double[] world = ReadWorldFile(Path.Combine(folder, "out", "tif_9.pgw"));
            // Exact equality: the .pgw is derived from the GeoTIFF's transform, with the
            // half-pixel shift to pixel centres.
            Assert.Equal(transform[1], world[0]);
            Assert.Equal(transform[5], world[3]);
            Assert.Equal(transform[0] + transform[1] / 2, world[4]);
            Assert.Equal(transform[3] + transform[5] / 2, world[5]);

            // A missing source is refused with its message.
            msg = string.Empty;
            // A missing source returns false and fills the message.
            Assert.False(new GDALTool().CreateCopyFromFile(Path.Combine(folder, "none.tif"), png, GridFormat.PNG, string.Empty, false, false, null, ref msg));
            Assert.NotEmpty(msg);
        }

        [Fact]
        public void BuildOverviewsAddsOverviewLevelsToAnImg()
        {
            DownloadTask task = MakeTask("img", RectLatLng.FromLTRB(116.1, 40.1, 116.9, 39.6), new[] { 9 });
            Exporter exporter = new Exporter(task, new ExportParam { ExportType = ExportType.Map, GridFormat = GridFormat.GTiff, DstPath = folder });
            exporter.Export();
            Assert.False(exporter.Failed);
            string tif = Path.Combine(folder, "img_Map", "img_9.tif");
            string img = Path.Combine(folder, "img_9.img");
            string msg = string.Empty;
            GDALTool tool = new GDALTool();
            // The Imagine copy must keep the GeoTIFF's pixel size.
            Assert.True(tool.CreateCopyFromFile(tif, img, GridFormat.Rasd_Imagine, string.Empty, false, false, null, ref msg), msg);
            int[] size = tool.GetImagePixelSize(img, ref msg);
            Assert.Equal(tool.GetImagePixelSize(tif, ref msg), size);

            double last = -1;
            // Factors 2 and 4 request two overview levels with averaging; the callback records
            // progress as above.
            Assert.True(tool.BuildOverviews(img, "AVERAGE", new[] { 2, 4 }, (complete, message, data) =>
            {
                last = complete;
                return 1;
            }, ref msg), msg);
            Assert.Equal(1.0, last);
            // The file still opens with the Imagine header after the overviews are added.
            Assert.Equal("EHFA_HEADER_TAG", Magic(img, 15));
            using (Dataset ds = Gdal.Open(img, Access.GA_ReadOnly))
            {
                for (int band = 1; band <= ds.RasterCount; band++)
                {
                    // Every band gets one overview per requested factor.
                    Assert.Equal(2, ds.GetRasterBand(band).GetOverviewCount());
                }
            }
            // The overviews are inside the .img, no .ovr beside it.
            Assert.False(File.Exists(img + ".ovr"));

            // No levels: nothing built, and said so.
            msg = string.Empty;
            // Null levels and a null callback: nothing is built, false is returned and the message
            // filled.
            Assert.False(tool.BuildOverviews(img, "AVERAGE", null, null, ref msg));
            Assert.NotEmpty(msg);
        }

        [Fact]
        public void ACsvElevationSetIsWrittenAndReadBack()
        {
            string csv = Path.Combine(folder, "elevations.csv");
            // Points go in as WGS84 longitude/latitude and are stored in Web Mercator metres.
            string wgs84 = GalbeRo.Util.ProjectionUtil.GetWKTFromEpsgCode(4326);
            string mercator = GalbeRo.Util.ProjectionUtil.GetWKTFromEpsgCode(3857);
            GalbeRo.Business.GoogleEarth.IElevationSet set = GalbeRo.Business.GoogleEarth.ElevationSetFactory.GetInstance(new GalbeRo.Business.GoogleEarth.ElevationSetParameter { DataSource = csv, Prj = mercator });
            // For a .csv source the factory returns the CSV set.
            Assert.IsType<GalbeRo.Business.GoogleEarth.CSVElevationSet>(set);
            GalbeRo.Business.GoogleEarth.IElevationCoordinateTransformer transformer = GalbeRo.Business.GoogleEarth.ElevationCoordinateTransformerFactory.GetTransformer(wgs84, mercator);
            string error;
            Assert.True(set.Init(out error), error);
            double[,] points = { { 116.5, 39.9, 43.5 }, { 121.47, 31.23, 4 }, { 0, 0, -12.25 } };
            List<GalbeRo.Business.GoogleEarth.ElevationItem> written = new List<GalbeRo.Business.GoogleEarth.ElevationItem>();
            for (int i = 0; i < points.GetLength(0); i++)
            {
                // Only X and Y are transformed; Z is passed through.
                GalbeRo.Business.GoogleEarth.ElevationItem item = transformer.Tranform(new GalbeRo.Business.GoogleEarth.ElevationItem { X = points[i, 0], Y = points[i, 1], Z = points[i, 2] });
                written.Add(item);
                set.Storage(item);
            }
            // The set is disposed before the file is read back, so all rows are written.
            set.Dispose();
            transformer.Dispose();

            string[] lines = File.ReadAllLines(csv);
            // A leading byte-order mark is stripped before the header is compared.
            Assert.Equal("X,Y,Z", lines[0].TrimStart('\uFEFF'));
            Assert.Equal(points.GetLength(0) + 1, lines.Length);
            for (int i = 0; i < written.Count; i++)
            {
                // One row per stored point, in storage order, with invariant-culture numbers.
                double[] values = lines[i + 1].Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                Assert.Equal(written[i].X, values[0], 6);
                Assert.Equal(written[i].Y, values[1], 6);
                // Heights are compared exactly, so they are not rounded or transformed.
                Assert.Equal(points[i, 2], values[2]);
            }
            // Web Mercator metres of the first point.
            Assert.Equal(12968720.68, written[0].X, 1);
            Assert.Equal(4851421.18, written[0].Y, 1);
        }

        [Fact]
        public void AKmzHoldsEachTileAsAGroundOverlayShownAtItsLevel()
        {
            RectLatLng rect = RectLatLng.FromLTRB(100, 40, 120, 25);
            DownloadTask task = MakeTask("kmz", rect, new[] { 3, 4 });
            // Level 3 has one tile and level 4 two, so the KMZ holds 3 overlays.
            Exporter exporter = new Exporter(task, new ExportParam { ExportType = ExportType.Kmz, DstPath = folder });
            exporter.Export();
            Assert.False(exporter.Failed);

            string kmz = Path.Combine(folder, "kmz_Kmz", "kmz.kmz");
            // The standard KML 2.2 namespace, needed to find every element.
            XNamespace kml = "http://www.opengis.net/kml/2.2";
            using (ZipFile zip = new ZipFile(kmz))
            {
                XDocument doc;
                using (Stream stream = zip.GetInputStream(zip.GetEntry("doc.kml")))
                {
                    doc = XDocument.Load(stream);
                }
                List<XElement> overlays = doc.Descendants(kml + "GroundOverlay").ToList();
                Assert.Equal(exporter.TotalCount, overlays.Count);
                // The archive holds one image per overlay plus doc.kml.
                Assert.Equal(overlays.Count + 1, zip.Count);
                foreach (int z in new[] { 3, 4 })
                {
                    GPoint topLeft = MercatorProjection.Instance.FromLatLngToTileXY(rect.Top, rect.Left, z);
                    GPoint bottomRight = MercatorProjection.Instance.FromLatLngToTileXY(rect.Bottom, rect.Right, z);
                    for (long x = topLeft.X; x <= bottomRight.X; x++)
                    {
                        for (long y = topLeft.Y; y <= bottomRight.Y; y++)
                        {
                            // Each overlay is named level/column/row, and Single fails if a tile
                            // is absent or repeated.
                            XElement overlay = overlays.Single(o => (string)o.Element(kml + "name") == z + "/" + x + "/" + y);
                            string href = (string)overlay.Element(kml + "Icon").Element(kml + "href");
                            using (Stream stream = zip.GetInputStream(zip.GetEntry(href)))
                            using (MemoryStream bytes = new MemoryStream())
                            {
                                stream.CopyTo(bytes);
                                // The image inside the archive is the stored tile byte for byte.
                                Assert.Equal(DrawTile(x, y, z), bytes.ToArray());
                            }
                            // The LatLonBox is the tile's exact pixel square converted back to
                            // degrees.
                            PointLatLng nw = MercatorProjection.Instance.FromPixelToLatLng(x * 256, y * 256, z);
                            PointLatLng se = MercatorProjection.Instance.FromPixelToLatLng((x + 1) * 256, (y + 1) * 256, z);
                            XElement box = overlay.Element(kml + "LatLonBox");
                            Assert.Equal(nw.Lat, (double)box.Element(kml + "north"), 9);
                            Assert.Equal(se.Lat, (double)box.Element(kml + "south"), 9);
                            Assert.Equal(nw.Lng, (double)box.Element(kml + "west"), 9);
                            Assert.Equal(se.Lng, (double)box.Element(kml + "east"), 9);
                            // Level 3 shows from afar, level 4 however close.
                            XElement lod = overlay.Element(kml + "Region").Element(kml + "Lod");
                            // Level 3 shows from 0 up to 512 pixels; level 4, the last, shows from
                            // 128 pixels with no upper limit (−1).
                            Assert.Equal(z == 3 ? 0 : 128, (int)lod.Element(kml + "minLodPixels"));
                            Assert.Equal(z == 3 ? 512 : -1, (int)lod.Element(kml + "maxLodPixels"));
                        }
                    }
                }
            }
        }

        [Fact]
        public void AnMtvMapIsAnMBTilesFileTheViewerReads()
        {
            RectLatLng rect = RectLatLng.FromLTRB(100, 40, 120, 25);
            // Level 5 over this rectangle is columns 24..26 and rows 12..13, and tile (25, 12)
            // inside it is left missing.
            DownloadTask task = MakeTask("mbtiles", rect, new[] { 4, 5 }, (x, y, z) => z == 5 && x == 25 && y == 12);
            Exporter exporter = new Exporter(task, new ExportParam { ExportType = ExportType.MtvMap, DstPath = folder });
            exporter.Export();
            Assert.False(exporter.Failed);

            MBTilesLayer layer = new MBTilesLayer { TileDBFile = Path.Combine(folder, "mbtiles_MtvMap", "mbtiles.mbtiles") };
            foreach (int z in new[] { 4, 5 })
            {
                GPoint topLeft = MercatorProjection.Instance.FromLatLngToTileXY(rect.Top, rect.Left, z);
                GPoint bottomRight = MercatorProjection.Instance.FromLatLngToTileXY(rect.Bottom, rect.Right, z);
                for (long x = topLeft.X; x <= bottomRight.X; x++)
                {
                    for (long y = topLeft.Y; y <= bottomRight.Y; y++)
                    {
                        // The viewer takes the row before the column; a missing tile reads as
                        // null.
                        byte[] data = layer.GetTileData(z, (int)y, (int)x);
                        if (z == 5 && x == 25 && y == 12)
                        {
                            Assert.Null(data);
                        }
                        else
                        {
                            Assert.Equal(DrawTile(x, y, z), data);
                        }
                    }
                }
            }
            using (SQLiteConnection conn = AZDBSQLiteHelper.GetConnection(layer.TileDBFile))
            using (SQLiteCommand command = new SQLiteCommand("SELECT name, value FROM metadata", conn))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                Dictionary<string, string> metadata = new Dictionary<string, string>();
                while (reader.Read())
                {
                    metadata[reader.GetString(0)] = reader.GetString(1);
                }
                // Bounds are west, south, east, north in degrees, taken from the task rectangle.
                Assert.Equal("100,25,120,40", metadata["bounds"]);
                Assert.Equal("4", metadata["minzoom"]);
                // Zoom limits are the lowest and highest exported levels.
                Assert.Equal("5", metadata["maxzoom"]);
                Assert.Equal("png", metadata["format"]);
            }
        }

        [Fact]
        public void ARangeImageIsTransparentOutsideTheBoundary()
        {
            List<PointLatLng> triangle = new List<PointLatLng>
            {
                new PointLatLng(40, 100), new PointLatLng(40, 120), new PointLatLng(25, 110)
            };
            RectLatLng rect = RectLatLng.FromLTRB(100, 40, 120, 25);
            const int z = 6;
            DownloadTask task = MakeTask("range", rect, new[] { z });
            task.Boundaries = triangle;
            Exporter exporter = new Exporter(task, new ExportParam { ExportType = ExportType.Rangeimage, DstPath = folder, NoDataColor = Color.Empty });
            exporter.Export();
            Assert.False(exporter.Failed);

            GPoint nw = MercatorProjection.Instance.FromLatLngToPixel(40, 100, z);
            GPoint se = MercatorProjection.Instance.FromLatLngToPixel(25, 120, z);
            GPoint apex = MercatorProjection.Instance.FromLatLngToPixel(25, 110, z);
            using (Bitmap bitmap = new Bitmap(Path.Combine(folder, "range_Rangeimage", "range_6.png")))
            {
                // The image is cut to the rectangle's exact pixels, not to whole tiles.
                Assert.Equal(se.X - nw.X, bitmap.Width);
                Assert.Equal(se.Y - nw.Y, bitmap.Height);
                Func<long, long, Color> at = (px, py) => bitmap.GetPixel((int)(px - nw.X), (int)(py - nw.Y));
                // Inside: the tile's colour; the bottom corners of the rectangle are outside.
                long insideX = apex.X;
                // Five pixels below the top edge, straight above the apex, lies inside the
                // triangle.
                long insideY = nw.Y + 5;
                Assert.Equal(TileColor(insideX / 256, insideY / 256, z).ToArgb(), at(insideX, insideY).ToArgb());
                Assert.Equal(TileColor(apex.X / 256, (apex.Y - 10) / 256, z).ToArgb(), at(apex.X, apex.Y - 10).ToArgb());
                // The rectangle's bottom corners fall outside the triangle and must be fully
                // transparent.
                Assert.Equal(0, at(nw.X + 2, se.Y - 2).A);
                Assert.Equal(0, at(se.X - 2, se.Y - 2).A);
            }
        }

        [Fact]
        public void MarkersAreDrawnWhereTheyAreAcrossTileEdges()
        {
            RectLatLng rect = RectLatLng.FromLTRB(116.1, 40.1, 116.9, 39.6);
            const int z = 9;
            GPoint topLeft = MercatorProjection.Instance.FromLatLngToTileXY(rect.Top, rect.Left, z);
            DownloadTask task = MakeTask("markers", rect, new[] { z });
            // Two pixels right of the first tile's right edge.
            long markerX = (topLeft.X + 1) * 256 + 2;
            long markerY = topLeft.Y * 256 + 100;
            PointLatLng point = MercatorProjection.Instance.FromPixelToLatLng(markerX, markerY, z);
            // Markers here are stored in degrees, so the pixel position is turned into
            // latitude/longitude for the marker.
            point = MercatorProjection.Instance.FromPixelToLatLng(markerX, markerY, z);
            task.Markers.Add(new Marker { Point = MercatorProjection.Instance.FromPixelToLatLng(markerX, markerY, z), Text = "here" });
            // The round trip back to pixels must be exact, or the colour checks below would miss
            // by a pixel.
            Assert.Equal(new GPoint(markerX, markerY), MercatorProjection.Instance.FromLatLngToPixel(task.Markers[0].Point.Lat, task.Markers[0].Point.Lng, z));

            Exporter exporter = new Exporter(task, new ExportParam { ExportType = ExportType.Map, DstPath = folder, IsDrawMarkers = true });
            exporter.Export();
            Assert.False(exporter.Failed);
            using (Bitmap bitmap = new Bitmap(Path.Combine(folder, "markers_Map", "markers_9.png")))
            {
                // The marker's position within the stitched image, which starts at the first
                // tile's corner.
                int x = (int)(markerX - topLeft.X * 256);
                int y = (int)(markerY - topLeft.Y * 256);
                // The marker is expected in red at its exact pixel.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(x, y).ToArgb());
                // The dot goes on over the edge into the first tile.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(x - 3, y).ToArgb());
                // Twenty pixels left is outside the dot, so its radius lies between 3 and 20
                // pixels.
                Assert.Equal(TileColor(topLeft.X, topLeft.Y, z).ToArgb(), bitmap.GetPixel(x - 20, y).ToArgb());
            }
        }

        [Fact]
        public void AGridIsAGeoTiffInWebMercatorWithOverviews()
        {
            DownloadTask task = MakeTask("grid", RectLatLng.FromLTRB(116.1, 40.1, 116.9, 39.6), new[] { 10 });
            // Compression at level 90 is set to check that it does not break the GeoTIFF or its
            // overviews.
            Exporter exporter = new Exporter(task, new ExportParam { ExportType = ExportType.Grid, DstPath = folder, Compress = true, CompressLevel = 90 });
            exporter.Export();
            Assert.False(exporter.Failed);
            string tif = Path.Combine(folder, "grid_Grid", "grid_10.tif");
            Assert.Equal("II*", Magic(tif, 3));
            using (Dataset ds = Gdal.Open(tif, Access.GA_ReadOnly))
            {
                Assert.True(Math.Max(ds.RasterXSize, ds.RasterYSize) >= 512);
                double[] transform = new double[6];
                ds.GetGeoTransform(transform);
                // Pixels are level-10 Web Mercator metres, and y is negative because rows run
                // south.
                Assert.Equal(Resolution(10), transform[1], 9);
                Assert.Equal(-Resolution(10), transform[5], 9);
                int expected = 0;
                // One overview per halving while the larger side stays at least 256. Example: 1000
                // pixels gives 500 at f = 2, then 250 stops the loop, so 1 overview.
                for (int f = 2; Math.Max(ds.RasterXSize, ds.RasterYSize) / f >= 256; f *= 2)
                {
                    expected++;
                }
                Assert.Equal(expected, ds.GetRasterBand(1).GetOverviewCount());
            }
        }

        [Fact]
        public void AVectorExportWritesTheRangeTheTileGridAndTheMarkers()
        {
            RectLatLng rect = RectLatLng.FromLTRB(100, 40, 120, 25);
            DownloadTask task = MakeTask("vector", rect, new[] { 4, 5 }, (x, y, z) => z == 5 && x == 25 && y == 12);
            // Two markers inside the rectangle, expected as two features in markers.shp.
            task.Markers.Add(new Marker { Point = new PointLatLng(30, 110), Text = "a" });
            task.Markers.Add(new Marker { Point = new PointLatLng(35, 115), Text = "b" });
            Exporter exporter = new Exporter(task, new ExportParam { ExportType = ExportType.Vector, DstPath = folder });
            exporter.Export();
            Assert.False(exporter.Failed);

            string root = Path.Combine(folder, "vector_Vector");
            Func<string, int> count = file =>
            {
                using (DataSource ds = Ogr.Open(Path.Combine(root, file), 0))
                {
                    // The argument 1 forces an exact feature count.
                    return ds.GetLayerByIndex(0).GetFeatureCount(1);
                }
            };
            Assert.Equal(1, count("range.shp"));
            Assert.Equal(2, count("markers.shp"));
            foreach (int z in new[] { 4, 5 })
            {
                GPoint topLeft = MercatorProjection.Instance.FromLatLngToTileXY(rect.Top, rect.Left, z);
                GPoint bottomRight = MercatorProjection.Instance.FromLatLngToTileXY(rect.Bottom, rect.Right, z);
                // One polygon per stored tile: level 4 has 2, and level 5 has 6 less the missing
                // one, 5.
                long tiles = (bottomRight.X - topLeft.X + 1) * (bottomRight.Y - topLeft.Y + 1) - (z == 5 ? 1 : 0);
                Assert.Equal(tiles, count("tiles_" + z + ".shp"));
            }
            using (DataSource ds = Ogr.Open(Path.Combine(root, "range.shp"), 0))
            {
                OSGeo.OGR.Envelope extent = new OSGeo.OGR.Envelope();
                ds.GetLayerByIndex(0).GetExtent(extent, 1);
                // The range is written in degrees and matches the task rectangle exactly.
                Assert.Equal(100, extent.MinX);
                Assert.Equal(25, extent.MinY);
                Assert.Equal(120, extent.MaxX);
                Assert.Equal(40, extent.MaxY);
            }
        }

        [Fact]
        public void StoppingAnExportEndsItFailedBeforeAllTilesAreWritten()
        {
            // With standard tiling, level 7 over this rectangle is 8 × 7 = 56 tiles, and a single
            // thread keeps the stop mid-way.
            DownloadTask task = MakeTask("stop", RectLatLng.FromLTRB(100, 40, 120, 25), new[] { 7 });
            ExportParam param = new ExportParam { ExportType = ExportType.Tile, DstPath = folder, Compress = true, ThreadsCount = 1 };
            ExportTask export = new ExportTask(task, param);
            bool failed = false;
            long count = -1;
            long total = 0;
            using (ManualResetEvent started = new ManualResetEvent(false))
            using (ManualResetEvent ended = new ManualResetEvent(false))
            {
                // The first progress report records the total and releases the wait, so Stop is
                // called once writing has begun.
                export.ExportProgressEvent += (c, t) =>
                {
                    total = t;
                    started.Set();
                };
                export.ExportEndEvent += (f, c) =>
                {
                    failed = f;
                    count = c;
                    ended.Set();
                };
                export.Start();
                Assert.True(started.WaitOne(30000), "the export did not start");
                export.Stop();
                Assert.True(ended.WaitOne(30000), "the export did not end");
            }
            Assert.True(failed);
            // A stopped export ends as failed, with at least one tile written and fewer than all
            // of them.
            Assert.InRange(count, 1, total - 1);
            // Waits up to 5 s for the export thread to reach Stopped or Aborted.
            for (int i = 0; i < 50 && (export.GetThreadState() & (ThreadState.Stopped | ThreadState.Aborted)) == 0; i++)
            {
                Thread.Sleep(100);
            }
            Assert.NotEqual((ThreadState)0, export.GetThreadState() & (ThreadState.Stopped | ThreadState.Aborted));
            // Allows half a second for late writes, then accepts one file more or fewer than the
            // count, for a tile caught in flight when the count was taken.
            Thread.Sleep(500);
            Assert.InRange(Directory.GetFiles(Path.Combine(folder, "stop_Tile"), "*", SearchOption.AllDirectories).Length, count - 1, count + 1);
        }

        [Fact]
        public void AShapefileElevationSetAddsToAnExistingFile()
        {
            string shp = Path.Combine(folder, "dem.shp");
            string wgs84 = GalbeRo.Util.ProjectionUtil.GetWKTFromEpsgCode(4326);
            // Two runs on the same path: the second opens the existing shapefile and adds to it
            // rather than replacing it.
            for (int run = 0; run < 2; run++)
            {
                GalbeRo.Business.GoogleEarth.IElevationSet set = GalbeRo.Business.GoogleEarth.ElevationSetFactory.GetInstance(new GalbeRo.Business.GoogleEarth.ElevationSetParameter { DataSource = shp, Prj = wgs84 });
                Assert.IsType<GalbeRo.Business.GoogleEarth.ShapeFileElevationSet>(set);
                string error;
                Assert.True(set.Init(out error), error);
                set.Storage(new GalbeRo.Business.GoogleEarth.ElevationItem { X = 116 + run, Y = 40, Z = 50 + run });
                set.Storage(new GalbeRo.Business.GoogleEarth.ElevationItem { X = 117 + run, Y = 41, Z = 60 + run });
                set.Dispose();
            }
            using (DataSource ds = Ogr.Open(shp, 0))
            {
                Layer layer = ds.GetLayerByIndex(0);
                // Two points per run give 4 features, and the extent spans the first run's 116 to
                // the second run's 118.
                Assert.Equal(4, layer.GetFeatureCount(1));
                OSGeo.OGR.Envelope extent = new OSGeo.OGR.Envelope();
                layer.GetExtent(extent, 1);
                Assert.Equal(116, extent.MinX);
                Assert.Equal(118, extent.MaxX);
            }
        }

        [Fact]
        public void EachPictureFormatIsWrittenWithItsWorldFile()
        {
            RectLatLng rect = RectLatLng.FromLTRB(116.13, 40.07, 116.82, 39.66);
            const int z = 9;
            DownloadTask task = MakeTask("formats", rect, new[] { z });
            GPoint topLeft = MercatorProjection.Instance.FromLatLngToTileXY(rect.Top, rect.Left, z);
            GPoint bottomRight = MercatorProjection.Instance.FromLatLngToTileXY(rect.Bottom, rect.Right, z);
            GPoint nw = MercatorProjection.Instance.FromLatLngToPixel(rect.Top, rect.Left, z);
            GPoint se = MercatorProjection.Instance.FromLatLngToPixel(rect.Bottom, rect.Right, z);
            var cases = new[]
            {
                new { Type = ExportType.Photo, Format = GridFormat.Png, File = "formats_Photo/formats_9.jpg", World = "formats_Photo/formats_9.jgw", Whole = false },
                new { Type = ExportType.Map, Format = GridFormat.Bmp, File = "formats_Map/formats_9.bmp", World = "formats_Map/formats_9.bpw", Whole = true },
                new { Type = ExportType.Map, Format = GridFormat.Img, File = "formats_Map/formats_9.img", World = "formats_Map/formats_9.igw", Whole = true }
            };
            foreach (var c in cases)
            {
                Exporter exporter = new Exporter(task, new ExportParam { ExportType = c.Type, GridFormat = c.Format, DstPath = folder, WorldFile = true, Compress = true, CompressLevel = 90 });
                exporter.Export();
                Assert.False(exporter.Failed, c.File);
                string msg = string.Empty;
                int[] size = new GDALTool().GetImagePixelSize(Path.Combine(folder, c.File), ref msg);
                // The origin is the first tile's corner for whole-tile images and the rectangle's
                // pixel corner for cut ones.
                long x0 = c.Whole ? topLeft.X * 256 : nw.X;
                long y0 = c.Whole ? topLeft.Y * 256 : nw.Y;
                Assert.Equal(c.Whole ? new[] { (int)(bottomRight.X - topLeft.X + 1) * 256, (int)(bottomRight.Y - topLeft.Y + 1) * 256 } : new[] { (int)(se.X - nw.X), (int)(se.Y - nw.Y) }, size);
                double[] world = ReadWorldFile(Path.Combine(folder, c.World));
                // Both world-file origins sit half a pixel inside, at the top-left pixel's centre.
                Assert.Equal(-20037508.342789244 + x0 * Resolution(z) + Resolution(z) / 2, world[4], 6);
                Assert.Equal(20037508.342789244 - y0 * Resolution(z) - Resolution(z) / 2, world[5], 6);
                // No temporary file is left.
                Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(Path.Combine(folder, c.File)), "*.tmp.tif"));
            }
            using (Bitmap bitmap = new Bitmap(Path.Combine(folder, "formats_Map", "formats_9.bmp")))
            {
                // Pixel (3, 3) of the BMP lies in the first tile, so it carries that tile's
                // colour.
                Assert.Equal(TileColor(topLeft.X, topLeft.Y, z).ToArgb(), bitmap.GetPixel(3, 3).ToArgb());
            }
        }
    }
}
