using System;
using System.IO;
using System.Xml;

namespace GalbeRo.Services
{
    /// <summary>
    /// Where the tile server keeps its store of providers, components and interfaces, and the
    /// address it answers at.
    /// </summary>
    public static class GalbeRoCoreWSConfig
    {
        /// <summary>
        /// The address used when the settings file names none.
        /// </summary>
        public const string DefaultServerRoot = "http://localhost:8089";

        static GalbeRoCoreWSConfig()
        {
            string configDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            ConfigFile = Path.Combine(configDirectory, "GalbeRoCoreWS.xml");
            SettingsFile = Path.Combine(configDirectory, "service.xml");
        }

        /// <summary>
        /// The XML store ConfigManager loads and saves (Config/GalbeRoCoreWS.xml beside the
        /// program unless set otherwise).
        /// </summary>
        public static string ConfigFile { get; set; }

        /// <summary>
        /// The settings file the UI reads as well: Configurations/Settings elements named by their
        /// Name attribute (Config/service.xml beside the program).
        /// </summary>
        public static string SettingsFile { get; set; }

        /// <summary>
        /// The folder beside the store where generated documents (WMTS capabilities) are kept.
        /// </summary>
        public static string DocumentsDirectory
        {
            get { return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(ConfigFile)), "Documents"); }
        }

        /// <summary>
        /// The ServerRoot setting without a trailing slash, e.g. http://localhost:8089; the default
        /// when the settings file or the setting is missing.
        /// </summary>
        public static string ServerRoot
        {
            get
            {
                string root = null;
                if (File.Exists(SettingsFile))
                {
                    var document = new XmlDocument();
                    document.Load(SettingsFile);
                    XmlNode node = document.SelectSingleNode("/Configurations/Settings[@Name='ServerRoot']");
                    if (node != null)
                    {
                        root = node.InnerText.Trim();
                    }
                }
                if (string.IsNullOrEmpty(root))
                {
                    root = DefaultServerRoot;
                }
                return root.TrimEnd('/');
            }
        }
    }
}
