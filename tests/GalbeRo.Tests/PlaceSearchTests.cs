/*
 * Runs the geocoding, place search, POI and tile-grid code against a Python stub server, with the
 * program's proxy setting pointed at that server. xUnit builds the class once per test, so each
 * test gets its own server on a free loopback port and its own temporary cache folder. The
 * constructor starts the server, waits for it to accept connections, then sets the proxy and the
 * cache location. Dispose sets the proxy back to EmptyWebProxy, stops the server if it still runs
 * and deletes the folder. Expected names and coordinates come from the stub's place list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GalbeRo.Business.Download;
using GalbeRo.Business.Util;
using GalbeRo.MapProviders;
using GalbeRo.Util;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// Runs alone: the proxy setting and the web answer cache's folder are shared by the process.
    /// </summary>
    [CollectionDefinition("PlaceSearch", DisableParallelization = true)]
    public class PlaceSearchCollection
    {
    }

    /// <summary>
    /// The map tab's geocoding and POI tools against the place list of the stand-in server
    /// (stubs/TileServer/places.json), reached through the program's proxy setting.
    /// </summary>
    [Collection("PlaceSearch")]
    public class PlaceSearchTests : IDisposable
    {
        readonly Process server;
        /// <summary>
        /// A random folder name under the temp path, new for each test instance, so cached web
        /// answers never carry over between tests.
        /// </summary>
        readonly string cache = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public PlaceSearchTests()
        {
            // Binding to port 0 lets the OS choose a free port; the listener is stopped at once so
            // the stub can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            server = Process.Start(new ProcessStartInfo("python3", $"\"{FindStub("tileserver.py")}\" --http-port {port} --https-port 0")
            {
                UseShellExecute = false,
            });
            // Polls up to 100 times, 50 ms apart (about 5 seconds), for the stub to accept a
            // connection; the constructor carries on even if it never does.
            for (int i = 0; i < 100 && !Listening(port); i++)
            {
                Thread.Sleep(50);
            }
            GalbeRoProvider.WebProxy = new WebProxy("http://127.0.0.1:" + port);
            // The cache path ends with a directory separator and points at this instance's own
            // folder, which Dispose deletes.
            Singleton<AZMaps>.Instance.CacheLocation = cache + Path.DirectorySeparatorChar;
        }

        public void Dispose()
        {
            GalbeRoProvider.WebProxy = EmptyWebProxy.Instance;
            // Kill is called only on a process still running, and WaitForExit returns once it has
            // ended.
            if (!server.HasExited)
            {
                server.Kill();
                server.WaitForExit();
            }
            if (Directory.Exists(cache))
            {
                // The delete is recursive, since the cache folder may hold files and subfolders.
                Directory.Delete(cache, true);
            }
        }

        [Fact]
        public void AnAddressGivesItsPlaceAndAPointGivesItsAddress()
        {
            Placemark place = GeocodingTool.TencentMapGeo("北京市海淀区颐和园路5号");
            Assert.Equal("北京大学", place.Name);
            // The check compares to 4 decimal places, so 39.99254 would still pass.
            Assert.Equal(39.9925, place.Point.Lat, 4);
            Assert.Equal(116.3055, place.Point.Lng, 4);

            // A point beside Tsinghua, as the marker box asks it.
            Assert.Equal("北京市海淀区双清路30号", GeocodingTool.TencentMapReGeo(new PointLatLng(40.004, 116.327)).Address);
            Assert.Equal("北京市海淀区双清路30号", GeocodingTool.AMapReGeo(new PointLatLng(40.004, 116.327)).Address);
            Assert.Equal(new PointLatLng(30.246, 120.145), GeocodingTool.AMapGeo("西湖").Point);
        }

        [Fact]
        public void APointFarFromEveryPlaceHasAnEmptyAddressSoTheMarkerBoxSaysSo()
        {
            // The marker box asks AMap when Tencent gives no address, and shows its prompt when
            // AMap has none either; both need a placemark, not null.
            var sea = new PointLatLng(20.0, 125.0);
            Assert.Equal("", GeocodingTool.TencentMapReGeo(sea).Address);
            Assert.Equal("", GeocodingTool.AMapReGeo(sea).Address);
        }

        [Fact]
        public void TheAddressSearchesOfTheMapTabFindThePlacesWithTheirBoxes()
        {
            List<Placemark> found;
            // The keyword matches two stations in the stub's list, expected in this order.
            Assert.Equal(GeoCoderStatusCode.Success, SoSoMapProvider.Instance.GetPlacemarksByKeywords("火车站", out found));
            Assert.Equal(new[] { "北京西站", "上海虹桥站" }, found.Select(p => p.Name));
            // Each placemark's bounding box must contain its own point.
            Assert.True(found[0].LatLonBox.Contains(found[0].Point));

            Assert.Equal(GeoCoderStatusCode.Success, GoogleMapProvider.Instance.GetPlacemarksByKeywords("广州塔", out found));
            Assert.Equal("广东省广州市海珠区阅江西路222号", found.Single().Address);
            Assert.True(found[0].LatLonBox.Contains(found[0].Point));

            // The map tab's "query address": the point's own address first, then the places near.
            GalbeRoProviders.SoSoMap.GetPlacemarks(new PointLatLng(31.2401, 121.4901), out found);
            Assert.Equal("上海市黄浦区中山东一路", found[0].Address);
            Assert.Equal("外滩", found[1].Name);
        }

        [Fact]
        public void APoiKeywordSearchReturnsTheMatchingPlacesOfTheRegionOrRectangle()
        {
            var tool = new PoiTool();
            int count = 0;
            var progress = new List<long>();
            // The callback receives the number of places found so far; count is passed by ref and
            // ends at the total, 2 here.
            List<Placemark> baidu = tool.GetPoiByRegionName(true, "大学", "北京市", (found, total) => progress.Add(found), ref count);
            Assert.Equal(new[] { "北京大学", "清华大学" }, baidu.Select(p => p.Name));
            Assert.Equal("高等院校", baidu[0].Category);
            Assert.Equal(2, count);
            Assert.Equal(2, progress.Last());

            // Reset before the second search so its ref count starts from zero.
            count = 0;
            // The map tab writes the rectangle "south,west,north,east".
            List<Placemark> tianditu = tool.GetPoiByRectangle(false, "火车站", "31,121,32,122", null, ref count);
            Assert.Equal("上海虹桥站", tianditu.Single().Name);
            // Hongqiao at (31.1945, 121.3205) lies inside south 31, west 121, north 32, east 122,
            // so it is the single hit.
            Assert.Equal(new PointLatLng(31.1945, 121.3205), tianditu[0].Point);
        }

        [Fact]
        public void ALargeAreaIsSearchedBlockByBlockWithoutRepeats()
        {
            // A polygon over Beijing's north-west, cut into level-12 tiles.
            var area = new MapRoute(new[]
            {
                new PointLatLng(40.05, 116.25), new PointLatLng(40.05, 116.45), new PointLatLng(39.85, 116.45), new PointLatLng(39.85, 116.25),
            }, "area");
            var tool = new PoiTool();
            var percents = new List<int>();
            tool.POITotalProgressEvent += percents.Add;
            int count = 0;
            // Level 12 decides the block size; the per-block callback is ignored here, and the
            // overall percentage is collected through POITotalProgressEvent.
            List<Placemark> pois = tool.GetPoiByBlocks(true, "大学", GoogleMapProvider.Instance, area, 12, (found, total) => { }, ref count, true);

            // Names are sorted so the check does not depend on the order the blocks are searched
            // in.
            Assert.Equal(new[] { "北京大学", "清华大学" }, pois.Select(p => p.Name).OrderBy(n => n));
            // count must equal the sum of items over the blocks the polygon is cut into, while the
            // returned list names each university once.
            Assert.Equal(count, POIPolygonSearchTool.CreateQueryRectangleByBlock(area, GoogleMapProvider.Instance, 12).Sum(b => b.Items.Count));
            // The last reported percentage must be 100 once every block is done.
            Assert.Equal(100, percents.Last());
        }

        [Fact]
        public void TheElevationGridOfASmallRouteHasTheTilesOfItsRectangle()
        {
            var route = new MapRoute(new[]
            {
                new PointLatLng(30.31, 120.08), new PointLatLng(30.31, 120.17), new PointLatLng(30.23, 120.17), new PointLatLng(30.23, 120.08),
            }, "hangzhou");
            // Cuts the route's rectangle into zoom-13 tiles held by the returned task.
            DownloadTask task = new GridTilesCalculateUtil().Calculate(GoogleMapProvider.Instance, route, 13);

            PureProjection grid = GoogleMapProvider.Instance.Projection;
            GPoint topLeft = grid.FromLatLngToTileXY(30.31, 120.08, 13);
            // The expected count is the inclusive tile range, (maxX - minX + 1) * (maxY - minY +
            // 1); for example, tiles 10..12 by 20..21 give 3 * 2 = 6.
            GPoint bottomRight = grid.FromLatLngToTileXY(30.23, 120.17, 13);
            var tiles = new List<DownloadTile>();
            // Each call hands out one tile, and null once none is left, so the loop drains the
            // task.
            for (DownloadTile tile = task.GetOneRightTileToRectify(); tile != null; tile = task.GetOneRightTileToRectify())
            {
                tiles.Add(tile);
            }
            Assert.Equal((bottomRight.X - topLeft.X + 1) * (bottomRight.Y - topLeft.Y + 1), tiles.Count);
            // The "X/Y" keys must all differ, so no tile is handed out twice.
            Assert.Equal(tiles.Count, tiles.Select(t => t.X + "/" + t.Y).Distinct().Count());
            Assert.All(tiles, t => Assert.Equal(13, t.Z));
            // A further call after draining must still return null.
            Assert.Null(task.GetOneRightTileToRectify());
        }

        /// <summary>
        /// Returns true when a TCP connection to the port opens, closing the client at once; a
        /// refused connection throws SocketException and gives false.
        /// </summary>
        static bool Listening(int port)
        {
            try
            {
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

        /// <summary>
        /// Walks up from the test binary's folder through each parent, looking for
        /// stubs/TileServer/name at every level, and throws FileNotFoundException when no folder on
        /// the way holds it.
        /// </summary>
        static string FindStub(string name)
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, "stubs", "TileServer", name);
                if (File.Exists(path))
                {
                    return path;
                }
            }
            throw new FileNotFoundException(name);
        }
    }
}
