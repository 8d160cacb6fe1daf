// Stand-in for SharpKml.Engine.KmzFile (SharpKml library): reads the KML document of a KMZ
// archive, written from the calls the program makes, over System.IO.Compression.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace SharpKml.Engine
{
    /// <summary>
    /// A KMZ file: a zip archive whose main document is doc.kml (or else its first .kml entry).
    /// </summary>
    public sealed class KmzFile : IDisposable
    {
        private readonly ZipArchive _archive;

        private KmzFile(ZipArchive archive)
        {
            _archive = archive;
        }

        /// <summary>
        /// Opens the archive at path for reading; throws when it is not a zip archive.
        /// </summary>
        public static KmzFile OpenRead(string path)
        {
            FileStream stream = File.OpenRead(path);
            try
            {
                return new KmzFile(new ZipArchive(stream, ZipArchiveMode.Read));
            }
            catch
            {
                stream.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The text of the main KML document, or null when the archive holds no .kml entry.
        /// </summary>
        public string ReadKml()
        {
            ZipArchiveEntry entry = _archive.GetEntry("doc.kml")
                ?? _archive.Entries.FirstOrDefault(e => e.FullName.EndsWith(".kml", StringComparison.OrdinalIgnoreCase));
            if (entry == null)
            {
                return null;
            }
            using (StreamReader reader = new StreamReader(entry.Open()))
            {
                return reader.ReadToEnd();
            }
        }

        public void Dispose()
        {
            _archive.Dispose();
        }
    }
}
