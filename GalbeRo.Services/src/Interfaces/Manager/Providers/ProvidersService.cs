/*
 * Hands a provider and its setting JSON to the ServicesManager given at construction and answers
 * the manager's result as JSON.
 */
using System;
using System.IO;
using GalbeRo.CommonTypes.Services.MapProviders;

namespace GalbeRo.Services.Interfaces.Manager.Providers
{
    /// <summary>
    /// Adds providers to the store at {ServerRoot}/webapi/provider.
    /// </summary>
    public class ProvidersService : IProvidersService
    {
        private readonly ServicesManager manager;

        public ProvidersService(ServicesManager manager)
        {
            this.manager = manager;
        }

        public Stream AddProvider(ProviderJSONObject provider, string settingJson)
        {
            // Any exception from the manager becomes a failure answer carrying 400 and the
            // exception's message.
            try
            {
                return ServiceResponses.Json(manager.AddProvider(provider, settingJson));
            }
            catch (Exception ex)
            {
                return ServiceResponses.Failed(400, ex.Message);
            }
        }
    }
}
