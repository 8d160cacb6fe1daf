using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace GalbeRo.Business.Common
{
    /// <summary>
    /// Encodes images as WebP through libwebp (the native library "libwebp"; on Linux the
    /// assembly's .dll.config maps it to libwebp.so.7).
    /// </summary>
    public class WebPUtil
    {
        [DllImport("libwebp", CallingConvention = CallingConvention.Cdecl)]
        private static extern UIntPtr WebPEncodeBGRA(IntPtr bgra, int width, int height, int stride, float quality, out IntPtr output);

        [DllImport("libwebp", CallingConvention = CallingConvention.Cdecl)]
        private static extern void WebPFree(IntPtr memory);

        /// <summary>
        /// The image as lossy WebP of the given quality (0..100).
        /// </summary>
        public byte[] Encode(Bitmap image, int quality)
        {
            using (Bitmap argb = image.PixelFormat == PixelFormat.Format32bppArgb ? null : new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb))
            {
                Bitmap source = image;
                if (argb != null)
                {
                    using (Graphics graphics = Graphics.FromImage(argb))
                    {
                        graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                    }
                    source = argb;
                }
                // GDI+ keeps 32-bit ARGB pixels as B, G, R, A bytes: libwebp's BGRA.
                BitmapData bits = source.LockBits(new Rectangle(0, 0, source.Width, source.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                IntPtr output = IntPtr.Zero;
                try
                {
                    int size = (int)WebPEncodeBGRA(bits.Scan0, bits.Width, bits.Height, bits.Stride, quality, out output);
                    if (size == 0)
                    {
                        throw new InvalidOperationException("WebP encoding failed");
                    }
                    byte[] data = new byte[size];
                    Marshal.Copy(output, data, 0, size);
                    return data;
                }
                finally
                {
                    source.UnlockBits(bits);
                    if (output != IntPtr.Zero)
                    {
                        WebPFree(output);
                    }
                }
            }
        }
    }
}
