// Stand-in for SharpKml.Dom (SharpKml library): the KML 2.2 element tree, written from the calls
// the program makes. Each element reads and writes itself as XML through System.Xml.Linq.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SharpKml.Dom
{
    /// <summary>
    /// Base of every KML element: its id attribute, its parent in the tree, and its XML form.
    /// </summary>
    public abstract class Element
    {
        /// <summary>
        /// The KML 2.2 namespace every written element is in.
        /// </summary>
        internal static readonly XNamespace Ns = "http://www.opengis.net/kml/2.2";

        /// <summary>
        /// The element's id attribute; null when it has none.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The element this one was added to; null for the root or an element not yet added.
        /// </summary>
        public Element Parent { get; private set; }

        /// <summary>
        /// This element and all the elements below it, depth first in document order.
        /// </summary>
        public IEnumerable<Element> Flatten()
        {
            yield return this;
            foreach (Element child in Children)
            {
                foreach (Element element in child.Flatten())
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// The XML local name of the element.
        /// </summary>
        internal abstract string Tag { get; }

        /// <summary>
        /// The elements directly below this one, in document order.
        /// </summary>
        internal virtual IEnumerable<Element> Children
        {
            get { return Enumerable.Empty<Element>(); }
        }

        /// <summary>
        /// Adds this element's own content (child elements and values) to its XML form.
        /// </summary>
        internal virtual void Write(XElement xml)
        {
        }

        /// <summary>
        /// Reads this element's own content from its XML form; children are looked up in the
        /// namespace of that XML element.
        /// </summary>
        internal virtual void Read(XElement xml)
        {
        }

        /// <summary>
        /// Makes this element the parent of child and returns child.
        /// </summary>
        internal T Adopt<T>(T child) where T : Element
        {
            if (child != null)
            {
                child.Parent = this;
            }
            return child;
        }

        internal XElement ToXml()
        {
            XElement xml = new XElement(Ns + Tag);
            if (Id != null)
            {
                xml.SetAttributeValue("id", Id);
            }
            Write(xml);
            return xml;
        }

        /// <summary>
        /// Builds the element an XML element stands for, or returns null for an element kind
        /// the program does not use.
        /// </summary>
        internal static Element FromXml(XElement xml)
        {
            Element element;
            switch (xml.Name.LocalName)
            {
                case "kml": element = new Kml(); break;
                case "Document": element = new Document(); break;
                case "Folder": element = new Folder(); break;
                case "Placemark": element = new Placemark(); break;
                case "Point": element = new Point(); break;
                case "LineString": element = new LineString(); break;
                case "LinearRing": element = new LinearRing(); break;
                case "Polygon": element = new Polygon(); break;
                case "MultiGeometry": element = new MultipleGeometry(); break;
                default: return null;
            }
            element.Id = (string)xml.Attribute("id");
            element.Read(xml);
            return element;
        }

        /// <summary>
        /// The known elements among the XML children of xml, in document order.
        /// </summary>
        internal static IEnumerable<Element> ChildrenFromXml(XElement xml)
        {
            return xml.Elements().Select(FromXml).Where(e => e != null);
        }
    }

    /// <summary>
    /// The kml root element, holding one feature (usually a Document).
    /// </summary>
    public class Kml : Element
    {
        private Element _feature;

        /// <summary>
        /// The top feature of the file.
        /// </summary>
        public Element Feature
        {
            get { return _feature; }
            set { _feature = Adopt(value); }
        }

        internal override string Tag
        {
            get { return "kml"; }
        }

        internal override IEnumerable<Element> Children
        {
            get { return _feature == null ? Enumerable.Empty<Element>() : new[] { _feature }; }
        }

        internal override void Write(XElement xml)
        {
            if (_feature != null)
            {
                xml.Add(_feature.ToXml());
            }
        }

        internal override void Read(XElement xml)
        {
            Feature = ChildrenFromXml(xml).FirstOrDefault();
        }
    }

    /// <summary>
    /// A container of features (placemarks, folders, documents), kept in the order added.
    /// </summary>
    public class Document : Element
    {
        private readonly List<Element> _features = new List<Element>();

        /// <summary>
        /// Appends a feature to the container.
        /// </summary>
        public void AddFeature(Element feature)
        {
            _features.Add(Adopt(feature));
        }

        internal override string Tag
        {
            get { return "Document"; }
        }

        internal override IEnumerable<Element> Children
        {
            get { return _features; }
        }

        internal override void Write(XElement xml)
        {
            foreach (Element feature in _features)
            {
                xml.Add(feature.ToXml());
            }
        }

        internal override void Read(XElement xml)
        {
            foreach (Element feature in ChildrenFromXml(xml))
            {
                AddFeature(feature);
            }
        }
    }

    /// <summary>
    /// A Folder read from a file: a container like Document, written back under its own name.
    /// </summary>
    internal sealed class Folder : Document
    {
        internal override string Tag
        {
            get { return "Folder"; }
        }
    }

    /// <summary>
    /// A named feature with a geometry, a view, a time stamp, styles and extended data.
    /// </summary>
    public class Placemark : Element
    {
        private Geometry _geometry;
        private LookAt _viewpoint;
        private Timestamp _time;
        private ExtendedData _extendedData;
        private readonly List<Style> _styles = new List<Style>();

        /// <summary>
        /// The name shown for the placemark.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The placemark's shape.
        /// </summary>
        public Geometry Geometry
        {
            get { return _geometry; }
            set { _geometry = Adopt(value); }
        }

        /// <summary>
        /// Where a viewer looks from when it flies to the placemark.
        /// </summary>
        public LookAt Viewpoint
        {
            get { return _viewpoint; }
            set { _viewpoint = Adopt(value); }
        }

        /// <summary>
        /// The moment the placemark stands for.
        /// </summary>
        public Timestamp Time
        {
            get { return _time; }
            set { _time = Adopt(value); }
        }

        /// <summary>
        /// Typed attribute values of the placemark.
        /// </summary>
        public ExtendedData ExtendedData
        {
            get { return _extendedData; }
            set { _extendedData = Adopt(value); }
        }

        /// <summary>
        /// Adds an inline style to the placemark.
        /// </summary>
        public void AddStyle(Style style)
        {
            _styles.Add(Adopt(style));
        }

        internal override string Tag
        {
            get { return "Placemark"; }
        }

        internal override IEnumerable<Element> Children
        {
            get
            {
                return new Element[] { _viewpoint, _time }.Concat(_styles)
                    .Concat(new Element[] { _extendedData, _geometry }).Where(e => e != null);
            }
        }

        /// <summary>
        /// Writes in the order of the KML 2.2 schema: name, view, time, styles, extended data,
        /// geometry.
        /// </summary>
        internal override void Write(XElement xml)
        {
            if (Name != null)
            {
                xml.Add(new XElement(Ns + "name", Name));
            }
            foreach (Element child in Children)
            {
                xml.Add(child.ToXml());
            }
        }

        internal override void Read(XElement xml)
        {
            Name = (string)xml.Element(xml.Name.Namespace + "name");
            Geometry = ChildrenFromXml(xml).OfType<Geometry>().FirstOrDefault();
        }
    }
}
