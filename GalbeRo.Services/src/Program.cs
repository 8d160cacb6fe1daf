using System;
using System.ServiceProcess;
using System.Threading;
using GalbeRo.Services.Hosting;

namespace GalbeRo.Services
{
    /// <summary>
    /// GalbeRo.Tiles.exe, the tile server the UI's tile-service page starts from its own folder:
    /// a console process, or a Windows service when the service control manager starts it.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && !Environment.UserInteractive)
            {
                ServiceBase.Run(new TilesWindowsService());
                return;
            }
            string root = GalbeRoCoreWSConfig.ServerRoot;
            using (var manager = new ServicesManager(new RestServiceHost(root)))
            {
                manager.LoadServer();
                Console.WriteLine("GalbeRo.Tiles serves at " + root + "; Ctrl+C stops it.");
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) =>
                {
                    e.Cancel = true;
                    stop.Set();
                };
                stop.WaitOne();
            }
        }
    }
}
