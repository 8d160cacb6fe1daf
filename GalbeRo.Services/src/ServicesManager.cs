using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using GalbeRo.CommonTypes.Services.CommonTypes;
using GalbeRo.CommonTypes.Services.Components;
using GalbeRo.CommonTypes.Services.MapProviders;
using GalbeRo.CommonUtil;
using GalbeRo.Internals;
using GalbeRo.MapProviders;
using GalbeRo.Services.Components;
using GalbeRo.Services.Components.Map;
using GalbeRo.Services.Hosting;
using GalbeRo.Services.Interfaces;
using GalbeRo.Services.Interfaces.ArcGIS;
using GalbeRo.Services.Interfaces.Google;
using GalbeRo.Services.Interfaces.Manager;
using GalbeRo.Services.Interfaces.Manager.Components;
using GalbeRo.Services.Interfaces.Manager.Providers;
using GalbeRo.Services.Interfaces.TMS;
using GalbeRo.Services.Interfaces.WMTS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalbeRo.Services
{
    /// <summary>
    /// Runs the tile server: the management services below {ServerRoot}/webapi and, for each
    /// published component, its tile interfaces (wmts/{name}, tms/{name}, google/{name},
    /// arcgis/rest/services/{name}/MapServer). What is published lives in ConfigManager's store,
    /// so a restarted server serves it again.
    /// </summary>
    public class ServicesManager : IServicesManager, IDisposable
    {
        /// <summary>
        /// The answer of the memcached requests: this server keeps its tiles in its own memory.
        /// </summary>
        public const string NoMemcached = "No memcached cache is attached to this tile server; it caches tiles in its own memory.";

        /// <summary>
        /// The service kinds as the published list names them (ServiceInstance.Interface).
        /// </summary>
        public static readonly string[] ServiceKinds = { "WMTS", "TMS", "Google", "MapServer" };

        /// <summary>
        /// The interfaces a component can be published through, by the names the UI's component
        /// lists them with (ComponentJSONObject.Interfaces, e.g. "wmts;tms").
        /// </summary>
        private static readonly Dictionary<string, InterfaceKind> kinds = new Dictionary<string, InterfaceKind>
        {
            { "wmts", new InterfaceKind("WMTS", "MessageServer.Plugin.WMTS", "wmts/{0}", typeof(IWMTSService), (m, i) => new WMTSService(m, i)) },
            { "ags", new InterfaceKind("MapServer", "MessageServer.Plugin.ArcGIS", "arcgis/rest/services/{0}/MapServer", typeof(IArcGISRESTService), (m, i) => new ArcGISRESTService(m, i)) },
            { "tms", new InterfaceKind("TMS", "MessageServer.Plugin.TMS", "tms/{0}", typeof(ITMSService), (m, i) => new TMSService(m, i)) },
            { "google", new InterfaceKind("Google", "MessageServer.Plugin.Google", "google/{0}", typeof(IGoogleService), (m, i) => new GoogleService(m, i)) }
        };

        private readonly RestServiceHost host;
        private readonly object sync = new object();
        private readonly Dictionary<string, Published> published = new Dictionary<string, Published>(StringComparer.OrdinalIgnoreCase);

        public ServicesManager(RestServiceHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Loads the store, routes the management services, starts every stored component (one
        /// that fails to open is reported and skipped) and starts listening.
        /// </summary>
        public void LoadServer()
        {
            if (GalbeRoProvider.TileImageProxy == null)
            {
                GalbeRoProvider.TileImageProxy = DefaultImageProxy.Instance;
            }
            ConfigManager.Load();
            host.AddService(typeof(IServicePublishService), "webapi", () => new ServicePublishService(this));
            host.AddService(typeof(IComponentsService), "webapi/service", () => new ComponentsService(this));
            host.AddService(typeof(IProvidersService), "webapi/provider", () => new ProvidersService(this));
            host.AddService(typeof(IServiceInstancesService), "webapi/instance", () => new ServiceInstancesService(this));
            foreach (ComponentBase component in ConfigManager.GetComponents().Where(c => c != null))
            {
                try
                {
                    StartServicesByComponent(component);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Service '" + component.Name + "' not started: " + ex.Message);
                }
            }
            host.Open();
        }

        /// <summary>
        /// Opens the component's source and serves it through the interfaces the store lists for
        /// it. Throws when the source can't be opened.
        /// </summary>
        public void StartServicesByComponent(ComponentBase component)
        {
            var map = new MapComponent(component);
            List<InterfaceBase> items = ConfigManager.GetInterfaces(component).Where(i => kinds.ContainsKey(KindOf(i))).ToList();
            lock (sync)
            {
                StopComponent(component.Name);
                foreach (InterfaceBase item in items)
                {
                    InterfaceKind kind = kinds[KindOf(item)];
                    if (kind.Contract == typeof(IWMTSService))
                    {
                        WMTSService.WriteCapabilities(map);
                    }
                    InterfaceBase record = item;
                    host.AddService(kind.Contract, item.UrlTemplate, () => kind.Create(map, record));
                }
                MapComponent.Register(map);
                published[map.Name] = new Published { Map = map, Interfaces = items };
            }
        }

        /// <summary>
        /// A new list of the published services, one an interface of a component.
        /// </summary>
        public List<ServiceInstance> GetServiceInstances()
        {
            var list = new List<ServiceInstance>();
            lock (sync)
            {
                foreach (Published entry in published.Values)
                {
                    MapComponent map = entry.Map;
                    foreach (InterfaceBase item in entry.Interfaces)
                    {
                        InterfaceKind kind = kinds[KindOf(item)];
                        list.Add(new ServiceInstance
                        {
                            Url = host.Root + item.UrlTemplate,
                            Interface = kind.Name,
                            Provider = map.Provider,
                            Component = map.Name,
                            LocalPath = map.LocalPath,
                            CustomBounds = string.Format(CultureInfo.InvariantCulture, "({0},{1}),({2},{3})", map.Bounds.Left, map.Bounds.Bottom, map.Bounds.Right, map.Bounds.Top),
                            Levels = string.Join(";", map.Levels),
                            RectifyReference = map.Origin,
                            WMTSDPI = map.WmtsDpi.ToString(CultureInfo.InvariantCulture),
                            ArcGISDPI = map.ArcGISDpi.ToString(CultureInfo.InvariantCulture),
                            // The UI's list reads the kind of service from here.
                            VisualStyle = kind.Plugin
                        });
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Stops one published service (the component's interface of that kind, or at that
        /// address) and drops it from the store; the component goes too once it has no interface
        /// left. Throws when no such service is published.
        /// </summary>
        public void RemoveService(ServiceInstance service)
        {
            if (service == null)
            {
                throw new ArgumentException("No service is named.");
            }
            lock (sync)
            {
                Published entry;
                if (service.Component == null || !published.TryGetValue(service.Component, out entry))
                {
                    throw new InvalidOperationException("No service of '" + service.Component + "' is published.");
                }
                InterfaceBase item = entry.Interfaces.FirstOrDefault(i => kinds[KindOf(i)].Name == service.Interface)
                    ?? entry.Interfaces.FirstOrDefault(i => (host.Root + i.UrlTemplate) == service.Url);
                if (item == null)
                {
                    throw new InvalidOperationException("'" + service.Component + "' is not published as " + service.Interface + ".");
                }
                host.RemoveServices(item.UrlTemplate);
                ConfigManager.RemoveInterface(item);
                entry.Interfaces.Remove(item);
                if (kinds[KindOf(item)].Contract == typeof(IWMTSService))
                {
                    File.Delete(WMTSService.GetCapabilitiesPath(entry.Map));
                }
                if (entry.Interfaces.Count == 0)
                {
                    MapComponent.Unregister(entry.Map.Name);
                    published.Remove(entry.Map.Name);
                    ConfigManager.RemoveComponent(ConfigManager.GetComponent(entry.Map.Name));
                }
                ContainerCache.OutputCache.Clear();
            }
        }

        /// <summary>
        /// Stops listening.
        /// </summary>
        public void Dispose()
        {
            host.Close();
            lock (sync)
            {
                foreach (string name in published.Keys.ToList())
                {
                    StopComponent(name);
                }
            }
        }

        /// <summary>
        /// Publishes a component: checks it (a name not yet published, a provider, known
        /// interfaces), stores it with its settings (the setting JSON's members become elements of
        /// its setting element) and its interfaces, and starts them. When its source can't be
        /// opened, nothing is kept and the reason is thrown.
        /// </summary>
        public ComponentJSONObject AddComponent(ComponentJSONObject component, string settingJson)
        {
            if (component == null || string.IsNullOrWhiteSpace(component.Name))
            {
                throw new ArgumentException("The service has no name.");
            }
            if (string.IsNullOrWhiteSpace(component.Provider))
            {
                throw new ArgumentException("The service '" + component.Name + "' names no provider.");
            }
            List<string> requested = (component.Interfaces ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(i => i.Trim().ToLowerInvariant()).Distinct().ToList();
            if (requested.Count == 0)
            {
                throw new ArgumentException("The service '" + component.Name + "' names no interface.");
            }
            string unknown = requested.FirstOrDefault(i => !kinds.ContainsKey(i));
            if (unknown != null)
            {
                throw new ArgumentException("Unknown interface '" + unknown + "'; known are wmts, ags, tms and google.");
            }
            var setting = new XElement("setting");
            if (!string.IsNullOrWhiteSpace(settingJson))
            {
                foreach (JProperty property in JObject.Parse(settingJson).Properties())
                {
                    setting.Add(new XElement(XmlConvert.EncodeLocalName(property.Name),
                        property.Value.Type == JTokenType.String ? (string)property.Value : property.Value.ToString(Newtonsoft.Json.Formatting.None)));
                }
            }
            var node = new XElement("component",
                new XElement("name", component.Name),
                new XElement("provider", component.Provider),
                new XElement("type", component.Type),
                new XElement("configType", component.ConfigType),
                setting);

            lock (sync)
            {
                if (ConfigManager.GetComponent(component.Name) != null)
                {
                    throw new InvalidOperationException("A service named '" + component.Name + "' is already published.");
                }
                ConfigManager.AddComponent(component, node.ToString(SaveOptions.DisableFormatting));
                ComponentBase stored = ConfigManager.GetComponent(component.Name);
                foreach (string kind in requested)
                {
                    ConfigManager.AddInterface(component.Name + "_" + kind, InterfaceTypes.rest, stored, string.Format(kinds[kind].Path, component.Name));
                }
                try
                {
                    StartServicesByComponent(stored);
                }
                catch
                {
                    foreach (InterfaceBase item in ConfigManager.GetInterfaces(stored))
                    {
                        ConfigManager.RemoveInterface(item);
                    }
                    ConfigManager.RemoveComponent(stored);
                    throw;
                }
                return ToJSONObject(stored);
            }
        }

        /// <summary>
        /// Stores a provider (replacing one of the same name): an offline .azdb file
        /// (AZDBMapProvider), a tile package (ESRIMapCacheProvider, a .tpk) or an ArcGIS cache
        /// (ESRILocalCacheMapProvider, named by its Config.xml, whose text is stored); the file
        /// must exist. Other kinds are refused with the reason.
        /// </summary>
        public ProviderJSONObject AddProvider(ProviderJSONObject provider, string settingJson)
        {
            if (provider == null || string.IsNullOrWhiteSpace(provider.Name))
            {
                throw new ArgumentException("The provider has no name.");
            }
            Type type = MapComponent.GetSettingType(provider.ConfigType);
            if (type == null)
            {
                throw new NotSupportedException("This tile server does not serve " + provider.ConfigType + " sources.");
            }
            var source = (DynamicProviderSetting)JsonConvert.DeserializeObject(settingJson ?? "", type);
            string file = MapComponent.GetSourceFile(source);
            if (string.IsNullOrWhiteSpace(file) || !File.Exists(file))
            {
                throw new FileNotFoundException("The tile file '" + file + "' does not exist.");
            }
            var cache = source as ArcGISCacheMapProviderSetting;
            if (cache != null)
            {
                cache.ConfigXML = File.ReadAllText(file);
            }
            var config = new XDocument();
            using (XmlWriter writer = config.CreateWriter())
            {
                var namespaces = new XmlSerializerNamespaces();
                namespaces.Add("", "");
                new XmlSerializer(type).Serialize(writer, source, namespaces);
            }
            var node = new XElement("setting",
                new XAttribute("name", provider.Name),
                new XAttribute("type", provider.Type ?? ""),
                new XAttribute("configType", provider.ConfigType),
                config.Root);
            lock (sync)
            {
                if (ConfigManager.GetProviderSetting(provider.Name) != null)
                {
                    ConfigManager.RemoveProvider(provider.Name);
                }
                try
                {
                    ConfigManager.AddProvider(provider, node.ToString(SaveOptions.DisableFormatting));
                }
                catch (ArgumentException)
                {
                    // A name that is no vendor of EnumItems.MapProvider: the setting is saved
                    // before the vendor lookup refuses it, and no vendor entry is wanted.
                }
            }
            return provider;
        }

        /// <summary>
        /// The component as the UI's JSON object, from the store; its interfaces are those still
        /// published (e.g. "wmts;tms").
        /// </summary>
        public static ComponentJSONObject ToJSONObject(ComponentBase component)
        {
            return new ComponentJSONObject
            {
                Name = component.Name,
                Provider = component.Provider,
                Type = ConfigManager.GetComponentValue(component, "type"),
                ConfigType = ConfigManager.GetComponentValue(component, "configType"),
                Interfaces = string.Join(";", ConfigManager.GetInterfaces(component).Select(KindOf))
            };
        }

        /// <summary>
        /// An interface record's kind: its name is {component}_{kind}.
        /// </summary>
        private static string KindOf(InterfaceBase item)
        {
            return item.Name.Substring(item.Name.LastIndexOf('_') + 1);
        }

        private void StopComponent(string name)
        {
            Published entry;
            if (published.TryGetValue(name, out entry))
            {
                foreach (InterfaceBase item in entry.Interfaces)
                {
                    host.RemoveServices(item.UrlTemplate);
                }
                MapComponent.Unregister(name);
                published.Remove(name);
            }
        }

        private class Published
        {
            public MapComponent Map;
            public List<InterfaceBase> Interfaces;
        }

        private class InterfaceKind
        {
            public InterfaceKind(string name, string plugin, string path, Type contract, Func<MapComponent, InterfaceBase, object> create)
            {
                Name = name;
                Plugin = plugin;
                Path = path;
                Contract = contract;
                Create = create;
            }

            public readonly string Name;
            public readonly string Plugin;
            public readonly string Path;
            public readonly Type Contract;
            public readonly Func<MapComponent, InterfaceBase, object> Create;
        }
    }
}
