/*
 * Reacts to files dropped on the map by adding one tile layer per dropped file, then opening each
 * file as an SQLite database to look for a bounds row in its metadata table. Bounds found in a
 * file replace any bounds read from an earlier file in the same drop, so the extent follows the
 * last file that yields them. Those bounds, in degrees, are projected to meters through TileHelper
 * and set as the map extent.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Linq;

using ESRI.ArcGIS.Client;
using ESRI.ArcGIS.Client.Geometry;

namespace MBTilesViewer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            this.InitializeComponent();
        }

        private void map1_Drop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop)) return;
            
            string[] dropData = e.Data.GetData(DataFormats.FileDrop, true) as string[];

            // Stays null when no dropped file yields bounds, in which case the extent is left
            // unchanged.
            Bounds<double> coords = null;

            foreach (var tileFile in dropData)
            {
                // The layer is added before the metadata is checked, so a file without usable
                // bounds is still shown.
                MBTilesLayer layer = new MBTilesLayer { TileDBFile = tileFile };

                this.map1.Layers.Add(layer);

                // see if the metadata is available;

                string connectionString = string.Format("Data Source={0}; FailIfMissing=False", tileFile);
                // The using block closes the connection even when a continue skips to the next
                // file.
                using (SQLiteConnection sqlcon = new SQLiteConnection(connectionString))
                {
                    sqlcon.Open();

                    // Files without a table named metadata contribute a layer but no bounds.
                    var metaRows = sqlcon.GetSchema("Tables").Select("Table_Name = 'metadata'");
                    if (!metaRows.Any()) continue;

                    SQLiteCommand command = sqlcon.CreateCommand();
                    // lower() lets a row named, say, "Bounds" match as well.
                    command.CommandText = "SELECT [value] FROM [metadata] WHERE lower([name]) = 'bounds';";
                    object result = command.ExecuteScalar();
                    if (result == null) continue;
                    // For example, "-180,-85,180,85" splits into four parts.
                    string[] parts = result.ToString().Split(new char[] { ',' });
                    if (parts.Length != 4)
                    {
                        MessageBox.Show(string.Format("The MBTiles cache file {0} has invalid bounds in the metadata.", tileFile));
                        continue;
                    }

                    double[] values = new double[parts.Length];
                    for (int i = 0; i < parts.Length; i++)
                    {
                        double d;
                        // The invariant culture keeps '.' as the decimal separator whatever the
                        // system locale is.
                        if (!double.TryParse(parts[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out d))
                        {
                            MessageBox.Show(string.Format("The MBTiles cache file {0} has invalid bounds in the metadata.", tileFile));
                        }
                        else
                        {
                            values[i] = d;
                        }
                    }

                    // The parts are read as left, bottom, right, top, so "-180,-85,180,85" gives
                    // XMin -180, YMin -85, XMax 180, YMax 85.
                    coords = new Bounds<double>
                    {
                        XMin = values[0],
                        YMin = values[1],
                        XMax = values[2],
                        YMax = values[3],
                    };
                }
            }

            if (coords == null) return;

            // Latitude is passed first, so Y values come before X values.
            var lowerLeft = TileHelper.ConvertLatLonToMeters(coords.YMin, coords.XMin);
            var upperRight = TileHelper.ConvertLatLonToMeters(coords.YMax, coords.XMax);

            this.map1.Extent = new Envelope(lowerLeft.X, lowerLeft.Y, upperRight.X, upperRight.Y);
        }
    }
}
