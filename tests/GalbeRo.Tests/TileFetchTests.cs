/*
 * Runs the map manager against a local Python tile server, with a fresh server for each test
 * instance. The constructor picks a free loopback port, starts the script there, queues every line
 * it writes to standard error, and waits for it to accept connections. It then routes all provider
 * traffic through it with the static proxy and gives the manager its own temporary cache folder.
 * Tests check the pixel at (1,1) of a returned tile against the colour expected for its
 * coordinates, or search the queued lines for expected request addresses. Dispose stops the
 * server, resets the static proxy and deletes the folder, so neither leaks into later tests.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using GalbeRo.Internals;
using GalbeRo.MapProviders;
using GalbeRo.WindowsForms;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// Tiles through the map manager from the stand-in tile server (stubs/TileServer). Each test
    /// starts its own server on a free port and reaches it through the program's proxy setting.
    /// The server draws a tile in the colour (x % 256, y % 256, z), and logs each request.
    /// </summary>
    public class TileFetchTests : IDisposable
    {
        /// <summary>
        /// Killed by StopServer, which can run twice: once inside a test and again from Dispose.
        /// </summary>
        readonly Process server;
        /// <summary>
        /// A random folder per instance, so no test sees tiles cached by another; Dispose removes
        /// it.
        /// </summary>
        readonly string cacheDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly AZMaps manager;
        /// <summary>
        /// Concurrent because ErrorDataReceived fires on a background thread while the test thread
        /// reads the queue.
        /// </summary>
        readonly ConcurrentQueue<string> requests = new ConcurrentQueue<string>();

        public TileFetchTests()
        {
            // Port 0 lets the system choose a free port. The listener is stopped before the script
            // starts so the script can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // UseShellExecute must be false for standard error to be redirected to the handler
            // below.
            server = Process.Start(new ProcessStartInfo("python3", $"\"{FindStub("tileserver.py")}\" --http-port {port} --https-port 0 --verbose")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            });
            server.ErrorDataReceived += (sender, e) => requests.Enqueue(e.Data);
            server.BeginErrorReadLine();
            // Polls up to 100 times, 50 ms apart (about 5 s). If the server never listens, the
            // constructor still goes on and the tests then fail on their fetches.
            for (int i = 0; i < 100 && !Listening(port); i++)
            {
                Thread.Sleep(50);
            }
            // The proxy is static, so every provider's request reaches this server whatever host
            // its address names.
            GalbeRoProvider.WebProxy = new WebProxy("http://127.0.0.1:" + port);
            // A separate manager rather than the shared singleton, so mode changes here stay
            // within this test.
            manager = new AZMaps { CacheLocation = cacheDir };
        }

        public void Dispose()
        {
            StopServer();
            // Without this reset the static proxy would keep pointing at a port whose server is
            // gone.
            GalbeRoProvider.WebProxy = EmptyWebProxy.Instance;
            if (Directory.Exists(cacheDir))
            {
                Directory.Delete(cacheDir, true);
            }
        }

        [Fact]
        public void ATileComesFromTheServerThenFromTheCacheWithTheServerStopped()
        {
            // Tile (215, 99) at zoom 8, so the expected colour is (215, 99, 8).
            var provider = GoogleChinaMapProvider.Instance;
            var pos = new GPoint(215, 99);

            PureImage tile = manager.GetImageFrom(provider, pos, 8, out Exception error);
            Assert.Null(error);
            Assert.Equal(Color.FromArgb(215, 99, 8), Pixel(tile));

            // With the server gone, the next fetch can succeed only from a cache.
            StopServer();
            // Storing happens in the background. Clearing the memory cache afterwards makes the
            // next fetch read the primary cache.
            WaitUntilStored(provider.DbId, pos, 8);
            manager.MemoryCache.Clear();
            PureImage cached = manager.GetImageFrom(provider, pos, 8, out error);
            Assert.Null(error);
            Assert.Equal(tile.Data.ToArray(), cached.Data.ToArray());

            // In CacheOnly mode a tile that was never stored, (216, 99), gives a null tile and
            // also a null error.
            manager.Mode = AccessMode.CacheOnly;
            Assert.Null(manager.GetImageFrom(provider, new GPoint(216, 99), 8, out error));
            Assert.Null(error);

            // A count of exactly 1 shows that only the fetched tile was stored for this provider.
            Assert.Equal(1, manager.PrimaryCache.DeleteOlderThan(DateTime.Now, provider.DbId));
        }

        [Fact]
        public void ServerOnlySkipsTheCache()
        {
            var provider = OpenStreetMapProvider.Instance;
            var pos = new GPoint(3, 5);
            // A red tile that expires at MaxValue, so the cache never treats it as stale.
            manager.PutTileToCaches(provider.DbId, pos, 4, Png(Color.Red), DateTimeOffset.MaxValue);
            WaitUntilStored(provider.DbId, pos, 4);

            // ServerOnly must ignore the cached red tile and return the server's colour (3, 5, 4).
            manager.Mode = AccessMode.ServerOnly;
            PureImage tile = manager.GetImageFrom(provider, pos, 4, out Exception error);
            Assert.Null(error);
            Assert.Equal(Color.FromArgb(3, 5, 4), Pixel(tile));

            // Back in ServerAndCache the cached red tile is what comes back.
            manager.Mode = AccessMode.ServerAndCache;
            Assert.Equal(Color.FromArgb(255, 0, 0), Pixel(manager.GetImageFrom(provider, pos, 4, out error)));
        }

        [Fact]
        public void AnHttpErrorAnswerGivesNoTileButItsError()
        {
            // Column 256 lies outside the 256 columns of zoom 8: the server answers 404.
            PureImage tile = manager.GetImageFrom(GoogleChinaMapProvider.Instance, new GPoint(256, 0), 8, out Exception error);

            Assert.Null(tile);
            // The 404 reaches the caller as a WebException with ProtocolError status, and its
            // response carries the status code.
            var webError = Assert.IsType<WebException>(error);
            Assert.Equal(WebExceptionStatus.ProtocolError, webError.Status);
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)webError.Response).StatusCode);
        }

        [Fact]
        public void AnAMapSourceOpenedAsTheMenuOpensItShowsItsTiles()
        {
            // The 开始 menu item carries the source's name and the map takes the source found by
            // it: AMap's projection (EmptyProvider's) places the view and its tiles. The hybrid
            // asks for the satellite and the road tile of each tile.
            GalbeRoProvider provider = GalbeRoProviders.GetMapProviderByName(GalbeRoProviders.AMap.Name);
            // The control uses the shared singleton, so its mode is saved here and restored in the
            // finally block. ServerOnly keeps earlier cached tiles out of the drawn map.
            AZMaps shared = Singleton<AZMaps>.Instance;
            AccessMode mode = shared.Mode;
            shared.Mode = AccessMode.ServerOnly;
            try
            {
                using (Form form = new Form { ClientSize = new Size(512, 512) })
                {
                    // A 512 by 512 client area spans about two tiles each way, enough to cover
                    // several tiles.
                    GalbeRoControl map = new GalbeRoControl { Dock = DockStyle.Fill };
                    form.Controls.Add(map);
                    bool loaded = false;
                    map.OnTileLoadComplete += elapsed => loaded = true;
                    form.Show();
                    map.Zoom = 8;
                    map.Position = new PointLatLng(39.9, 116.4);
                    // Sets the source and pumps the message loop up to 1000 times, 10 ms apart
                    // (about 10 s), until the load-complete event fires. One more DoEvents lets
                    // the final paint run.
                    Action<GalbeRoProvider> open = source =>
                    {
                        loaded = false;
                        map.MapProvider = source;
                        for (int i = 0; i < 1000 && !loaded; i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(10);
                        }
                        Application.DoEvents();
                        Assert.True(loaded, "the tiles did not load");
                    };
                    open(provider);
                    // Each point shows the colour of the tile under it (away from the tile's frame
                    // and text).
                    int checkedPoints = 0;
                    using (Bitmap shot = new Bitmap(map.Width, map.Height))
                    {
                        map.DrawToBitmap(shot, new Rectangle(0, 0, map.Width, map.Height));
                        // Samples every 23rd pixel in each direction.
                        for (int x = 0; x < map.Width; x += 23)
                        {
                            for (int y = 0; y < map.Height; y += 23)
                            {
                                // Maps the screen point to latitude and longitude and then to a
                                // global pixel at zoom 8. Dividing by 256 gives the tile index and
                                // the remainder gives the offset inside the tile.
                                GPoint pixel = provider.Projection.FromLatLngToPixel(map.FromLocalToLatLng(x, y), 8);
                                // Example: a global X of 54000 is tile 210 at offset 240, which
                                // falls outside 30..90, so that point is skipped.
                                if (pixel.X % 256 >= 30 && pixel.X % 256 <= 90 && pixel.Y % 256 >= 30 && pixel.Y % 256 <= 90)
                                {
                                    // The expected colour is (tile column, tile row, 8). ToArgb
                                    // compares the full colour value, alpha included.
                                    Assert.Equal(Color.FromArgb((int)(pixel.X / 256), (int)(pixel.Y / 256), 8).ToArgb(), shot.GetPixel(x, y).ToArgb());
                                    checkedPoints++;
                                }
                            }
                        }
                    }
                    // Ensures the check above covered more than a few points.
                    Assert.True(checkedPoints > 10);

                    open(GalbeRoProviders.GetMapProviderByName(GalbeRoProviders.AHybridMap.Name));
                    // The centre tile is computed with the first source's projection. Example: a
                    // centre pixel of (54000, 24900) gives "x=210&y=97&z=8".
                    GPoint centre = provider.Projection.FromLatLngToPixel(map.Position, 8);
                    string tile = $"x={centre.X / 256}&y={centre.Y / 256}&z=8";
                    // The satellite half of the hybrid must have been requested for the centre
                    // tile.
                    Assert.Contains(requests, line => line.Contains(".is.autonavi.com/appmaptile?style=6&" + tile));
                    // The road half must also appear: a line with "rd0" and the same tile
                    // parameters followed by "&".
                    Assert.Contains(requests, line => line.Contains("rd0") && line.Contains("?" + tile + "&"));
                }
            }
            finally
            {
                // Restored even when an assertion fails, because other code shares the singleton.
                shared.Mode = mode;
            }
        }

        [Fact]
        public void TheRebuiltAddressBuildersFetchTheirTiles()
        {
            // ServerOnly, so every source is fetched from the server and none can pass from a
            // cache.
            manager.Mode = AccessMode.ServerOnly;
            var pos = new GPoint(215, 99);
            // True only when a tile arrives and its pixel is (215, 99, 8).
            Func<GalbeRoProvider, bool> fetches = provider =>
            {
                PureImage tile = manager.GetImageFrom(provider, pos, 8, out Exception error);
                return tile != null && Pixel(tile) == Color.FromArgb(215, 99, 8);
            };

            // The cache sources of SelvaNorCacheMapProviders.cs name a fixed IP address: the proxy setting reaches them.
            GalbeRoProvider[] cacheSources = { SelvaNorJiaxingMapProvider.Instance, SelvaNorJiandeMapProvider.Instance,
                SelvaNorHuhehaote2MapProvider.Instance, SelvaNorHuzhou2MapProvider.Instance, SelvaNorHz2MapProvider.Instance };
            // Asserting that the failure list is empty makes a failure name every source that did
            // not fetch.
            Assert.Empty(cacheSources.Where(p => !fetches(p)).Select(p => p.GetType().Name));

            // The others straight from their hosts, which start.sh points at its server (Tianditu
            // only answers https).
            GalbeRoProvider.WebProxy = EmptyWebProxy.Instance;
            GalbeRoProvider[] sources = { GalbeRoProviders.BingMap, GalbeRoProviders.BingSatelliteMap, GalbeRoProviders.BingChinaMap,
                GalbeRoProviders.ARoadMap, GalbeRoProviders.ASatelliteMap,
                GalbeRoProviders.ArcGISMap, GalbeRoProviders.ArcGISWarmMap, GalbeRoProviders.ArcGISGrayMap,
                GalbeRoProviders.GoogleChinaHybridMap, GoogleChinaAnnoProvider.Instance, GoogleChinaHybridRoadMapProvider.Instance,
                GoogleChinaHybridBigMapProvider.Instance, GalbeRoProviders.GoogleNightMap, GalbeRoProviders.GoogleNightHybridMap,
                GalbeRoProviders.YahooMap, GalbeRoProviders.TemperatureMap, GalbeRoProviders.TiandituRoadMap3857, GalbeRoProviders.TiandituRoadMap4326 };
            Assert.Empty(sources.Where(p => !fetches(p)).Select(p => p.GetType().Name));
            // Baidu's hybrid layer numbers its tiles its own way: a tile comes back.
            Assert.NotNull(manager.GetImageFrom(GalbeRoProviders.BaiduHybridMap, pos, 8, out Exception baiduError));
        }

        [Fact]
        public void TheRegionalTiandituSourcesFetchTheTileAskedAtEachOfTheirLevels()
        {
            // Each source at a zoom where its own address is used, with the level it sends.
            manager.Mode = AccessMode.ServerOnly;
            var pos = new GPoint(21, 9);
            // Item2 is the zoom asked for and Item3 the level the source sends, which the server
            // returns as blue. For example, AnHui's source asked at zoom 12 must give (21, 9, 5).
            Func<Tuple<GalbeRoProvider, int, int>, bool> fetches = s =>
            {
                PureImage tile = manager.GetImageFrom(s.Item1, pos, s.Item2, out Exception error);
                return tile != null && Pixel(tile) == Color.FromArgb(21, 9, s.Item3);
            };
            var sources = new[] {
                Tuple.Create<GalbeRoProvider, int, int>(TiandituAnHuiAnnoMapProvider.Instance, 6, 6),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituAnHuiAnnoMapProvider.Instance, 12, 5),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituBeiJingNoAnnoMapProvider.Instance, 9, 9),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituGuangDongHybridMapProvider.Instance, 7, 7),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituGuangDongSatelliteMapProvider.Instance, 7, 7),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituChengDuSatelliteMapProvider.Instance, 9, 9),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituChongQingHybridMapProvider.Instance, 9, 8),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituChongQingTerrainMapProvider.Instance, 9, 8),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituBeiJingMapProvider.Instance, 9, 9),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituHeilongjiangWithoutAnnoMapProvider.Instance, 7, 7),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituHuNanMapProvider.Instance, 9, 8),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituHuNanMapProvider.Instance, 18, 18),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituXinJiangNoAnnoMapProvider.Instance, 16, 15),
                Tuple.Create<GalbeRoProvider, int, int>(TiandiTuZheJiangMapProviderWithAnno.Instance, 8, 8),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituShanDongSatelliteMapProvider.Instance, 8, 8),
                Tuple.Create<GalbeRoProvider, int, int>(TiandituYunNanNoAnnoMapProvider.Instance, 6, 6),
                Tuple.Create<GalbeRoProvider, int, int>(TiandiTuFengXianSatelliteMapProvider.Instance, 8, 8),
                Tuple.Create<GalbeRoProvider, int, int>(TiandiTuShanDongSatelliteHybridMapProvider.Instance, 8, 8),
                Tuple.Create<GalbeRoProvider, int, int>(TiandiTuXinYiSatelliteMapProvider.Instance, 15, 15),
                Tuple.Create<GalbeRoProvider, int, int>(TiandiTuXuZhouAnnoProvider.Instance, 15, 15),
                Tuple.Create<GalbeRoProvider, int, int>(TiandiTuXuZhouHybridMapProvider.Instance, 15, 15),
                Tuple.Create<GalbeRoProvider, int, int>(TiandiTuJiangSuSatelliteMapProvider.Instance, 16, 16),
                Tuple.Create<GalbeRoProvider, int, int>(TiandiTuPiZhouSatelliteMapProvider.Instance, 8, 8),
            };
            // Each failure is reported as its type name plus the zoom asked for.
            Assert.Empty(sources.Where(s => !fetches(s)).Select(s => s.Item1.GetType().Name + " " + s.Item2));
            // Pizhou's satellite asks for the geographic grid (_c) that its tiles are placed on.
            Assert.Contains(requests, line => line.Contains("/img_c/wmts?") && line.Contains("&tileMatrixSet=c&TileMatrix=8&"));

            // Straight from the host, which start.sh points at its server (https only).
            GalbeRoProvider.WebProxy = EmptyWebProxy.Instance;
            // This source is fetched with the proxy already cleared.
            Assert.True(fetches(Tuple.Create<GalbeRoProvider, int, int>(TiandituBeiJingSatelliteMapProvider.Instance, 15, 15)));
        }

        void StopServer()
        {
            // The HasExited check lets a later call, such as the one from Dispose, do nothing.
            if (!server.HasExited)
            {
                server.Kill();
                server.WaitForExit();
            }
        }

        /// <summary>
        /// Tiles go to the database in the background: waits (at most 5 s) until it holds this one.
        /// </summary>
        void WaitUntilStored(int dbId, GPoint pos, int zoom)
        {
            // Up to 100 checks, 50 ms apart. If the tile never appears the method returns quietly
            // and the next assertion fails.
            for (int i = 0; i < 100 && manager.PrimaryCache.GetImageFromCache(dbId, pos, zoom) == null; i++)
            {
                Thread.Sleep(50);
            }
        }

        static Color Pixel(PureImage tile)
        {
            // Assumes the tile is a DefaultImage that wraps a Bitmap; pixel (1,1) is read.
            Color c = ((Bitmap)((DefaultImage)tile).Img).GetPixel(1, 1);
            // Rebuilds the colour without its alpha, so it equals the opaque colours made by
            // FromArgb(r, g, b) in the tests.
            return Color.FromArgb(c.R, c.G, c.B);
        }

        static byte[] Png(Color color)
        {
            // A small 4 by 4 image is enough because only pixel (1,1) is ever read.
            using (var bitmap = new Bitmap(4, 4))
            using (var stream = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(color);
                }
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        static bool Listening(int port)
        {
            try
            {
                // A completed connection means the server is accepting on this port. A refused one
                // raises SocketException.
                using (new TcpClient("127.0.0.1", port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        static string FindStub(string name)
        {
            // Walks up from the test binaries folder towards the root, looking for
            // stubs/TileServer in each ancestor.
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, "stubs", "TileServer", name);
                if (File.Exists(path))
                {
                    return path;
                }
            }
            // Thrown only when no ancestor folder holds the script.
            throw new FileNotFoundException(name);
        }
    }
}
