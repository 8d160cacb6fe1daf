/*
 * Decodes the component or provider JSON that arrives in the query string and passes it, with the
 * setting JSON left unparsed, to the ServicesManager given at construction. Publishing errors
 * answer 400 and deletion errors answer 404, each with the exception message. The list and the
 * service kinds go out as JSON, and every memcached request gets the same 501 answer.
 */
using System;
using System.IO;
using GalbeRo.CommonTypes.Services.CommonTypes;
using GalbeRo.CommonTypes.Services.Components;
using GalbeRo.CommonTypes.Services.MapProviders;
using Newtonsoft.Json;

namespace GalbeRo.Services.Interfaces.Manager
{
    /// <summary>
    /// Answers the UI's tile-service page through the services manager.
    /// </summary>
    public class ServicePublishService : IServicePublishService
    {
        private readonly ServicesManager manager;

        public ServicePublishService(ServicesManager manager)
        {
            this.manager = manager;
        }

        public Stream AddComponent(string component, string settingJson)
        {
            try
            {
                // A missing component string becomes "" so that deserialization does not throw on
                // a null argument; malformed JSON still throws and ends up in the catch below.
                return ServiceResponses.Json(manager.AddComponent(JsonConvert.DeserializeObject<ComponentJSONObject>(component ?? ""), settingJson));
            }
            catch (Exception ex)
            {
                return ServiceResponses.Failed(400, ex.Message);
            }
        }

        public Stream AddProvider(string provider, string settingJson)
        {
            try
            {
                // The provider JSON gets the same null guard and parse as in AddComponent;
                // settingJson is passed on unparsed.
                return ServiceResponses.Json(manager.AddProvider(JsonConvert.DeserializeObject<ProviderJSONObject>(provider ?? ""), settingJson));
            }
            catch (Exception ex)
            {
                return ServiceResponses.Failed(400, ex.Message);
            }
        }

        public Stream GetPublishedServices()
        {
            return ServiceResponses.Json(manager.GetServiceInstances());
        }

        public Stream GetLayerType()
        {
            // Reads only the static ServiceKinds, so it answers without touching the manager's
            // state.
            return ServiceResponses.Json(ServicesManager.ServiceKinds);
        }

        public Stream DeleteService(ServiceInstance instance)
        {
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

        public Stream StartMemcache()
        {
            return ServiceResponses.Failed(501, ServicesManager.NoMemcached);
        }

        public Stream CloseMemcache()
        {
            return ServiceResponses.Failed(501, ServicesManager.NoMemcached);
        }

        public Stream GetMemcacheConfig()
        {
            return ServiceResponses.Failed(501, ServicesManager.NoMemcached);
        }
    }
}
