/*
 * Declares the contract for managing hosted service instances: loading a server, starting the
 * services that belong to a component, listing and removing instances, and releasing resources.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GalbeRo.Services.Components;
using GalbeRo.CommonTypes.Services.Components;

namespace GalbeRo.Services
{
    public interface IServicesManager
    {
        void LoadServer();
        void RemoveService(GalbeRo.CommonTypes.Services.CommonTypes.ServiceInstance service);
        /// <summary>
        /// Starts the services by component.
        /// </summary>
        /// <param name="component">The component.</param>
        void StartServicesByComponent(GalbeRo.Services.Components.ComponentBase component);

        List<GalbeRo.CommonTypes.Services.CommonTypes.ServiceInstance> GetServiceInstances();

        /// <summary>
        /// Declared directly on the interface rather than inherited from IDisposable.
        /// </summary>
        void Dispose();
    }
}
