// Stand-in for the view, time, data and style elements of SharpKml.Dom (SharpKml library),
// written from the calls the program makes. The program only writes these.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace SharpKml.Dom
{
    /// <summary>
    /// A view aimed at a position on the ground.
    /// </summary>
    public class LookAt : Element
    {
        /// <summary>
        /// Longitude of the aimed-at position, in degrees.
        /// </summary>
        public double? Longitude { get; set; }

        /// <summary>
        /// Latitude of the aimed-at position, in degrees.
        /// </summary>
        public double? Latitude { get; set; }

        /// <summary>
        /// Angle from the vertical, in degrees (0 looks straight down, 90 along the horizon).
        /// </summary>
        public double? Tilt { get; set; }

        internal override string Tag
        {
            get { return "LookAt"; }
        }

        /// <summary>
        /// Writes the values that are set, in the order of the KML 2.2 schema.
        /// </summary>
        internal override void Write(XElement xml)
        {
            Add(xml, "longitude", Longitude);
            Add(xml, "latitude", Latitude);
            Add(xml, "tilt", Tilt);
        }

        private static void Add(XElement xml, string name, double? value)
        {
            if (value.HasValue)
            {
                xml.Add(new XElement(Ns + name, value.Value.ToString("R", CultureInfo.InvariantCulture)));
            }
        }
    }

    /// <summary>
    /// A single moment (TimeStamp).
    /// </summary>
    public class Timestamp : Element
    {
        /// <summary>
        /// The moment, written as an XML dateTime with its time zone.
        /// </summary>
        public DateTime? When { get; set; }

        internal override string Tag
        {
            get { return "TimeStamp"; }
        }

        internal override void Write(XElement xml)
        {
            if (When.HasValue)
            {
                xml.Add(new XElement(Ns + "when", XmlConvert.ToString(When.Value, XmlDateTimeSerializationMode.RoundtripKind)));
            }
        }
    }

    /// <summary>
    /// Attribute data of a feature.
    /// </summary>
    public class ExtendedData : Element
    {
        private readonly List<SchemaData> _schemaData = new List<SchemaData>();

        /// <summary>
        /// Appends a set of typed values.
        /// </summary>
        public void AddSchemaData(SchemaData data)
        {
            _schemaData.Add(Adopt(data));
        }

        internal override string Tag
        {
            get { return "ExtendedData"; }
        }

        internal override IEnumerable<Element> Children
        {
            get { return _schemaData; }
        }

        internal override void Write(XElement xml)
        {
            foreach (SchemaData data in _schemaData)
            {
                xml.Add(data.ToXml());
            }
        }
    }

    /// <summary>
    /// Values that follow a schema, named by the schemaUrl attribute.
    /// </summary>
    public class SchemaData : Element
    {
        private readonly List<SimpleData> _simpleData = new List<SimpleData>();

        /// <summary>
        /// The schema the values follow.
        /// </summary>
        public Uri SchemaUrl { get; set; }

        /// <summary>
        /// Appends one named value.
        /// </summary>
        public void AddSimpleData(SimpleData data)
        {
            _simpleData.Add(Adopt(data));
        }

        internal override string Tag
        {
            get { return "SchemaData"; }
        }

        internal override IEnumerable<Element> Children
        {
            get { return _simpleData; }
        }

        internal override void Write(XElement xml)
        {
            if (SchemaUrl != null)
            {
                xml.SetAttributeValue("schemaUrl", SchemaUrl.OriginalString);
            }
            foreach (SimpleData data in _simpleData)
            {
                xml.Add(data.ToXml());
            }
        }
    }

    /// <summary>
    /// One named value of a SchemaData.
    /// </summary>
    public class SimpleData : Element
    {
        /// <summary>
        /// The field name (name attribute).
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The value, as text.
        /// </summary>
        public string Text { get; set; }

        internal override string Tag
        {
            get { return "SimpleData"; }
        }

        internal override void Write(XElement xml)
        {
            if (Name != null)
            {
                xml.SetAttributeValue("name", Name);
            }
            if (Text != null)
            {
                xml.Add(Text);
            }
        }
    }

    /// <summary>
    /// An inline style of a feature.
    /// </summary>
    public class Style : Element
    {
        private IconStyle _icon;

        /// <summary>
        /// How the feature's icon is drawn.
        /// </summary>
        public IconStyle Icon
        {
            get { return _icon; }
            set { _icon = Adopt(value); }
        }

        internal override string Tag
        {
            get { return "Style"; }
        }

        internal override IEnumerable<Element> Children
        {
            get { return _icon == null ? new Element[0] : new Element[] { _icon }; }
        }

        internal override void Write(XElement xml)
        {
            if (_icon != null)
            {
                xml.Add(_icon.ToXml());
            }
        }
    }

    /// <summary>
    /// The icon of a point feature.
    /// </summary>
    public class IconStyle : Element
    {
        /// <summary>
        /// The image of the icon.
        /// </summary>
        public IconLink Icon { get; set; }

        internal override string Tag
        {
            get { return "IconStyle"; }
        }

        internal override void Write(XElement xml)
        {
            if (Icon != null)
            {
                xml.Add(new XElement(Ns + "Icon", new XElement(Ns + "href", Icon.Href.OriginalString)));
            }
        }

        /// <summary>
        /// The address of an icon image (Icon with its href).
        /// </summary>
        public class IconLink
        {
            /// <summary>
            /// Creates a link to the image at href.
            /// </summary>
            public IconLink(Uri href)
            {
                Href = href;
            }

            internal Uri Href { get; private set; }
        }
    }
}
