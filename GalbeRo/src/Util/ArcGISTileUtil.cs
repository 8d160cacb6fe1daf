using System.IO;
using System.Xml;
using GalbeRo.CommonTypes;
using GalbeRo.CommonTypes.AGS;
using GalbeRo.MapProviders;
using ICSharpCode.SharpZipLib.Zip;

namespace GalbeRo.Util
{
    public static class ArcGISTileUtil
    {
        /// <summary>
        /// The tiling scheme of a tile package (.tpk, a zip archive): its conf.xml, with the full
        /// extent from its conf.cdi (both at the archive's root, as TPKMapProvider reads them).
        /// Throws when the file is no such package.
        /// </summary>
        public static ArcGISTilingSchema ReadTilingSchemeFromTPK(string path)
        {
            using (ZipFile zip = new ZipFile(path))
            {
                ArcGISTilingSchema schema = new ArcGISTilingSchema(LoadEntry(zip, "conf.xml"));
                schema.FullExtent = ArcGISConfigXml.ReadEnvelope(LoadEntry(zip, "conf.cdi")).ToBoundingBox();
                return schema;
            }
        }

        /// <summary>
        /// The tiling scheme of the ArcGIS cache that a Config.xml (the path of an
        /// ArcGISCacheMapProviderSetting as XML) names: conf.xml and conf.cdi of its ServiceUrl.
        /// </summary>
        public static ArcGISTilingSchema ReadTilingSchemeFromCache(string configXml)
        {
            ArcGISCacheMapProviderSetting setting = new ArcGISCacheMapProviderSetting { ConfigXML = File.ReadAllText(configXml) };
            return new ArcGISCacheService(setting.ServiceUrl).TilingSchema;
        }

        private static XmlDocument LoadEntry(ZipFile zip, string name)
        {
            ZipEntry entry = zip.GetEntry(name);
            if (entry == null)
            {
                throw new FileNotFoundException("The tile package has no " + name + ".");
            }
            XmlDocument doc = new XmlDocument();
            using (Stream stream = zip.GetInputStream(entry))
            {
                doc.Load(stream);
            }
            return doc;
        }
    }
}
