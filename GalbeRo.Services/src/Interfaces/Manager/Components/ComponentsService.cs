/*
 * Serves the component list, a single component by name and component adding over HTTP. Reads go
 * straight to ConfigManager, while adding goes through the ServicesManager given at construction,
 * and any exception it throws becomes a failure answer carrying 400 instead of escaping.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using GalbeRo.CommonTypes.Services.Components;

namespace GalbeRo.Services.Interfaces.Manager.Components
{
    /// <summary>
    /// The components of the store at {ServerRoot}/webapi/service.
    /// </summary>
    public class ComponentsService : IComponentsService
    {
        private readonly ServicesManager manager;

        public ComponentsService(ServicesManager manager)
        {
            this.manager = manager;
        }

        public Stream GetComponents()
        {
            // Null entries in ConfigManager's list are dropped before each one is turned into its
            // JSON object, so the answer holds only present components.
            return ServiceResponses.Json(ConfigManager.GetComponents().Where(c => c != null).Select(ServicesManager.ToJSONObject).ToList());
        }

        public Stream AddComponent(ComponentJSONObject component, string settingJson)
        {
            try
            {
                return ServiceResponses.Json(manager.AddComponent(component, settingJson));
            }
            catch (Exception ex)
            {
                return ServiceResponses.Failed(400, ex.Message);
            }
        }

        public Stream GetComponent(string name)
        {
            var component = ConfigManager.GetComponent(name);
            // An unknown name raises an HttpException with 404 rather than answering an empty JSON
            // body.
            if (component == null)
            {
                throw new HttpException((int)HttpStatusCode.NotFound, "No component is named '" + name + "'.");
            }
            return ServiceResponses.Json(ServicesManager.ToJSONObject(component));
        }
    }
}
