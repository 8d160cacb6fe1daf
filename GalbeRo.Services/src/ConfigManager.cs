/*
 * Keeps the service's configuration in one static XML document and caches the components and map
 * providers built from it, keyed by lowercased name. Lookups check the in-memory dictionary first
 * and fall back to XPath queries on the XML, so a node is turned into an object once and later
 * calls reuse it. The add, remove and put methods change the XML, save the whole document to
 * GalbeRoCoreWSConfig.ConfigFile and then update the matching cache. Most members hold syncRoot
 * while they touch the shared document or dictionaries. Every member assumes settingAndComponents
 * already holds the loaded configuration before its first call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;
using GalbeRo.CommonTypes.Services;
using GalbeRo.CommonTypes.Services.Components;
using GalbeRo.CommonTypes.Services.MapProviders;
using GalbeRo.MapProviders;
using GalbeRo.Services.Components;
using GalbeRo.Services.Interfaces;

namespace GalbeRo.Services
{
    public partial class ConfigManager
    {
        // Fields
        private static XmlDocument settingAndComponents;
        /// <summary>
        /// Cache of components by lowercased name. Lookups are case-insensitive here, while the
        /// XPath queries on the XML match names exactly.
        /// </summary>
        private static Dictionary<string, ComponentBase> components;
        /// <summary>
        /// The single lock object for the document and both dictionaries. Monitor is reentrant, so
        /// a method that holds it may call GetComponent.
        /// </summary>
        private static object syncRoot;

        /// <summary>
        /// Builds the empty caches, including the providers dictionary used by the provider
        /// methods, and the lock before any static member runs.
        /// </summary>
        static ConfigManager()
        {
            components = new Dictionary<string, ComponentBase>();
            providers = new Dictionary<string, GalbeRoProvider>();
            syncRoot = new object();
        }

        /// <summary>
        /// Quotes a value so it can be placed inside an XPath predicate. Double quotes are used
        /// unless the value contains one, then single quotes. If it has both kinds, the value is
        /// split into a concat call: ab"c'd becomes concat("ab", '"', "c'd").
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            // A null value becomes an empty XPath string literal, so the predicate matches only
            // nodes whose text is empty.
            if (value == null)
            {
                return "\"\"";
            }
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }
            return "concat(\"" + value.Replace("\"", "\", '\"', \"") + "\")";
        }

        public static ComponentBase GetComponent(string cmpName)
        {
            ComponentBase cmp2;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                // A cache hit returns the same instance on every call, whatever the letter case of
                // cmpName.
                if (components.ContainsKey(cmpName.ToLower()))
                {
                    return components[cmpName.ToLower()];
                }
                ComponentBase item = new ComponentBase(cmpName);
                // Matches a component element whose name child equals cmpName exactly, so the
                // query is case-sensitive while the cache key is not.
                XmlNode node = settingAndComponents.SelectSingleNode("//services/components/component[name= " + ToXPathLiteral(cmpName) + "]");
                // An unknown name returns null and is not cached, so the next call queries the XML
                // again.
                if (node == null)
                {
                    return null;
                }
                XmlNode node2 = node.SelectSingleNode("provider");
                // The component's provider is the text of its provider child. The provider name is
                // resolved later through GetProvider(ComponentBase).
                item.Provider = node2.InnerText;
                components.Add(cmpName.ToLower(), item);
                cmp2 = item;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
            return cmp2;
        }
        public static void AddComponent(ComponentJSONObject cmpJsonObj, string settingJson)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                XmlDocument document = new XmlDocument();
                document.LoadXml(settingJson);
                // settingJson is parsed as XML. Only its first child node is imported, deep, into
                // the shared document.
                XmlNode target = settingAndComponents.ImportNode(document.FirstChild, true);
                // Inserts after the last component element. With no component yet, InsertAfter
                // gets a null reference node and puts the new node at the start of the components
                // element.
                settingAndComponents.SelectSingleNode("//services/components").InsertAfter(target, settingAndComponents.SelectSingleNode("//services/components/component[last()]"));
                // The document is saved before the cache changes. If Save throws, the in-memory
                // XML keeps the new node but the cache does not.
                settingAndComponents.Save(GalbeRoCoreWSConfig.ConfigFile);
                // An already cached name keeps its existing object, so the Provider from
                // cmpJsonObj is ignored for it.
                if (!components.ContainsKey(cmpJsonObj.CmpName.ToLower()))
                {
                    ComponentBase item = new ComponentBase(cmpJsonObj.CmpName)
                    {
                        Provider = cmpJsonObj.cmpSettingProvider
                    };
                    components.Add(cmpJsonObj.CmpName.ToLower(), item);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }
        public static void RemoveComponent(ComponentBase component)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                // A component missing from the XML makes node null, and the next line throws
                // before anything is saved or uncached.
                XmlNode node = settingAndComponents.SelectSingleNode("//services/components/component[name=" + ToXPathLiteral(component.name) + "]");
                node.ParentNode.RemoveChild(node);
                settingAndComponents.Save(GalbeRoCoreWSConfig.ConfigFile);
                // The XML node is matched through component.name, while the cache key is taken
                // from component.Name.
                components.Remove(component.Name.ToLower());
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }
        /// <summary>
        /// Reads only the cache, without the lock or any XML lookup. A provider not yet loaded by
        /// another overload or AddProvider throws KeyNotFoundException.
        /// </summary>
        public static GalbeRoProvider GetProvider(string providerName)
        {
            return providers[providerName.ToLower()];
        }
        public static GalbeRoProvider GetProvider(ComponentBase component)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                if (providers.ContainsKey(component.Provider.ToLower()))
                {
                    return providers[component.Provider.ToLower()];
                }
                // Looks for a setting with a matching name attribute at any depth under providers.
                // Its apikey child supplies the key.
                XmlNode node = settingAndComponents.SelectSingleNode("//services/providers//setting[@name=" + ToXPathLiteral(component.Provider) + "]");
                // Enum.Parse ignores case and throws ArgumentException for a name that is not an
                // enum member. A numeric string parses even when it names no member; Contains then
                // rejects it and the method returns null.
                if (Enumerable.Contains<EnumItems.MapProvider>(Enum.GetValues(typeof(EnumItems.MapProvider)) as EnumItems.MapProvider[], (EnumItems.MapProvider)Enum.Parse(typeof(EnumItems.MapProvider), component.Provider, true)))
                {
                    GalbeRoProvider provider = new GalbeRoProvider((EnumItems.MapProvider)Enum.Parse(typeof(EnumItems.MapProvider), component.Provider, true), node.SelectSingleNode("apikey").InnerText);
                    // Cached under the lowercased enum member name, which matches
                    // component.Provider when it was spelled as that member in any case.
                    providers.Add(provider.vendorName.ToString().ToLower(), provider);
                    return provider;
                }
                return null;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }
        public static void AddProvider(ProviderJSONObject providerInfo, string settingJson)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                XmlDocument document = new XmlDocument();
                document.LoadXml(settingJson);
                XmlNode target = ConfigManager.settingAndComponents.ImportNode(document.FirstChild, true);
                // Same import pattern as AddComponent: the new node follows the last setting, or
                // goes first when providers has none.
                ConfigManager.settingAndComponents.SelectSingleNode("//services/providers").InsertAfter(target, ConfigManager.settingAndComponents.SelectSingleNode("//services/providers/setting[last()]"));
                ConfigManager.settingAndComponents.Save(GalbeRoCoreWSConfig.ConfigFile);
                // The provider is created from providerInfo.ApiKey, not from the inserted XML.
                if (Enumerable.Contains<EnumItems.MapProvider>(Enum.GetValues(typeof(EnumItems.MapProvider)) as EnumItems.MapProvider[], (EnumItems.MapProvider)Enum.Parse(typeof(EnumItems.MapProvider), providerInfo.ProviderName, true)))
                {
                    GalbeRoProvider provider = new GalbeRoProvider((EnumItems.MapProvider)Enum.Parse(typeof(EnumItems.MapProvider), providerInfo.ProviderName, true), providerInfo.ApiKey);
                    // Dictionary.Add throws if a provider with the same lowercased name is already
                    // cached. By then the XML has already been saved.
                    providers.Add(provider.vendorName.ToString().ToLower(), provider);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }
        public static void RemoveProvider(string providerName)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                // Matches only direct setting children of providers, whereas
                // GetProvider(ComponentBase) searches at any depth.
                XmlNode node = settingAndComponents.SelectSingleNode("//services/providers/setting[@name=" + ToXPathLiteral(providerName) + "]");
                node.ParentNode.RemoveChild(node);
                settingAndComponents.Save(GalbeRoCoreWSConfig.ConfigFile);
                // The cache key is providerName lowercased, so it matches the key GetProvider
                // stored only if providerName is the enum member name.
                providers.Remove(providerName.ToLower());
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }
        public static List<InterfaceBase> GetInterfaces(ComponentBase cmp)
        {
            List<InterfaceBase> list = new List<InterfaceBase>();
            // The predicate compares the string value of the component element, its descendant
            // text joined together. An element holding only a name child therefore matches on that
            // name.
            foreach (XmlNode node in settingAndComponents.SelectNodes("//services/interfaces/interface[component = " + ToXPathLiteral(cmp.name) + "]"))
            {
                string interfaceName = node.SelectSingleNode("name").InnerText;
                string str2 = node.SelectSingleNode("interfaceType").InnerText;
                // A missing url child gives an empty URL template instead of a null.
                string urlTemplate = node.SelectSingleNode("url") == null ? "" : node.SelectSingleNode("url").InnerText;
                // interfaceType is parsed case-insensitively, and an unknown name throws. Parsed
                // types other than the four cases are skipped and add nothing to the list.
                switch (((Services.Interfaces.InterfaceTypes)Enum.Parse(typeof(Services.Interfaces.InterfaceTypes), str2, true)))
                {
                    case Services.Interfaces.InterfaceTypes.javascript:
                        list.Add(new JSInterface(interfaceName, ((Services.Interfaces.InterfaceTypes)Enum.Parse(typeof(Services.Interfaces.InterfaceTypes), str2, true)), cmp, urlTemplate));
                        break;

                    case Services.Interfaces.InterfaceTypes.rest:
                    case Services.Interfaces.InterfaceTypes.wms:
                    case Services.Interfaces.InterfaceTypes.soap:
                        list.Add(new BasicInterface(interfaceName, ((Services.Interfaces.InterfaceTypes)Enum.Parse(typeof(Services.Interfaces.InterfaceTypes), str2, true)), cmp, urlTemplate));
                        break;
                }
            }
            return list;
        }
        public static List<InterfaceBase> GetInterfaces()
        {
            List<InterfaceBase> list = new List<InterfaceBase>();
            // Takes no lock itself; each GetComponent call below takes syncRoot for its own
            // lookup.
            foreach (XmlNode node in settingAndComponents.SelectNodes("//services/interfaces/interface"))
            {
                string interfaceName = node.SelectSingleNode("name").InnerText;
                string str2 = node.SelectSingleNode("interfaceType").InnerText;
                string urlTemplate = node.SelectSingleNode("url") == null ? "" : node.SelectSingleNode("url").InnerText;
                switch (((Services.Interfaces.InterfaceTypes)Enum.Parse(typeof(Services.Interfaces.InterfaceTypes), str2, true)))
                {
                    case Services.Interfaces.InterfaceTypes.javascript:
                        // The component comes from the interface's component/name text. It can be
                        // null if no component of that exact name exists.
                        list.Add(new JSInterface(interfaceName, ((Services.Interfaces.InterfaceTypes)Enum.Parse(typeof(Services.Interfaces.InterfaceTypes), str2, true)), GetComponent(node.SelectSingleNode("component").SelectSingleNode("name").InnerText), urlTemplate));
                        break;

                    case Services.Interfaces.InterfaceTypes.rest:
                    case Services.Interfaces.InterfaceTypes.wms:
                    case Services.Interfaces.InterfaceTypes.soap:
                        list.Add(new BasicInterface(interfaceName, ((Services.Interfaces.InterfaceTypes)Enum.Parse(typeof(Services.Interfaces.InterfaceTypes), str2, true)), GetComponent(node.SelectSingleNode("component").SelectSingleNode("name").InnerText), urlTemplate));
                        break;
                }
            }
            return list;
        }
        public static InterfaceBase GetInterface(string interfaceName)
        {
            // An unknown interface name makes node null, and the next line throws
            // NullReferenceException.
            XmlNode node = settingAndComponents.SelectSingleNode("//services/interfaces/interface[name=" + ToXPathLiteral(interfaceName) + "]");
            string str = node.SelectSingleNode("interfaceType").InnerText;
            string urlTemplate = node.SelectSingleNode("url") == null ? "" : node.SelectSingleNode("url").InnerText;
            switch (((Services.Interfaces.InterfaceTypes)Enum.Parse(typeof(Services.Interfaces.InterfaceTypes), str, true)))
            {
                case Services.Interfaces.InterfaceTypes.javascript:
                    // Unlike GetInterfaces, any parsed type other than javascript is returned as a
                    // BasicInterface rather than skipped.
                    return new JSInterface(interfaceName, ((Services.Interfaces.InterfaceTypes)Enum.Parse(typeof(Services.Interfaces.InterfaceTypes), str, true)), GetComponent(node.SelectSingleNode("component").SelectSingleNode("name").InnerText), urlTemplate);
            }
            return new BasicInterface(interfaceName, ((Services.Interfaces.InterfaceTypes)Enum.Parse(typeof(Services.Interfaces.InterfaceTypes), str, true)), GetComponent(node.SelectSingleNode("component").SelectSingleNode("name").InnerText), urlTemplate);
        }
        public static List<ComponentBase> GetComponents()
        {
            // Each name goes through GetComponent, so two nodes with the same name add the same
            // cached instance twice.
            XmlNodeList list = settingAndComponents.SelectNodes("//services/components/component");
            List<ComponentBase> list2 = new List<ComponentBase>();
            foreach (XmlNode node in list)
            {
                list2.Add(GetComponent(node.SelectSingleNode("name").InnerText));
            }
            return list2;
        }
        public static string GetSetting(string settingName)
        {
            bool lockTaken = false;
            string innerText;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                // Returns null when no setting of that exact name exists. A setting without a
                // value child throws on the next lookup.
                if (settingAndComponents.SelectSingleNode("//services/settings/setting[name=" + ToXPathLiteral(settingName) + "]") == null)
                {
                    return null;
                }
                innerText = settingAndComponents.SelectSingleNode("//services/settings/setting[name=" + ToXPathLiteral(settingName) + "]").SelectSingleNode("value").InnerText;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
            return innerText;
        }
        public static void PutSetting(string settingName, string value)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                // Existence is checked under //services/settings, where new settings are appended,
                // so this query finds them afterwards. The change is saved to the config file.
                if (settingAndComponents.SelectSingleNode("//services/settings/setting[name=" + ToXPathLiteral(settingName) + "]") == null)
                {
                    // A new entry takes the form setting containing name and value children, the
                    // shape GetSetting reads back.
                    XmlNode node = settingAndComponents.CreateElement("setting");
                    node.AppendChild(settingAndComponents.CreateElement("name")).AppendChild(settingAndComponents.CreateTextNode(settingName));
                    node.AppendChild(settingAndComponents.CreateElement("value")).AppendChild(settingAndComponents.CreateTextNode(value));
                    settingAndComponents.SelectSingleNode("//services/settings").AppendChild(node);
                }
                else
                {
                    // Only the value child's text is replaced. If that child is missing,
                    // SelectSingleNode returns null and the assignment throws.
                    settingAndComponents.SelectSingleNode("//services/settings/setting[name=" + ToXPathLiteral(settingName) + "]").SelectSingleNode("value").InnerText = value;
                }
                settingAndComponents.Save(GalbeRoCoreWSConfig.ConfigFile);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(syncRoot);
                }
            }
        }
    }
}
