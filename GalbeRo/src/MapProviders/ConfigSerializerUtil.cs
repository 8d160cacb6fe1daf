using System;
using System.IO;
using System.Xml.Serialization;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Reads a source setting from its XML text (as its Config.xml holds it).
    /// </summary>
    public static class ConfigSerializerUtil
    {
        /// <summary>
        /// The object of that type that the XML text describes; throws when the text is not one.
        /// </summary>
        public static object DeserializeObjectFromString(string xml, Type type)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }
}
