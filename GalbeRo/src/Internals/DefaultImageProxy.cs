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

        /// <summary>
        /// Keeps the bytes as Data (a MemoryStream is kept as it is, any other stream is copied)
        /// and decodes them into Img, applying ColorMatrix when it is set. With isImage false, or
        /// for WebP bytes that GDI+ cannot decode, the result holds the bytes only and Img stays
        /// null. Other bytes that do not decode give null.
        /// </summary>
        public override PureImage FromStream(Stream stream, bool isImage = true, bool isWebp = false)
        {
            MemoryStream data = stream as MemoryStream;
            if (data == null)
            {
                data = new MemoryStream();
                stream.CopyTo(data);
                data.Position = 0;
            }

            DefaultImage ret = new DefaultImage();
            ret.Data = data;
            if (!isImage)
            {
                return ret;
            }

            Image img;
            try
            {
                // GDI+ reads the image lazily from the stream, which stays alive as Data.
                img = Image.FromStream(data, true, true);
            }
            catch (ArgumentException)
            {
                return isWebp ? ret : null;
            }

            if (ColorMatrix != null)
            {
                Bitmap adjusted = TileMatrix(img, ColorMatrix);
                img.Dispose();
                img = adjusted;
            }
            ret.Img = img;
            return ret;
        }

        /// <summary>
        /// Writes the image's original bytes when it has them, else encodes Img in its own format
        /// (PNG for an image made in memory). False when there is nothing to write or writing
        /// fails.
        /// </summary>
        public override bool Save(Stream stream, PureImage image)
        {
            DefaultImage ret = image as DefaultImage;
            if (ret == null)
            {
                return false;
            }
            try
            {
                if (ret.Data != null)
                {
                    ret.Data.WriteTo(stream);
                    return true;
                }
                if (ret.Img != null)
                {
                    ImageFormat format = ret.Img.RawFormat;
                    if (format.Guid == ImageFormat.MemoryBmp.Guid)
                    {
                        format = ImageFormat.Png;
                    }
                    ret.Img.Save(stream, format);
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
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

        /// <summary>
        /// A new 32-bit ARGB copy of img with the colour matrix applied; img itself is unchanged.
        /// </summary>
        Bitmap TileMatrix(Image img, ColorMatrix overlay)
        {
            Bitmap bitmap = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
            using (ImageAttributes attributes = new ImageAttributes())
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                attributes.SetColorMatrix(overlay);
                graphics.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attributes);
            }
            return bitmap;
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
