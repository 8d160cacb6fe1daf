/*
 * Before each test, starts the python script tileserver.py on a free loopback port, waits until it
 * accepts connections, and points GalbeRoProvider.WebProxy at it so the program's requests go
 * through it. Dispose kills the process and puts EmptyWebProxy.Instance back. The test kills the
 * server first, so VersionUtil.CheckVersion's request finds no proxy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GalbeRo.Business.Util;
using GalbeRo.MapProviders;
using Xunit;

namespace GalbeRo.Tests
{
    /// <summary>
    /// Runs alone: the proxy setting is shared by every source and request of the process.
    /// </summary>
    [CollectionDefinition("VersionCheck", DisableParallelization = true)]
    public class VersionCheckCollection
    {
    }

    /// <summary>
    /// The main window's update check (VersionUtil) against the website's stand-in
    /// (stubs/TileServer), reached through the program's proxy setting.
    /// </summary>
    [Collection("VersionCheck")]
    public class VersionCheckTests : IDisposable
    {
        readonly Process server;
        readonly int port;

        public VersionCheckTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // python3 must be on the PATH. HTTPS gets port 0 and HTTP gets the probed port.
            server = Process.Start(new ProcessStartInfo("python3", $"\"{FindStub("tileserver.py")}\" --http-port {port} --https-port 0")
            {
                UseShellExecute = false,
            });
            // The loop tries for at most 100 × 50 ms, about 5 s, and goes on even if the server
            // never answers.
            for (int i = 0; i < 100 && !Listening(port); i++)
            {
                Thread.Sleep(50);
            }
            GalbeRoProvider.WebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            StopServer();
            // The proxy is reset so that later requests in the process don't go to a dead port.
            GalbeRoProvider.WebProxy = EmptyWebProxy.Instance;
        }

        [Fact]
        public void AnUnreachableWebsiteFailsWithAWebErrorThatTheCheckCatches()
        {
            StopServer();

            // Assert.Throws passes only on exactly WebException, not on a type derived from it.
            Assert.Throws<WebException>(() => VersionUtil.CheckVersion());
        }

        /// <summary>
        /// The HasExited check lets this run twice, once in the test and once in Dispose.
        /// WaitForExit frees the port before the caller goes on.
        /// </summary>
        void StopServer()
        {
            if (!server.HasExited)
            {
                server.Kill();
                server.WaitForExit();
            }
        }

        static bool Listening(int port)
        {
            try
            {
                // A completed connection counts as listening, and the client is closed straight
                // away.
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
            // Walks up from the base directory to the root, and the nearest stubs/TileServer
            // folder holding the file wins.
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
