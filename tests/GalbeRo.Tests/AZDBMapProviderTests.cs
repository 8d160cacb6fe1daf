/*
 * Builds throwaway SQLite tile files in the temp folder and checks what AZDBMapProvider reads back
 * from them: the bounds and level list from the metadata table, and tile bytes by column, row and
 * zoom. Each test writes its file and closes the connection before the provider is initialized on
 * that path. The second test gives only an empty metadata table, with no tiles table at all.
 */
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GalbeRo.Internals;
using GalbeRo.MapProviders;
using Xunit;

namespace GalbeRo.Tests
{
    public class AZDBMapProviderTests
    {
        [Fact]
        public void AnOfflineFileGivesItsTilesBoundsAndLevels()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".azdb");
            byte[] png;
            // A real 4×4 PNG, so the stored blob is a valid image; the later byte comparison
            // expects it back unchanged.
            using (var bitmap = new Bitmap(4, 4))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }
            using (var conn = new SQLiteConnection("Data Source=" + path))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(conn))
                {
                    // The bounds text is read as left,top,right,bottom (110.5, 40.25, 112, 39 in
                    // the asserts below), and the one tile sits at zoom 4, column 13, row 6.
                    cmd.CommandText = "CREATE TABLE metadata (name TEXT, value TEXT); CREATE TABLE tiles (zoom_level INTEGER, tile_column INTEGER, tile_row INTEGER, tile_data BLOB);"
                        + "INSERT INTO metadata VALUES ('bounds', '110.5,40.25,112,39'), ('MapLevels', '3,4');"
                        + "INSERT INTO tiles VALUES (4, 13, 6, @png);";
                    cmd.Parameters.AddWithValue("@png", png);
                    cmd.ExecuteNonQuery();
                }
            }

            // A static setting, so the value stays in place for every later test in the same
            // process.
            GalbeRoProvider.TileImageProxy = DefaultImageProxy.Instance;
            var provider = new AZDBMapProvider();
            provider.Initialize(new AZDBMapProviderSetting { AZDBFile = path });

            RectLatLng bounds = provider.GetBounds();
            Assert.Equal(110.5, bounds.Left);
            Assert.Equal(40.25, bounds.Top);
            Assert.Equal(112, bounds.Right);
            Assert.Equal(39, bounds.Bottom);
            Assert.Equal("3,4", provider.GetLevelsStr());

            // Tile (13, 6) must find the row stored with tile_row 6, so no row flip is expected;
            // with a flip at zoom 4 the lookup would be for row 15 − 6 = 9.
            using (PureImage tile = provider.GetTileImage(new GPoint(13, 6), 4))
            {
                Assert.Equal(png, tile.Data.ToArray());
            }
            // A position with no row gives null rather than an exception.
            Assert.Null(provider.GetTileImage(new GPoint(13, 7), 4));
        }

        [Fact]
        public void AFileWithoutBoundsGivesEmptyBounds()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".azdb");
            using (var conn = new SQLiteConnection("Data Source=" + path))
            using (var cmd = new SQLiteCommand("CREATE TABLE metadata (name TEXT, value TEXT);", conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }

            var provider = new AZDBMapProvider();
            provider.Initialize(new AZDBMapProviderSetting { AZDBFile = path });

            // No 'bounds' row in metadata gives an empty rectangle.
            Assert.True(provider.GetBounds().IsEmpty);
        }
    }
}
