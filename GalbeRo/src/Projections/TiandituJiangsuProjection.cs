namespace GalbeRo.Projections
{
    /// <summary>
    /// The Jiangsu Tianditu grid: the Web Mercator ("_w") tile matrix the jiangsu.tianditu.com
    /// servers are asked with, over the area of Jiangsu province. Only Bounds narrows; tiles still
    /// count from the top-left of the world.
    /// </summary>
    public class TiandituJiangsuProjection : MercatorProjection
    {
        public static readonly new TiandituJiangsuProjection Instance = new TiandituJiangsuProjection();

        public new readonly double MinLatitude;

        public new readonly double MaxLatitude;

        public new readonly double MinLongitude;

        public new readonly double MaxLongitude;

        public override RectLatLng Bounds
        {
            get
            {
                return RectLatLng.FromLTRB(MinLongitude, MaxLatitude, MaxLongitude, MinLatitude);
            }
        }

        /// <summary>
        /// Jiangsu reaches from about 116°18′E to 121°57′E and from 30°45′N to 35°20′N.
        /// </summary>
        private TiandituJiangsuProjection()
        {
            MinLatitude = 30.75;
            MaxLatitude = 35.34;
            MinLongitude = 116.3;
            MaxLongitude = 121.95;
        }
    }
}
