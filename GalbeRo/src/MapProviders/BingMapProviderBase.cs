using System;
using System.Text;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Shared base of the Bing sources: Web Mercator tiles addressed by quadkey.
    /// </summary>
    public abstract class BingMapProviderBase : GalbeRoProvider
    {
        protected BingMapProviderBase()
        {
            MaxZoom = 19;
        }

        public override PureProjection Projection
        {
            get { return MercatorProjection.Instance; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return null; }
        }

        /// <summary>
        /// The quadkey of a tile: one digit a level, from the top level down, each digit telling
        /// which quarter (0 top-left, 1 top-right, 2 bottom-left, 3 bottom-right).
        /// </summary>
        protected static string TileXYToQuadKey(long tileX, long tileY, int levelOfDetail)
        {
            StringBuilder quadKey = new StringBuilder();
            for (int i = levelOfDetail; i > 0; i--)
            {
                char digit = '0';
                long mask = 1L << (i - 1);
                if ((tileX & mask) != 0)
                {
                    digit++;
                }
                if ((tileY & mask) != 0)
                {
                    digit++;
                    digit++;
                }
                quadKey.Append(digit);
            }
            return quadKey.ToString();
        }
    }

    /// <summary>
    /// Bing satellite images with the road and label layer over them.
    /// </summary>
    public class BingHybridMapProvider : BingMapProviderBase
    {
        public static readonly BingHybridMapProvider Instance = new BingHybridMapProvider();

        readonly Guid id = new Guid("94E2FCB4-CAAC-45EA-A1F9-8147C4B14970");

        BingHybridMapProvider()
        {
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "BingHybrid"; }
        }

        public override string CnName
        {
            get { return "必应混合图"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string key = TileXYToQuadKey(pos.X, pos.Y, zoom);
            return GetTileImageUsingHttp(string.Format("http://ecn.t{0}.tiles.virtualearth.net/tiles/h{1}.jpeg?g=1", GetServerNum(pos, 4), key));
        }
    }

    /// <summary>
    /// The Bing road and label layer alone, drawn over satellite images.
    /// </summary>
    public class BingHybridMapOverlayProvider : BingMapProviderBase
    {
        public static readonly BingHybridMapOverlayProvider Instance = new BingHybridMapOverlayProvider();

        readonly Guid id = new Guid("2B0F3B8C-8A3E-4E55-8E0D-6F1D3C8E2A41");

        BingHybridMapOverlayProvider()
        {
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "BingHybridOverlay"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string key = TileXYToQuadKey(pos.X, pos.Y, zoom);
            return GetTileImageUsingHttp(string.Format("http://ecn.t{0}.tiles.virtualearth.net/tiles/r{1}.png?g=1&shading=hill&n=t", GetServerNum(pos, 4), key));
        }
    }
}
