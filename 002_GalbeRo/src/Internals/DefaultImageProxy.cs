using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Permissions;

namespace GalbeRo.Internals
{
    public class DefaultImageProxy : PureImageProxy
    {
        /// <summary>
        /// Single shared instance; the constructor is private.
        /// </summary>
        public static readonly DefaultImageProxy Instance = new DefaultImageProxy();
        internal ColorMatrix ColorMatrix = null;

        private DefaultImageProxy()
        {
        }

        public override PureImage FromStream(Stream stream, bool isImage = true, bool isWebp = false)
        {
            return null;
        }

        public override bool Save(Stream stream, PureImage image)
        {
            return true;
        }

        /// <summary>
        /// True only when the Mono.Runtime type can be found, that is, when running on Mono.
        /// </summary>
        static readonly bool supportsGdiPlusNatively = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// The indexed formats listed here are ones Graphics.FromImage rejects with an exception.
        /// </summary>
        static PixelFormat[] forbiddenFormats = new[]
		{
			PixelFormat.Format1bppIndexed, PixelFormat.Format4bppIndexed, PixelFormat.Format8bppIndexed,
			PixelFormat.Undefined, PixelFormat.Undefined, PixelFormat.Format16bppArgb1555, PixelFormat.Format16bppGrayScale
		};

        Bitmap TileMatrix(Image img, ColorMatrix overlay)
        {
            return null;
        }

        static bool IsFbFormat(PixelFormat pix)
        {
            return true;
        }

        void GetRotatedImage(ref Image img)
        {
        }
    }
}
