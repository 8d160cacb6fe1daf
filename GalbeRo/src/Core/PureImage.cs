using System;
using System.IO;

namespace GalbeRo
{
    /// <summary>
    /// A tile image and the bytes it was read from.
    /// </summary>
    public abstract class PureImage : IDisposable
    {
        public MemoryStream Data;

        public abstract void Dispose();
    }

    /// <summary>
    /// Reads tile images from streams and writes them back.
    /// </summary>
    public abstract class PureImageProxy
    {
        public abstract PureImage FromStream(Stream stream, bool isImage = true, bool isWebp = false);

        public abstract bool Save(Stream stream, PureImage image);
    }
}
