using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using GalbeRo.Services.Components;
using GalbeRo.Services.Interfaces;

namespace GalbeRo.Services
{
    /// <summary>
    /// The store behind ConfigManager, an XML file (GalbeRoCoreWSConfig.ConfigFile):
    /// <code>
    /// &lt;services&gt;
    ///   &lt;settings/&gt;
    ///   &lt;providers&gt;&lt;setting name="..." type="Local" configType="AZDBMapProvider"&gt;&lt;Config&gt;...&lt;/Config&gt;&lt;/setting&gt;&lt;/providers&gt;
    ///   &lt;components&gt;&lt;component&gt;&lt;name/&gt;&lt;provider/&gt;&lt;setting&gt;&lt;Levels/&gt;...&lt;/setting&gt;&lt;/component&gt;&lt;/components&gt;
    ///   &lt;interfaces&gt;&lt;interface&gt;&lt;name/&gt;&lt;interfaceType/&gt;&lt;url/&gt;&lt;component&gt;&lt;name/&gt;&lt;/component&gt;&lt;/interface&gt;&lt;/interfaces&gt;
    /// &lt;/services&gt;
    /// </code>
    /// </summary>
    public partial class ConfigManager
    {
        /// <summary>
        /// Vendor entries by lower-cased vendor name.
        /// </summary>
        private static Dictionary<string, GalbeRoProvider> providers;

        /// <summary>
        /// The entry ConfigManager keeps for an online map vendor: which vendor, and the API key
        /// its tiles are asked for with. ConfigManager's code calls it GalbeRoProvider; it is not
        /// the map core's tile source of that name (GalbeRo.MapProviders.GalbeRoProvider, which is
        /// abstract and knows no vendor), so it lives inside ConfigManager.
        /// </summary>
        public class GalbeRoProvider
        {
            public GalbeRoProvider(EnumItems.MapProvider vendorName, string apikey)
            {
                this.vendorName = vendorName;
                this.apikey = apikey;
            }

            public readonly EnumItems.MapProvider vendorName;

            public readonly string apikey;
        }

        /// <summary>
        /// Loads the store, creating an empty one when the file does not exist yet. Components
        /// and vendor entries read from an earlier store are forgotten.
        /// </summary>
        public static void Load()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                var document = new XmlDocument();
                if (File.Exists(GalbeRoCoreWSConfig.ConfigFile))
                {
                    document.Load(GalbeRoCoreWSConfig.ConfigFile);
                }
                else
                {
                    document.LoadXml("<services><settings/><providers/><components/><interfaces/></services>");
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(GalbeRoCoreWSConfig.ConfigFile)));
                    document.Save(GalbeRoCoreWSConfig.ConfigFile);
                }
                settingAndComponents = document;
                components.Clear();
                providers.Clear();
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
        /// The text at a path below the component's element (e.g. "type" or "setting/Levels"), or
        /// null when absent.
        /// </summary>
        public static string GetComponentValue(ComponentBase cmp, string relativePath)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                XmlNode node = settingAndComponents.SelectSingleNode("//services/components/component[name=" + ToXPathLiteral(cmp.name) + "]/" + relativePath);
                return node == null ? null : node.InnerText;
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
        /// The provider setting of that name, or null.
        /// </summary>
        public static XmlElement GetProviderSetting(string providerName)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                return settingAndComponents.SelectSingleNode("//services/providers/setting[@name=" + ToXPathLiteral(providerName) + "]") as XmlElement;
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
        /// Records an interface of a component and saves the store.
        /// </summary>
        public static void AddInterface(string interfaceName, InterfaceTypes interfaceType, ComponentBase cmp, string url)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                XmlElement node = settingAndComponents.CreateElement("interface");
                node.AppendChild(settingAndComponents.CreateElement("name")).InnerText = interfaceName;
                node.AppendChild(settingAndComponents.CreateElement("interfaceType")).InnerText = interfaceType.ToString();
                node.AppendChild(settingAndComponents.CreateElement("url")).InnerText = url;
                node.AppendChild(settingAndComponents.CreateElement("component"))
                    .AppendChild(settingAndComponents.CreateElement("name")).InnerText = cmp.name;
                settingAndComponents.SelectSingleNode("//services/interfaces").AppendChild(node);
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

        /// <summary>
        /// Removes the record of an interface (by name) and saves the store; no change when there
        /// is none.
        /// </summary>
        public static void RemoveInterface(InterfaceBase item)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(syncRoot, ref lockTaken);
                XmlNode node = settingAndComponents.SelectSingleNode("//services/interfaces/interface[name=" + ToXPathLiteral(item.Name) + "]");
                if (node != null)
                {
                    node.ParentNode.RemoveChild(node);
                    settingAndComponents.Save(GalbeRoCoreWSConfig.ConfigFile);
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
    }
}
