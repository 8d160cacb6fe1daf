/*
 * Processes map tile images held as byte arrays, memory streams or bitmaps. Tiles are merged
 * pairwise and may be re-encoded as JPEG. Display styles are applied either by per-pixel inversion
 * or by a GDI+ colour matrix with gamma. Polygon paths limit drawing through a clip that starts
 * empty and grows by union. Recolouring and transparency work on a 32-bit bitmap whose bytes are
 * copied to a managed array, edited and copied back before unlocking. The IndexedPixelFormat table
 * feeds IsPixelFormatIndexed, which decides when MakeShaderEffect colour-keys the bottom-right
 * pixel, and CheckFileFormat sniffs leading bytes to tell PNG, BMP and JPEG apart.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Collections.Generic;
using GalbeRo.CommonTypes;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

namespace GalbeRo.Util
{
    /// <summary>
    /// 图像处理工具类
    /// </summary>
    public partial class ImageUtil
    {
        /// <summary>
        /// Formats that IsPixelFormatIndexed treats as indexed; besides the three palette formats
        /// it also matches Undefined and the two 16bpp formats, so all of these take the colour-key
        /// path in MakeShaderEffect.
        /// </summary>
        private static PixelFormat[] IndexedPixelFormat = new[]
        {
            PixelFormat.Format1bppIndexed,
            PixelFormat.Format4bppIndexed,
            PixelFormat.Format8bppIndexed,
            PixelFormat.Undefined,
            PixelFormat.Undefined,
            PixelFormat.Format16bppArgb1555,
            PixelFormat.Format16bppGrayScale
        };

        /// <summary>
        /// Binds to RtlMoveMemory in Kernel32, copying Length bytes from Src to Dest; calls need an
        /// unsafe context and work only on Windows.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        internal static extern unsafe void CopyMemory(byte* Dest, byte* Src, int Length);

        /// <summary>
        /// 图片瓦块合成
        /// </summary>
        /// <param name="streams"></param>
        /// <param name="tileSize"></param>
        /// <param name="isCompress"></param>
        /// <param name="compressLevel"></param>
        /// <returns></returns>
        public byte[] BlendImage(MemoryStream[] streams, int tileSize, bool isCompress = false, int compressLevel = 75)
        {
            //待合成的瓦块
            var tiles = new List<MemoryStream>(streams);
            // Each pass merges neighbours from the end: with [A,B,C,D], i=3 stores Combin(C,D) at
            // index 2 and i=1 stores Combin(A,B) at index 0, leaving [AB,CD]; with an odd count
            // such as [A,B,C] the first entry is carried over, giving [A,BC].
            while (tiles.Count > 1)
            {
                // Walking downward keeps the indexes still to be visited valid, because
                // RemoveAt(i) only shifts entries above i.
                for (int i = tiles.Count - 1; i >= 0; i = i - 2)
                {
                    if (i == 0)
                        continue;

                    // Combin receives the earlier tile first, so the order of the streams array
                    // decides the argument order at every level.
                    var ms2 = Combin(tiles[i - 1], tiles[i]);

                    tiles[i - 1] = ms2;
                    tiles.RemoveAt(i);
                }

                // When compression is requested, the loop stops as soon as two entries remain,
                // before the last merge.
                if (tiles.Count == 2)//倒数第二次执行，最后一个如果用jpeg，就不合并了
                    if (isCompress)
                        break;
            }
            // Level 100 skips re-encoding and keeps the merged bytes as they are; streams needs at
            // least one entry, or tiles[0] throws.
            if (isCompress && compressLevel != 100)
                tiles[0] = SaveToJpg(tiles[0], compressLevel);
            // ToArray gives the written data only, after any JPEG re-encoding.
            var retBytes = tiles[0].ToArray();
            // The returned array is a copy, so disposing the final stream does not affect it.
            tiles[0].Dispose();
            return retBytes;
        }

        /// <summary>
        /// 保存到jpg格式
        /// </summary>
        /// <param name="srcStream"></param>
        /// <param name="compressLevel">压缩等级（1-100）</param>
        /// <returns></returns>
        private MemoryStream SaveToJpg(MemoryStream srcStream, int compressLevel = 75)
        {
            // Scans every installed encoder and keeps the last one whose format ID is JPEG; if
            // none matches, jpegCodec stays null.
            ImageCodecInfo jpegCodec = null;
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                if (codec.FormatID == ImageFormat.Jpeg.Guid)
                    jpegCodec = codec;
            }

            MemoryStream result = new MemoryStream();
            // srcStream is only read here and is neither closed nor disposed; the image and the
            // encoder parameters are released at the end of the block.
            using (Image img = Image.FromStream(srcStream))
            using (EncoderParameters parameters = new EncoderParameters(1))
            {
                // Quality is passed as a 64-bit encoder value, hence the cast to long; the
                // parameter comment gives the range 1 to 100.
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)compressLevel);
                img.Save(result, jpegCodec, parameters);
            }
            // The stream is left positioned at its end; BlendImage reads it with ToArray, which
            // ignores the position.
            return result;
        }


        /// <summary>
        /// 转换png24为png32
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public byte[] ConvertPng24ToPng32(Bitmap bmp)
        {
            // 不需截取图像矩形区域内的像素值，将整张图像内的像素值锁定，并把数据拷贝到内存中
            BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            // Stride is the byte length of one row including padding to a multiple of four, so row
            // i starts at i*stride rather than i*width*3.
            int stride = bmpData.Stride;       // 扫描线宽度 
            byte[] pixelValues = new byte[Math.Abs(stride) * bmp.Height];
            // 复制指定内存中现有的位图数据
            Marshal.Copy(bmpData.Scan0, pixelValues, 0, pixelValues.Length);
            bmp.UnlockBits(bmpData);

            // The output is packed at four bytes per pixel with no padding, which matches a 32bpp
            // row exactly.
            byte[] pixelImage = new byte[bmp.Width * bmp.Height * 4];
            int x = bmp.Width;
            int y = bmp.Height;
            int k = 3;
            for (int i = 0; i < y; i++)
            {
                int m = 4 * i * x;
                for (int j = 0; j < x; j++)
                {
                    // In memory each pixel is stored blue, green, red, so offsets 2, 1 and 0 are
                    // R, G and B; only pixels whose three channels are all 255 count as white.
                    if (pixelValues[j * k + 2 + i * stride] == 255 && pixelValues[j * k + 1 + i * stride] == 255 && pixelValues[j * k + i * stride] == 255)
                    {
                        // White becomes alpha 0 with its colour bytes kept, so it vanishes when
                        // the bitmap is drawn.
                        pixelImage[m + 3] = 0;
                        pixelImage[m + 2] = 255;
                        pixelImage[m + 1] = 255;
                        pixelImage[m] = 255;
                    }
                    else
                    {
                        // Every other pixel is copied unchanged with alpha 255, fully opaque.
                        pixelImage[m + 3] = 255;
                        pixelImage[m + 2] = pixelValues[j * k + 2 + i * stride];
                        pixelImage[m + 1] = pixelValues[j * k + 1 + i * stride];
                        pixelImage[m] = pixelValues[j * k + i * stride];
                    }
                    m += 4;
                }
            }

            // Second lock requests 32bpp ARGB, so the tightly packed array must match that stride
            // for rows to line up; it is locked for writing, so the copy is kept at unlock.
            bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(pixelImage, 0, bmpData.Scan0, pixelImage.Length);
            bmp.UnlockBits(bmpData);
            // The converted pixels are written into bmp itself and the return value is null, so
            // callers read the result from the bitmap they passed.
            return null;
        }


        /// <summary>
        /// 图片转PNG
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] convetToPng(byte[] data)
        {
            // Decodes any format GDI+ can read and re-encodes it as PNG; ToArray returns only the
            // bytes actually written.
            MemoryStream inStream = new MemoryStream(data);
            Bitmap bm = new Bitmap(inStream);
            MemoryStream ms = new MemoryStream();
            bm.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }


        /// <summary>
        /// 流转变字节 
        /// </summary> 
        /// <returns></returns>
        public static byte[] StreamToBytes(Stream input)
        {
            // Resetting Position copies the whole stream even after earlier reads, so input must
            // be seekable.
            input.Position = 0;
            MemoryStream ms = new MemoryStream();
            input.CopyTo(ms);
            byte[] bytes = ms.ToArray();
            ms.Close();
            ms.Dispose();
            return bytes;
        }

        /// <summary>
        /// 字节转流 
        /// </summary>
        public static Stream BytesToStream(byte[] input)
        {
            // The array is wrapped rather than copied, so later changes to input show through the
            // returned stream.
            return new MemoryStream(input);
        }

        /// <summary>
        /// 解压二进制流数据到图像，并处理显示样式
        /// </summary>
        /// <param name="tileBytes"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static byte[] MakeShaderEffect(byte[] tileBytes, VisualStyle style)
        {
            // Negative inverts the colours of the decoded pixels, alpha kept, and saves the tile
            // again as the other styles do.
            if (style.Style == VisualStyle.StyleMode.Negative)
            {
                // Each colour channel becomes 255 minus itself while alpha is unchanged: (10, 200,
                // 30) turns into (245, 55, 225).
                using (var image = Image.FromStream(new MemoryStream(tileBytes)))
                using (var bitmap = new Bitmap(image))
                {
                    for (int y = 0; y < bitmap.Height; y++)
                    {
                        for (int x = 0; x < bitmap.Width; x++)
                        {
                            Color c = bitmap.GetPixel(x, y);
                            bitmap.SetPixel(x, y, Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B));
                        }
                    }
                    MemoryStream negative = new MemoryStream();
                    // The output format follows PngSaveFormat, the same switch the colour-matrix
                    // path uses.
                    bitmap.Save(negative, style.PngSaveFormat ? ImageFormat.Png : ImageFormat.Jpeg);
                    return negative.ToArray();
                }
            }
            //内存图像，图像的真实数据是存在内存中的一个Bitmap文件byte数组而已。
            MemoryStream memstream = new MemoryStream(tileBytes);

            // The stream overload may return memstream itself when no adjustment applies;
            // StreamToBytes rewinds it first, so the original bytes are still copied in full.
            var bytes = StreamToBytes(MakeShaderEffect(memstream, style));
            memstream.Close();
            return bytes;
        }

        /// <summary>
        /// 解压二进制流数据到图像，并处理显示样式
        /// </summary>
        /// <param name="tileStream"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static MemoryStream MakeShaderEffect(MemoryStream tileStream, VisualStyle style)
        {
            // Brightness and contrast at or below zero with gamma exactly 1 count as no change,
            // and the same stream object is returned untouched; a positive brightness or contrast,
            // or any other gamma, runs the full pipeline.
            if (style.BrightnessOffset <= 0 && style.ContrastOffset <= 0 && style.GammaValue == 1)//都等于0，返回原图
                return tileStream;

            Color foreColor = Color.Black;
            ImageAttributes imageAttributes = new ImageAttributes();
            Rectangle empty = Rectangle.Empty;

            float valueGamma = (float)style.GammaValue;
            float valueBrightness = (float)style.BrightnessOffset;
            float valueContrast = (float)style.ContrastOffset;

            // Gamma is kept between 0.1 and 10; zero or negative values become 0.1.
            if (valueGamma <= 0)
                valueGamma = 0.1f;
            else if (valueGamma > 10)
                valueGamma = 10f;

            // Brightness and contrast are each capped at 10 and raised from below to
            // minVauleForBrightnessAndContrast.
            if (valueBrightness > 10)
                valueBrightness = 10;
            else if (valueBrightness < minVauleForBrightnessAndContrast)
                valueBrightness = minVauleForBrightnessAndContrast;

            if (valueContrast > 10)
                valueContrast = 10;
            else if (valueContrast < minVauleForBrightnessAndContrast)
                valueContrast = minVauleForBrightnessAndContrast;

            float[][] colorMatrix;
            Color transparentColor;


            var image = Image.FromStream(tileStream);
            {
                // The diagonal multiplies R, G and B by the contrast and leaves alpha at 1, so
                // with contrast 1.5 a channel of 100 becomes 150 before gamma; the last row is
                // built from foreColor, which is black, so its colour terms are zero.
                colorMatrix = new float[][]  { 
                    new float[] { valueContrast, 0f, 0f, 0f, 0f}, 
                    new float[] { 0f, valueContrast, 0f, 0f, 0f}, 
                    new float[] { 0f, 0f, valueContrast, 0f, 0f}, 
                    new float[] { 0f, 0f, 0f, 1f, 0f}, 
                    new float[] { 
                        foreColor.R * valueContrast, 
                        foreColor.G * valueContrast, 
                        foreColor.B * valueContrast, 
                        0, 
                        valueBrightness
                } };

                ColorMatrix matrix = new ColorMatrix(colorMatrix);
                imageAttributes.ClearColorMatrix();
                imageAttributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                imageAttributes.SetGamma(valueGamma, ColorAdjustType.Bitmap);

                // empty is still Rectangle.Empty at this point, so the full image is both the
                // source and the destination area.
                if (empty == Rectangle.Empty)
                {
                    empty = new Rectangle(0, 0, image.Width, image.Height);
                }
                if (IsPixelFormatIndexed(image.PixelFormat))
                {
                    // For the formats in IndexedPixelFormat, the bottom-right pixel with its alpha
                    // forced to 255 becomes the colour key, and only that exact colour is left out
                    // when drawing.
                    transparentColor = ((Bitmap)image).GetPixel(image.Width - 1, image.Height - 1);
                    transparentColor = Color.FromArgb(0xff, transparentColor.R, transparentColor.G, transparentColor.B);
                    imageAttributes.SetColorKey(transparentColor, transparentColor);
                }

                // The target is 32bppRgb, so it has no alpha channel; the tile is drawn into it
                // through imageAttributes.
                Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppRgb);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.DrawImage(image, empty, 0, 0, empty.Width, empty.Height, GraphicsUnit.Pixel, imageAttributes);
                }

                MemoryStream memstream = new MemoryStream();
                bitmap.Save(memstream, style.PngSaveFormat ? ImageFormat.Png : ImageFormat.Jpeg);
                // The returned stream is positioned at its end; the byte-array overload rewinds it
                // through StreamToBytes.
                return memstream;
            }
        }

        /// <summary>
        /// 检查图片类型
        /// 01表示JPG
        /// 02表示BMP
        /// 03表示PNG
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static FileExtension CheckFileFormat(MemoryStream stream)
        {
            try
            {
                // Reads up to eight bytes from the stream's current position as uppercase hex,
                // e.g. FF D8 FF E0 gives "FFD8FFE0"; the PNG and BMP prefix tests run before FFD8
                // is searched anywhere in that text.
                BinaryReader br = new BinaryReader(stream);
                string hx = "";
                var bytes = br.ReadBytes(8);
                for (int h = 0; h < bytes.Length; h++)
                {
                    hx += bytes[h].ToString("X2");
                }
                // Closing the reader also closes the caller's stream, so the stream can't be read
                // after this call.
                br.Close();

                //png（89） 
                if (hx.StartsWith("89"))
                    return FileExtension.Png;

                //bmp（42 4D） 
                if (hx.StartsWith("424D"))
                    return FileExtension.Bmp;

                //jpg（fff） 
                if (hx.Contains("FFD8"))
                    return FileExtension.Jpg;
            }
            catch
            {
                // Read errors and unrecognised headers both fall back to Png, so the method only
                // ever returns Png, Bmp or Jpg.
                return FileExtension.Png;
            }
            return FileExtension.Png;
        }

        /// <summary>
        /// 将图片向外裁剪
        /// 可实现指定范围内的图片相交部分
        /// </summary>
        /// <param name="imgBytes">图片流</param>
        /// <param name="path">图片裁剪区域的坐标序列</param>
        /// <returns></returns>
        public static void ClipImageBytes(ref byte[] imgBytes, Point[][] path)
        {
            // The stream wraps imgBytes and must stay open while img is in use, because GDI+ may
            // keep reading from it.
            System.IO.MemoryStream stream = new System.IO.MemoryStream(imgBytes);
            using (var img = System.Drawing.Image.FromStream(stream))
            {
                // The new bitmap starts fully transparent, so everything outside the polygons
                // stays transparent in the PNG.
                using (var bmp = new Bitmap(img.Width, img.Height))
                {
                    Graphics graphics = Graphics.FromImage(bmp);
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;//设置平滑处理
                    graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;//设置模式为高质量双线性

                    // The clip starts empty and each polygon is unioned into it and cleared to
                    // transparent; the clip still holds the union when the image is drawn, so the
                    // image only lands inside the polygons.
                    graphics.SetClip(Rectangle.Empty);
                    foreach (var item in path)
                    {
                        System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
                        p.AddPolygon(item);
                        //设置为排除区域
                        Region regionToClip = new Region(p);
                        graphics.SetClip(regionToClip, System.Drawing.Drawing2D.CombineMode.Union);
                        graphics.Clear(System.Drawing.Color.Transparent);
                    }
                    // The image is drawn pixel for pixel at its own size, through the union of
                    // polygons left in the clip.
                    graphics.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
                    if (graphics != null)
                        graphics.Dispose();

                    MemoryStream ms = new MemoryStream();
                    bmp.Save(ms, ImageFormat.Png);
                    // GetBuffer returns the stream's internal array, which can be longer than the
                    // PNG written, with the PNG at its start; imgBytes is replaced through ref.
                    imgBytes = ms.GetBuffer();
                }
            }
        }

        /// <summary>
        /// 图片颜色替换
        /// </summary>
        /// <param name="image"></param>
        /// <param name="color"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static System.Drawing.Image SetImageColor(System.Drawing.Image image, Color color, Point[][] path)
        {
            // The using block disposes the object the caller passed in, so that image can't be
            // used after this call.
            using (Bitmap img = (Bitmap)image)
            {
                int width = img.Width;
                int height = img.Height;

                // Drawing into a 32bpp premultiplied bitmap turns any source format into four
                // bytes per pixel, which the byte loop below assumes.
                using (Bitmap tempbitmap = new Bitmap(width, height, PixelFormat.Format32bppPArgb))
                {
                    using (Graphics gs = Graphics.FromImage(tempbitmap))
                    {
                        gs.DrawImage(img, new Rectangle(0, 0, width, height), 0, 0, width, height, GraphicsUnit.Pixel);
                        Bitmap bitmap_thumdhanil = new Bitmap(tempbitmap);
                        tempbitmap.Dispose();

                        // bitmapdata_thum and bitmapdata_his are the same lock, so data and data2
                        // start as identical copies: data2 is read as the original and data
                        // collects the output.
                        BitmapData bitmapdata_his = bitmap_thumdhanil.LockBits(new Rectangle(0, 0, bitmap_thumdhanil.Width, bitmap_thumdhanil.Height), ImageLockMode.ReadWrite, bitmap_thumdhanil.PixelFormat);
                        BitmapData bitmapdata_thum = bitmapdata_his;
                        IntPtr p = bitmapdata_thum.Scan0;
                        IntPtr p2 = bitmapdata_his.Scan0;
                        int bitmapBytesLength = bitmapdata_thum.Stride * bitmap_thumdhanil.Height;
                        byte[] data = new byte[bitmapBytesLength];
                        byte[] data2 = new byte[bitmapBytesLength];

                        //处理每个像素
                        Marshal.Copy(p, data, 0, bitmapBytesLength);
                        Marshal.Copy(p2, data2, 0, bitmapBytesLength);
                        int p_byte = 4;

                        Color oldColor;
                        Color newColor;

                        for (int i = 0; i < height; i++)
                        {
                            int index1 = i * bitmapdata_thum.Stride;
                            for (int j = 0; j < width; j++)
                            {
                                // Pixels whose B, G and R bytes are all 255 are left as they are.
                                if (data2[2 + index1] == 255 && data2[1 + index1] == 255 && data2[index1] == 255)
                                {
                                    index1 += p_byte;
                                    continue;
                                }
                                //获取原图象素的颜色
                                oldColor = Color.FromArgb(data2[3 + index1], data2[2 + index1],
                                     data2[1 + index1], data2[index1]);
                                // Each pixel starts from the requested colour; the branches below
                                // clear only this pixel's working copy.
                                newColor = color;

                                // Nothing changes when the requested colour equals DestColor, or
                                // when the pixel's whole ARGB value is zero, whose Name is "0".
                                if (newColor.ToArgb() == DestColor.ToArgb() || oldColor.Name == "0")
                                {
                                    index1 += p_byte;
                                    continue;
                                }

                                //计算新颜色  
                                if (oldColor.R < bithum_valueint)
                                {
                                    // A pixel whose red is below bithum_valueint is cleared to
                                    // fully transparent black.
                                    oldColor = Color.FromArgb(0, 0, 0, 0);
                                    newColor = Color.FromArgb(0, 0, 0, 0);
                                    data[index1 + 2] = oldColor.R;
                                    data[1 + index1] = oldColor.G;
                                    data[index1] = oldColor.B;
                                    data[3 + index1] = oldColor.A;

                                    index1 += p_byte;
                                    continue;
                                }
                                // Each channel is old plus new minus bithum_valueint, clamped to
                                // 0..255; writing the threshold as T, old red 200 and new red 100
                                // give min(255, 300 - T).
                                byte red = Convert.ToByte((int)(newColor.R + oldColor.R - bithum_valueint) < 0 ? 0
                                    : ((int)(oldColor.R + newColor.R - bithum_valueint) > 255 ? 255 : (oldColor.R + newColor.R - bithum_valueint)));
                                byte green = Convert.ToByte((int)(newColor.G + oldColor.G - bithum_valueint) < 0 ? 0
                                    : ((int)(oldColor.G + newColor.G - bithum_valueint) > 255 ? 255 : (oldColor.G + newColor.G - bithum_valueint)));
                                byte blue = Convert.ToByte((int)(newColor.B + oldColor.B - bithum_valueint) < 0 ? 0
                                    : ((int)(oldColor.B + newColor.B - bithum_valueint) > 255 ? 255 : (oldColor.B + newColor.B - bithum_valueint)));

                                // When the three results are equal, oldColor is reset to zero
                                // before the shared writes below, so a grey result is stored with
                                // alpha 0.
                                if (red == blue && blue == green)
                                {
                                    oldColor = Color.FromArgb(0, 0, 0, 0);
                                    newColor = Color.FromArgb(0, 0, 0, 0);
                                }
                                else if (red == 255 && green == 255 && blue == 255)
                                {
                                    oldColor = Color.FromArgb(0, 0, 0, 0);
                                    newColor = Color.FromArgb(0, 0, 0, 0);
                                    data[index1 + 2] = red;
                                    data[1 + index1] = green;
                                    data[index1] = blue;
                                    data[3 + index1] = oldColor.A;

                                    index1 += p_byte;
                                    continue;
                                }

                                // Other pixels get the blended colour and keep their original
                                // alpha.
                                data[index1 + 2] = red;
                                data[1 + index1] = green;
                                data[index1] = blue;
                                data[3 + index1] = oldColor.A;

                                index1 += p_byte;
                            }
                        }
                        // Only data is copied back, so the pixels skipped above keep the values
                        // already in the bitmap.
                        Marshal.Copy(data, 0, p, bitmapBytesLength);

                        bitmap_thumdhanil.UnlockBits(bitmapdata_his);

                        gs.Dispose();

                        // The caller owns the returned bitmap and must dispose it.
                        return bitmap_thumdhanil;
                    }
                }
            }
        }

        /// <summary>
        /// 图片颜色替换2
        /// </summary>
        /// <param name="img"></param>
        /// <param name="color"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Bitmap SetImageColor(Bitmap img, Color color, Point[][] path)
        {
            // 16bpp ARGB1555, 16bpp grayscale and Undefined inputs are returned as they are,
            // without recolouring.
            PixelFormat pixelFormat = img.PixelFormat;
            if ((pixelFormat == PixelFormat.Format16bppArgb1555) || (pixelFormat == PixelFormat.Format16bppGrayScale) || (pixelFormat == PixelFormat.Undefined) || ((pixelFormat & PixelFormat.DontCare) > 0))
            {
                return img;
            }

            // A 32bpp ARGB target gives four bytes per pixel in B, G, R, A order, which the loop
            // below relies on.
            Bitmap bitmap = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
            // 得到原始图下的GDI+绘图表面
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.SmoothingMode = SmoothingMode.Default;//设置平滑处理
            graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;//设置模式为最近邻插值

            // Polygons are unioned into a clip that starts empty, so Clear and DrawImage only
            // affect the interior of the polygons.
            Action<Point[]> addPoint = delegate(Point[] points)
            {
                GraphicsPath polygonPath = new GraphicsPath();
                polygonPath.AddPolygon(points);
                //设置为排除区域
                Region regionToClip = new Region(polygonPath);
                graphics.SetClip(regionToClip, CombineMode.Union);
            };

            // Without a path the clip stays unrestricted and the whole image is recoloured.
            if (path != null && path.Length > 0)
            {
                graphics.SetClip(Rectangle.Empty);
                foreach (Point[] points in path)
                {
                    addPoint(points);
                }
            }
            // Clear and DrawImage obey the clip, so pixels outside the polygons stay transparent
            // black and are skipped by the non-zero tests below.
            graphics.Clear(Color.Transparent);
            //绘制图片
            graphics.DrawImage(img, new Rectangle(0, 0, bitmap.Width, bitmap.Height), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
            var bitmapdata_his = bitmap.LockBits(new Rectangle(0, 0, img.Width, img.Height),   /////整个锁屏区域
                    ImageLockMode.ReadWrite /////锁屏方式
                    , bitmap.PixelFormat);

            IntPtr p = bitmapdata_his.Scan0;

            int bitmapBytesLength = Math.Abs(bitmapdata_his.Stride) * bitmap.Height;//总字节数=文件的字节*图像的高度
            byte[] data = new byte[bitmapBytesLength];
            Marshal.Copy(p, data, 0, bitmapBytesLength);

            //处理每个像素
            for (int i = 0; i < img.Height; i++)
            {

                // Each row starts at a multiple of Stride, and within the row every pixel advances
                // four bytes.
                int index12 = i * bitmapdata_his.Stride;//每行的位置
                for (int j = 0; j < bitmap.Width; j++)
                {
                    Color oldColor = Color.FromArgb(255, data[2 + index12], data[1 + index12], data[index12]);

                    // Only a non-zero red channel sets alpha, and alpha is derived from the
                    // luminance 0.3R + 0.59G + 0.11B.
                    if (oldColor.R != 0)
                    {
                        byte red = (byte)((0.3 * oldColor.R + 0.59 * oldColor.G + 0.11 * oldColor.B));
                        data[2 + index12] = color.R;
                        var colorLight = 255 - red;
                        // Brighter pixels end up more transparent: luminance 100 gives alpha 50 +
                        // 155 = 205, and luminance 40 gives 180 + 43 = 223.
                        if (red >= 70)
                            data[3 + index12] = (byte)(50 + colorLight);
                        else
                            data[3 + index12] = (byte)(180 + colorLight * 0.2);
                    }

                    // Each non-zero channel takes the matching channel of the target colour;
                    // channels that were zero stay zero.
                    if (oldColor.G != 0)
                    {
                        data[1 + index12] = color.G;
                    }

                    if (oldColor.B != 0)
                    {
                        data[index12] = color.B;
                    }
                    index12 += 4;
                }
            }

            Marshal.Copy(data, 0, p, bitmapBytesLength);

            bitmap.UnlockBits(bitmapdata_his);
            graphics.Dispose();

            // The result is a new bitmap, unless the format gate returned img itself.
            return bitmap;
        }

        /// <summary>
        /// 获取黑色图片的的透明区域
        /// </summary>
        /// <param name="img"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Bitmap SetImageTransparent(Bitmap img, Point[][] path)
        {
            PixelFormat pixelFormat = img.PixelFormat;
            if ((pixelFormat == PixelFormat.Format16bppArgb1555) || (pixelFormat == PixelFormat.Format16bppGrayScale) || (pixelFormat == PixelFormat.Undefined) || ((pixelFormat & PixelFormat.DontCare) > 0))
            {
                return img;
            }

            // 32bppArgb, so the alpha bytes written below become transparency when the bitmap is
            // drawn.
            Bitmap bitmap = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
            // 得到原始图下的GDI+绘图表面
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;//设置平滑处理
            graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;//设置模式为高质量双线性
            graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;


            // Each polygon is added to the clip by union, starting from an empty clip as in
            // SetImageColor; the path and region are disposed once merged.
            Action<Point[]> addPoint = delegate(Point[] points)
            {
                GraphicsPath polygonPath = new GraphicsPath();
                polygonPath.AddPolygon(points);
                //设置为排除区域
                Region regionToClip = new Region(polygonPath);
                graphics.SetClip(regionToClip, CombineMode.Union);
                polygonPath.Reset();
                regionToClip.Dispose();
                polygonPath.Dispose();
            };

            if (path != null && path.Length > 0)
            {
                graphics.SetClip(Rectangle.Empty);
                foreach (Point[] points in path)
                {
                    addPoint(points);
                }
            }
            graphics.Clear(Color.Transparent);
            //绘制图片
            graphics.DrawImage(img, new Rectangle(0, 0, bitmap.Width, bitmap.Height), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);

            var bitmapdata_his = bitmap.LockBits(new Rectangle(0, 0, img.Width, img.Height),   /////整个锁屏区域
                    ImageLockMode.ReadWrite /////锁屏方式
                    , bitmap.PixelFormat);
            IntPtr p = bitmapdata_his.Scan0;
            // At 32bpp the stride is always Width*4, so this byte count and the row offsets below
            // match the locked layout.
            int bitmapBytesLength = img.Width * img.Height * 4;
            byte[] data = new byte[bitmapBytesLength];
            Marshal.Copy(p, data, 0, bitmapBytesLength);

            for (int i = 0; i < img.Height; i++)
            {
                int stride = i * bitmap.Width * 4;//每行的位置
                for (int j = 0; j < img.Width; j++)
                {
                    // A pure black pixel gets alpha 0, and unless it ends the row each of its
                    // right neighbour's four bytes is lowered by 2, e.g. (10, 20, 30, 255) becomes
                    // (8, 18, 28, 253).
                    if (data[2 + stride] == 0 &&
                        data[1 + stride] == 0 &&
                        data[stride] == 0)
                    {
                        if (j != img.Width - 1)
                        {
                            data[1 + 4 + stride] = (byte)(data[1 + 4 + stride] - 2);
                            data[stride + 4] = (byte)(data[stride + 4] - 2);
                            data[2 + 4 + stride] = (byte)(data[2 + 4 + stride] - 2);
                            data[3 + 4 + stride] = (byte)(data[3 + 4 + stride] - 2);
                        }

                        data[3 + stride] = 0;
                        stride += 4;
                        continue;
                    }
                    stride += 4;
                }
            }

            // Copying the array back before UnlockBits is what makes the edits reach the bitmap.
            Marshal.Copy(data, 0, p, bitmapBytesLength);


            bitmap.UnlockBits(bitmapdata_his);
            graphics.Dispose();
            return bitmap;
        }

        /// <summary>
        /// 异步获取透明的位图
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private static System.Drawing.Image GetTransparentImage(object state)
        {
            // Takes an object-typed state so it can be handed to callers that pass one; with a
            // null path the whole image is processed.
            return SetImageTransparent(state as Bitmap, null);
        }

        /// <summary>
        /// 检查是否有索引
        /// </summary>
        /// <returns></returns>
        public static bool IsPixelFormatIndexed(PixelFormat imgPixelFormat)
        {
            // A linear check against the table, so Undefined and the two 16bpp formats also count
            // as indexed.
            foreach (PixelFormat format in IndexedPixelFormat)
            {
                if (format.Equals(imgPixelFormat))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
