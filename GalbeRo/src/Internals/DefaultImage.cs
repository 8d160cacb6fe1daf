
namespace GalbeRo.Internals
{
    /// <summary>
    /// Represents image using standard's .NET Image class
    /// </summary>
    public class DefaultImage : PureImage
    {
        /// <summary>
        /// Image
        /// </summary>
        public System.Drawing.Image Img;

        /// <summary>
        /// Img is set to null after disposal, so a second Dispose call does nothing.
        /// </summary>
        public override void Dispose()
        {
            if(Img != null)
            {
                Img.Dispose();
                Img = null;
            }
        }
    }
}
