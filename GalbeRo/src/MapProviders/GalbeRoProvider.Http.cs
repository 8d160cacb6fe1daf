namespace GalbeRo.MapProviders
{
   using System;
   using System.Drawing;
   using System.Drawing.Imaging;
   using System.IO;
   using System.Net;
   using System.Text;
   using GalbeRo.CommonTypes;

   /// <summary>
   /// The requests behind the tile and content fetches: one GET with the shared web settings and
   /// a source's headers, the answer's body read into memory, and the tile effect.
   /// </summary>
   public abstract partial class GalbeRoProvider
   {
      /// <summary>
      /// A GET of url through WebProxy with Credential, UserAgent and TimeoutMs; referer and
      /// cookie are sent when given.
      /// </summary>
      static HttpWebRequest CreateRequest(string url, string referer, string cookie)
      {
         HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
         request.Proxy = WebProxy;
         request.Credentials = Credential;
         request.UserAgent = UserAgent;
         request.Timeout = TimeoutMs;
         request.ReadWriteTimeout = TimeoutMs;
         if (!string.IsNullOrEmpty(referer))
         {
            request.Referer = referer;
         }
         if (!string.IsNullOrEmpty(cookie))
         {
            request.Headers[HttpRequestHeader.Cookie] = cookie;
         }
         return request;
      }

      /// <summary>
      /// A GET of url with the shared web settings and this source's RefererUrl, Cookie,
      /// XRequestedWith and XFlashVersion.
      /// </summary>
      protected HttpWebRequest CreateRequest(string url)
      {
         HttpWebRequest request = CreateRequest(url, RefererUrl, Cookie);
         SetHeaderValue(request.Headers, "X-Requested-With", XRequestedWith);
         SetHeaderValue(request.Headers, "X-Flash-Version", XFlashVersion);
         return request;
      }

      /// <summary>
      /// The whole body of an answer, in memory, positioned at its start.
      /// </summary>
      static MemoryStream ReadBody(WebResponse response)
      {
         MemoryStream data = new MemoryStream();
         using (Stream body = response.GetResponseStream())
         {
            body.CopyTo(data);
         }
         data.Position = 0;
         return data;
      }

      /// <summary>
      /// The body of an answer as text, in the character set its content type names, else UTF-8.
      /// </summary>
      static string ReadText(WebResponse response)
      {
         Encoding encoding = Encoding.UTF8;
         string type = response.ContentType ?? string.Empty;
         int charset = type.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
         if (charset >= 0)
         {
            encoding = Encoding.GetEncoding(type.Substring(charset + 8).Split(';')[0].Trim(' ', '"'));
         }
         using (StreamReader reader = new StreamReader(ReadBody(response), encoding))
         {
            return reader.ReadToEnd();
         }
      }

      /// <summary>
      /// The tile redrawn with style: colours inverted (Negative), or contrast scaled by
      /// 1 + ContrastOffset, BrightnessOffset (a part of full intensity) added and GammaValue
      /// applied; saved as PNG or JPEG as PngSaveFormat says. The tile itself when style changes
      /// nothing.
      /// </summary>
      static MemoryStream ApplyTileEffect(MemoryStream tile, VisualStyle style)
      {
         bool negative = style.Style == VisualStyle.StyleMode.Negative;
         if (!negative && style.BrightnessOffset == 0 && style.ContrastOffset == 0 && style.GammaValue == 1)
         {
            return tile;
         }
         float scale = negative ? -1 : 1 + style.ContrastOffset;
         float shift = negative ? 1 : style.BrightnessOffset;
         ColorMatrix matrix = new ColorMatrix(new float[][]
         {
            new float[] { scale, 0, 0, 0, 0 },
            new float[] { 0, scale, 0, 0, 0 },
            new float[] { 0, 0, scale, 0, 0 },
            new float[] { 0, 0, 0, 1, 0 },
            new float[] { shift, shift, shift, 0, 1 },
         });
         using (Image image = Image.FromStream(tile))
         using (Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb))
         using (ImageAttributes attributes = new ImageAttributes())
         {
            attributes.SetColorMatrix(matrix);
            if (!negative && style.GammaValue > 0 && style.GammaValue != 1)
            {
               attributes.SetGamma(style.GammaValue);
            }
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
               graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            MemoryStream result = new MemoryStream();
            bitmap.Save(result, style.PngSaveFormat ? ImageFormat.Png : ImageFormat.Jpeg);
            result.Position = 0;
            return result;
         }
      }
   }
}
