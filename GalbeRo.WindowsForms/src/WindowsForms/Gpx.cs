using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace GalbeRo
{
    /// <summary>
    /// A GPX file: its tracks and routes.
    /// </summary>
    [XmlRoot("gpx")]
    public class gpxType
    {
        [XmlElement("rte")]
        public rteType[] rte;

        [XmlElement("trk")]
        public trkType[] trk;
    }

    /// <summary>
    /// A GPX route: an ordered list of points.
    /// </summary>
    public class rteType
    {
        public string name;

        [XmlElement("rtept")]
        public wptType[] rtept;
    }

    /// <summary>
    /// A GPX track: one or more segments of recorded points.
    /// </summary>
    public class trkType
    {
        public string name;

        [XmlElement("trkseg")]
        public trksegType[] trkseg;
    }

    /// <summary>
    /// A run of track points recorded without a break.
    /// </summary>
    public class trksegType
    {
        [XmlElement("trkpt")]
        public wptType[] trkpt;
    }

    /// <summary>
    /// A GPX point, in WGS84 degrees.
    /// </summary>
    public class wptType
    {
        [XmlAttribute]
        public decimal lat;

        [XmlAttribute]
        public decimal lon;
    }

    /// <summary>
    /// Map-manager work that is not about tiles.
    /// </summary>
    public static class AZMapsGpx
    {
        /// <summary>
        /// Reads the text of a GPX file (1.0 or 1.1: both put the same elements in their own
        /// namespace) into a gpxType; null when the document is not GPX. Text that is not XML
        /// throws, with the reason in the message.
        /// </summary>
        public static gpxType DeserializeGPX(this AZMaps manager, string objectXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(objectXml);
            if (doc.DocumentElement.LocalName != "gpx")
            {
                return null;
            }
            string ns = doc.DocumentElement.NamespaceURI;
            XmlSerializer serializer = new XmlSerializer(typeof(gpxType), null, null, new XmlRootAttribute("gpx") { Namespace = ns }, ns);
            using (StringReader reader = new StringReader(objectXml))
            {
                return (gpxType)serializer.Deserialize(reader);
            }
        }
    }
}
