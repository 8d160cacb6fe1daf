/*
 * Lists and deletes published service instances through the ServicesManager given at construction,
 * and answers memcached requests with a fixed failure.
 */
using System;
using System.IO;
using GalbeRo.CommonTypes.Services.CommonTypes;

namespace GalbeRo.Services.Interfaces.Manager
{
    /// <summary>
    /// The published services at {ServerRoot}/webapi/instance: the list, deletion and the
    /// memcached state.
    /// </summary>
    public class ServiceInstancesService : IServiceInstancesService
    {
        private readonly ServicesManager manager;

        public ServiceInstancesService(ServicesManager manager)
        {
            this.manager = manager;
        }

        public Stream GetServices()
        {
            return ServiceResponses.Json(manager.GetServiceInstances());
        }

        public Stream DeleteService(ServiceInstance instance)
        {
            // A deletion error from the manager becomes a failure answer carrying 404 and the
            // exception message; success answers ServiceResponses.Succeeded().
            try
            {
                manager.RemoveService(instance);
                return ServiceResponses.Succeeded();
            }
            catch (Exception ex)
            {
                return ServiceResponses.Failed(404, ex.Message);
            }
        }

        public Stream Memcache()
        {
            // Always answers 501 with ServicesManager.NoMemcached; the manager is not consulted.
            return ServiceResponses.Failed(501, ServicesManager.NoMemcached);
        }
    }
}
