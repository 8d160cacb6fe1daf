using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;

namespace GalbeRo.Util
{
    /// <summary>
    /// Windows services and command lines for the tile-service page: whether a service exists or
    /// runs, stopping it, and running sc.exe commands.
    /// </summary>
    public static class ServiceUtil
    {
        /// <summary>
        /// How long StopWindowsService waits for a service to stop.
        /// </summary>
        private static readonly TimeSpan StopTimeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Runs a command line through cmd.exe, waits for it to end and gives back what it printed;
        /// then pauses pauseMilliseconds, so that a service the command changed can settle before
        /// the next command. showWindow shows the console window while it runs.
        /// </summary>
        public static void Cmd(string command, bool showWindow, out string output, int pauseMilliseconds)
        {
            var info = new ProcessStartInfo("cmd.exe", "/c " + command)
            {
                UseShellExecute = false,
                CreateNoWindow = !showWindow,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(info))
            {
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            Thread.Sleep(pauseMilliseconds);
        }

        public static bool IsWindowsServiceExisted(string serviceName)
        {
            using (ServiceController service = FindService(serviceName))
            {
                return service != null;
            }
        }

        public static bool IsWindowsServiceStarted(string serviceName)
        {
            using (ServiceController service = FindService(serviceName))
            {
                return service != null && service.Status == ServiceControllerStatus.Running;
            }
        }

        /// <summary>
        /// Stops the service and waits for it to stop. True once it is stopped (also when it was
        /// not running); false when there is no such service or it did not stop in time.
        /// </summary>
        public static bool StopWindowsService(string serviceName)
        {
            using (ServiceController service = FindService(serviceName))
            {
                if (service == null)
                {
                    return false;
                }
                if (service.Status == ServiceControllerStatus.Stopped)
                {
                    return true;
                }
                if (service.Status != ServiceControllerStatus.StopPending)
                {
                    service.Stop();
                }
                try
                {
                    service.WaitForStatus(ServiceControllerStatus.Stopped, StopTimeout);
                }
                catch (System.ServiceProcess.TimeoutException)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The service of that name (case-insensitive), or null when there is none. Windows
        /// services exist only on Windows: elsewhere (Mono on Linux, whose ServiceController
        /// cannot list services) there is none.
        /// </summary>
        private static ServiceController FindService(string serviceName)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return null;
            }
            ServiceController found = null;
            foreach (ServiceController service in ServiceController.GetServices())
            {
                if (found == null && string.Equals(service.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase))
                {
                    found = service;
                }
                else
                {
                    service.Dispose();
                }
            }
            return found;
        }
    }
}
