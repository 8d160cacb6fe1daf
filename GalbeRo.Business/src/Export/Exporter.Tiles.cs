/*
 * Writes the downloaded tiles in three tile-based forms: image files in a level/column/row folder
 * tree, a KMZ archive of ground overlays with a doc.kml, and an MBTiles SQLite database. Each form
 * walks the chosen levels with ForEachTile and turns every tile into bytes with GetTileFileData,
 * so marker drawing and compression apply the same way to all three. The folder export runs on
 * Parameter.ThreadsCount threads, because each tile goes to its own file. KMZ and MBTiles pass one
 * thread, because they share a single zip stream or SQLite connection and transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GalbeRo.Business.DB;
using GalbeRo.Business.Download;
using ICSharpCode.SharpZipLib.Zip;

namespace GalbeRo.Business.Export
{
    public partial class Exporter
    {
        /// <summary>
        /// 瓦片导出：DstRootPath\级别\列(x)\行(y).扩展名，扩展名随瓦片的图片格式
        /// </summary>
        private void ExportTiles(List<LevelTilesBuilder> levels)
        {
            // Each call writes a different file, so the worker threads share only the folder tree.
            // Directory.CreateDirectory does not throw when another thread has already made the
            // folder.
            ForEachTile(levels, Parameter.ThreadsCount, tile =>
            {
                string ext;
                // ext follows the bytes that come back, such as ".jpg" when compressing, so each
                // file's name matches its content.
                byte[] data = GetTileFileData(tile, out ext);
                // A tile with z=12, x=3370 and y=1552 is written to DstRootPath\12\3370\1552 plus
                // ext. InvariantCulture keeps the digits plain.
                string folder = Path.Combine(DstRootPath, tile.Z.ToString(CultureInfo.InvariantCulture), tile.X.ToString(CultureInfo.InvariantCulture));
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, tile.Y.ToString(CultureInfo.InvariantCulture) + ext), data);
            });
        }

        /// <summary>
        /// KMZ 导出：一个 doc.kml 与 files\级别\列\行 的瓦片图片。每张瓦片是一个地面叠加层
        /// (GroundOverlay)，其区域（Region）只在瓦片显示为约 128 到 512 像素时可见，谷歌地球于是按
        /// 视图的远近显示相应级别；要绘制标注时，标注点为地标（Placemark）
        /// </summary>
        private void ExportKmz(List<LevelTilesBuilder> levels)
        {
            string kmzFile = Path.Combine(DstRootPath, RootName + ".kmz");
            XNamespace kml = "http://www.opengis.net/kml/2.2";
            // Builds one KML Folder per level, keyed by Z, which the tile loop fills. GetLevels
            // removes duplicates, so ToDictionary sees each Z once.
            Dictionary<int, XElement> folders = levels.ToDictionary(l => l.Z, l => new XElement(kml + "Folder", new XElement(kml + "name", "Level " + l.Z)));
            // With no levels both bounds are 0, but then no tile is visited and the values go
            // unused.
            int minZ = levels.Count > 0 ? levels.Min(l => l.Z) : 0;
            int maxZ = levels.Count > 0 ? levels.Max(l => l.Z) : 0;
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(kmzFile)))
            {
                // The zip is written by one thread at a time.
                ForEachTile(levels, 1, tile =>
                {
                    string ext;
                    byte[] data = GetTileFileData(tile, out ext);
                    // The href is relative to doc.kml inside the archive and uses forward slashes,
                    // the zip path separator.
                    string href = string.Format(CultureInfo.InvariantCulture, "files/{0}/{1}/{2}{3}", tile.Z, tile.X, tile.Y, ext);
                    zip.PutNextEntry(new ZipEntry(href) { DateTime = DateTime.Now });
                    zip.Write(data, 0, data.Length);
                    zip.CloseEntry();
                    // The lowest level starts at 0 pixels so it shows from far away, and the
                    // highest has no upper limit (-1) so it stays when zoomed in further. For
                    // levels 10 to 12 this gives 0..512, 128..512 and 128..-1. A single level gets
                    // 0..-1 and is always visible.
                    folders[tile.Z].Add(TileOverlay(kml, tile, href, tile.Z == minZ ? 0 : 128, tile.Z == maxZ ? -1 : 512));
                });

                // doc.kml is built only after the loop, because the folders fill as tiles are
                // written. It is the archive's last entry.
                XElement document = new XElement(kml + "Document", new XElement(kml + "name", task.Name));
                // Sorts the folders by ascending level rather than relying on dictionary order.
                document.Add(folders.OrderBy(f => f.Key).Select(f => f.Value));
                if (DrawsMarkers)
                {
                    document.Add(new XElement(kml + "Folder", new XElement(kml + "name", "Markers"),
                        task.Markers.Select(m => new XElement(kml + "Placemark",
                            new XElement(kml + "name", m.Text ?? string.Empty),
                            new XElement(kml + "Point", new XElement(kml + "coordinates",
                                string.Format(CultureInfo.InvariantCulture, "{0},{1},0", m.Point.Lng, m.Point.Lat)))))));
                }
                zip.PutNextEntry(new ZipEntry("doc.kml") { DateTime = DateTime.Now });
                new XDocument(new XElement(kml + "kml", document)).Save(zip);
                zip.CloseEntry();
            }
        }

        /// <summary>
        /// The GroundOverlay of a tile, seen while the tile shows between minLod and maxLod
        /// pixels (-1: however large).
        /// </summary>
        private static XElement TileOverlay(XNamespace kml, Tile tile, string href, int minLod, int maxLod)
        {
            // The tile covers pixels x*TileSize to (x+1)*TileSize at its level. The top-left
            // corner gives north and west, and the bottom-right corner gives south and east.
            PointLatLng topLeft = TileUtil.FromPixelToLatLng(tile.X * TileUtil.TileSize, tile.Y * TileUtil.TileSize, tile.Z);
            PointLatLng bottomRight = TileUtil.FromPixelToLatLng((tile.X + 1) * TileUtil.TileSize, (tile.Y + 1) * TileUtil.TileSize, tile.Z);
            // The "R" format writes each double so that parsing the text gives back the same
            // value.
            Func<string, double, XElement> value = (name, v) => new XElement(kml + name, v.ToString("R", CultureInfo.InvariantCulture));
            // The Region decides when the overlay shows and the LatLonBox where it is drawn; both
            // use the same box. drawOrder = Z puts finer levels above coarser ones.
            return new XElement(kml + "GroundOverlay",
                new XElement(kml + "name", string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2}", tile.Z, tile.X, tile.Y)),
                new XElement(kml + "Region",
                    new XElement(kml + "LatLonAltBox",
                        value("north", topLeft.Lat), value("south", bottomRight.Lat), value("east", bottomRight.Lng), value("west", topLeft.Lng)),
                    new XElement(kml + "Lod", new XElement(kml + "minLodPixels", minLod), new XElement(kml + "maxLodPixels", maxLod))),
                new XElement(kml + "drawOrder", tile.Z),
                new XElement(kml + "Icon", new XElement(kml + "href", href)),
                new XElement(kml + "LatLonBox",
                    value("north", topLeft.Lat), value("south", bottomRight.Lat), value("east", bottomRight.Lng), value("west", topLeft.Lng)));
        }

        /// <summary>
        /// MBTiles 导出（*.mbtiles，MBTiles 浏览器读取）：tiles 表 (zoom_level, tile_column,
        /// tile_row, tile_data)，行号自南向北计（TMS）；metadata 表写名称、格式、范围、级别
        /// </summary>
        private void ExportMBTiles(List<LevelTilesBuilder> levels)
        {
            string file = Path.Combine(DstRootPath, RootName + ".mbtiles");
            // Removes an earlier database so CREATE TABLE does not meet existing tables.
            // File.Delete does nothing when the file is absent.
            File.Delete(file);
            using (SQLiteConnection conn = AZDBSQLiteHelper.GetConnection(file))
            {
                // The unique index, together with INSERT OR REPLACE below, keeps one row per
                // level, column and row.
                using (SQLiteCommand create = new SQLiteCommand(
                    "CREATE TABLE metadata (name TEXT, value TEXT);"
                    + "CREATE TABLE tiles (zoom_level INTEGER, tile_column INTEGER, tile_row INTEGER, tile_data BLOB);"
                    + "CREATE UNIQUE INDEX tile_index ON tiles (zoom_level, tile_column, tile_row);", conn))
                {
                    create.ExecuteNonQuery();
                }
                // Records the extension of the first tile written as the format. Later tiles do
                // not change it.
                string format = null;
                // Tiles are committed in batches of 1000, each in its own transaction. The finally
                // block disposes whichever transaction is current.
                SQLiteTransaction transaction = conn.BeginTransaction();
                try
                {
                    using (SQLiteCommand insert = new SQLiteCommand("INSERT OR REPLACE INTO tiles (zoom_level, tile_column, tile_row, tile_data) VALUES (@z, @x, @y, @data);", conn))
                    {
                        long count = 0;
                        // SQLite is written by one thread at a time.
                        ForEachTile(levels, 1, tile =>
                        {
                            string ext;
                            byte[] data = GetTileFileData(tile, out ext);
                            format = format ?? ext.TrimStart('.');
                            insert.Parameters.Clear();
                            insert.Parameters.AddWithValue("@z", tile.Z);
                            insert.Parameters.AddWithValue("@x", tile.X);
                            // MBTiles counts rows from the south. For example, z=3 and y=1 give
                            // 8-1-1=6. The 1L shift keeps the arithmetic in long.
                            insert.Parameters.AddWithValue("@y", (1L << tile.Z) - 1 - tile.Y);
                            insert.Parameters.AddWithValue("@data", data);
                            insert.ExecuteNonQuery();
                            // After every 1000 inserts, commits and opens a fresh transaction on
                            // the same connection.
                            if (++count % 1000 == 0)
                            {
                                transaction.Commit();
                                transaction = conn.BeginTransaction();
                            }
                        });
                    }
                    CultureInfo inv = CultureInfo.InvariantCulture;
                    // Bounds are written as left,bottom,right,top, and the center as the middle of
                    // those bounds with minZoom as its zoom.
                    RectLatLng bounds = task.ViewBounds;
                    int minZoom = levels.Count > 0 ? levels.Min(l => l.Z) : 0;
                    int maxZoom = levels.Count > 0 ? levels.Max(l => l.Z) : 0;
                    Dictionary<string, string> metadata = new Dictionary<string, string>
                    {
                        { "name", task.Name },
                        { "type", "baselayer" },
                        { "version", "1.1" },
                        { "description", task.MapProvider != null ? task.MapProvider.Name : task.Name },
                        { "format", format ?? "png" },
                        { "bounds", string.Format(inv, "{0},{1},{2},{3}", bounds.Left, bounds.Bottom, bounds.Right, bounds.Top) },
                        { "center", string.Format(inv, "{0},{1},{2}", (bounds.Left + bounds.Right) / 2, (bounds.Top + bounds.Bottom) / 2, minZoom) },
                        { "minzoom", minZoom.ToString(inv) },
                        { "maxzoom", maxZoom.ToString(inv) }
                    };
                    using (SQLiteCommand insert = new SQLiteCommand("INSERT INTO metadata (name, value) VALUES (@name, @value);", conn))
                    {
                        foreach (KeyValuePair<string, string> item in metadata)
                        {
                            insert.Parameters.Clear();
                            insert.Parameters.AddWithValue("@name", item.Key);
                            insert.Parameters.AddWithValue("@value", item.Value);
                            insert.ExecuteNonQuery();
                        }
                    }
                    // Commits the metadata together with the last, partial batch of tiles.
                    transaction.Commit();
                }
                finally
                {
                    // A transaction not yet committed is rolled back when disposed, so an
                    // exception discards only the rows since the last commit.
                    transaction.Dispose();
                }
            }
        }
    }
}
