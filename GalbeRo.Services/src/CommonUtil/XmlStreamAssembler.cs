using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace GalbeRo.CommonUtil
{
    /// <summary>
    /// Turns XML documents into response streams.
    /// </summary>
    public static class XmlStreamAssembler
    {
        /// <summary>
        /// The document as UTF-8 bytes with its declaration, positioned at the start; null for a
        /// null document.
        /// </summary>
        public static Stream ToStream(XDocument document)
        {
            if (document == null)
            {
                return null;
            }
            var stream = new MemoryStream();
            using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false }))
            {
                document.Save(writer);
            }
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }
    }
}
