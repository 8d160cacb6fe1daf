using System.ServiceProcess;
using GalbeRo.Services.Hosting;

namespace GalbeRo.Services
{
    /// <summary>
    /// The server as a Windows service: started and stopped by the service control manager.
    /// </summary>
    public class TilesWindowsService : ServiceBase
    {
        private ServicesManager manager;

        public TilesWindowsService()
        {
            ServiceName = "GalbeRo.Tiles";
        }

        protected override void OnStart(string[] args)
        {
            manager = new ServicesManager(new RestServiceHost(GalbeRoCoreWSConfig.ServerRoot));
            manager.LoadServer();
        }

        protected override void OnStop()
        {
            manager.Dispose();
        }
    }
}
