/*
 * Checks that MBTilesLayer reads tile blobs from an SQLite MBTiles file, and that TileHelper
 * converts degrees to web Mercator metres. The first test builds a tiles table holding two rows in
 * one column. It asks the layer for each by its north-counted row, then clears connection pools so
 * the file can be deleted.
 */
using System.Data.SQLite;
using System.IO;
using MBTilesViewer;
using Xunit;

namespace GalbeRo.Tests
{
    public class MBTilesViewerTests
    {
        [Fact]
        public void ALayerGivesTheStoredTileOfItsFileCountingRowsFromTheNorth()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mbtiles");
            byte[] north = { 1, 2, 3 };
            byte[] south = { 4, 5, 6, 7 };
            using (var conn = new SQLiteConnection("Data Source=" + path))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(conn))
                {
                    // At zoom 2 the stored (TMS) row 2 is the map's row 1, counted from the north.
                    cmd.CommandText = "CREATE TABLE tiles (zoom_level INTEGER, tile_column INTEGER, tile_row INTEGER, tile_data BLOB);"
                        + "INSERT INTO tiles VALUES (2, 3, 2, @north), (2, 3, 1, @south);";
                    // The two blobs differ in content and length, so a swapped row would be
                    // caught.
                    cmd.Parameters.AddWithValue("@north", north);
                    cmd.Parameters.AddWithValue("@south", south);
                    cmd.ExecuteNonQuery();
                }
            }

            try
            {
                var layer = new MBTilesLayer { TileDBFile = path };

                // TMS flip at zoom 2: stored row = 2^2 − 1 − row. Map row 1 therefore reads stored
                // row 2 (north), and map row 2 reads stored row 1 (south).
                Assert.Equal(north, layer.GetTileData(2, 1, 3));
                Assert.Equal(south, layer.GetTileData(2, 2, 3));
                // Map row 0 maps to stored row 3, which has no record, so the layer gives null.
                Assert.Null(layer.GetTileData(2, 0, 3));
            }
            finally
            {
                // Pooled connections keep the file open; clearing them lets File.Delete succeed.
                SQLiteConnection.ClearAllPools();
                File.Delete(path);
            }
        }

        [Fact]
        public void LatitudeAndLongitudeBecomeWebMercatorMeters()
        {
            var point = TileHelper.ConvertLatLonToMeters(45, 90);

            // x = 6378137 × 90 × π/180 ≈ 10018754.171, and y = 6378137 × ln(tan(π/4 + 45°/2)) ≈
            // 5621521.486, both checked to 3 decimals.
            Assert.Equal(10018754.171394622, point.X, 3);
            Assert.Equal(5621521.486192066, point.Y, 3);
        }
    }
}
