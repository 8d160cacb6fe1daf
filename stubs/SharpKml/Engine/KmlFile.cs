// Stand-in for SharpKml.Engine.KmlFile (SharpKml library): loads and saves a KML document,
// written from the calls the program makes, over System.Xml.Linq.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SharpKml.Dom;

namespace SharpKml.Engine
{
    /// <summary>
    /// A KML document: its root element, read from or written to XML.
    /// </summary>
    public sealed class KmlFile
    {
        private KmlFile(Element root)
        {
            Root = root;
        }

        /// <summary>
        /// The root element (usually a Kml); null when the document's root is of a kind not read.
        /// </summary>
        public Element Root { get; private set; }

        /// <summary>
        /// Reads a KML document from a stream; throws when the stream is not XML.
        /// </summary>
        public static KmlFile Load(Stream stream)
        {
            return FromXml(XDocument.Load(stream));
        }

        /// <summary>
        /// Reads a KML document from text; throws when the text is not XML.
        /// </summary>
        public static KmlFile Load(TextReader reader)
        {
            return FromXml(XDocument.Load(reader));
        }

        private static KmlFile FromXml(XDocument document)
        {
            return new KmlFile(Element.FromXml(document.Root));
        }

        /// <summary>
        /// Wraps an element tree as a document. Unless duplicates is true, two elements with the
        /// same Id are refused with an InvalidOperationException.
        /// </summary>
        public static KmlFile Create(Element root, bool duplicates)
        {
            if (!duplicates)
            {
                HashSet<string> ids = new HashSet<string>();
                foreach (Element element in root.Flatten().Where(e => e.Id != null))
                {
                    if (!ids.Add(element.Id))
                    {
                        throw new InvalidOperationException("Duplicate Id: " + element.Id);
                    }
                }
            }
            return new KmlFile(root);
        }

        /// <summary>
        /// Writes the document as UTF-8 XML to path, replacing any file there.
        /// </summary>
        public void Save(string path)
        {
            XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", null), Root.ToXml());
            using (StreamWriter writer = new StreamWriter(path, false, new UTF8Encoding(false)))
            {
                document.Save(writer);
            }
        }
    }
}
