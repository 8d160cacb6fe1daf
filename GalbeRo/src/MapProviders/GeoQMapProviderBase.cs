/*
 * Base for tile providers that fetch each tile over HTTP by filling a shared address template with
 * a zoom-and-position path. Every subclass reports Mercator as its projection and SmallMars as its
 * offset type.
 */
using System.Xml.Serialization;
using GalbeRo.Util;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    public abstract class GeoQMapProviderBase : GalbeRoProvider
    {
        public static readonly int maxServer = 3;
        /// <summary>
        /// Public and static, so reassigning it changes the tile address for every subclass at
        /// once.
        /// </summary>
        public static string UrlFormat = @"http://ditu.geoq.cn/PCN/{0}";
        private GalbeRoProvider[] overlays;
        public GeoQMapProviderBase()
        {

        }

        public override PureProjection Projection
        {
            get { return MercatorProjection.Instance; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                return overlays;
            }
        }

        /// <summary>
        /// The tile at zoom/row/column of the shared address.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // For zoom 5 and pos X=26, Y=12 the path is "5/12/26", which is put in place of {0} in
            // UrlFormat.
            string path = string.Format("{0}/{1}/{2}", zoom, pos.Y, pos.X);
            return GetTileImageUsingHttp(string.Format(UrlFormat, path));
        }

        public override OffsetType OffsetType
        {
            get
            {
                return OffsetType.SmallMars;
            }
        }
    }
}
