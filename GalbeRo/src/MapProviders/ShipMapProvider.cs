/*
 * Fetches ship-position tiles by filling a fixed address template and downloading it through the
 * inherited HTTP fetch.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Ship positions, as tiles drawn over a sea chart.
    /// </summary>
    public class ShipMapProvider : SeaMapProviderBase
    {
        /// <summary>
        /// The private constructor leaves this field as the only instance.
        /// </summary>
        public static readonly ShipMapProvider Instance = new ShipMapProvider();

        readonly Guid id = new Guid("8D4F2A61-B3C9-4E7D-A512-6C9E0F3B7A24");

        ShipMapProvider()
        {
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "ShipMap"; }
        }

        public override string CnName
        {
            get { return "船舶图"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The template gets zoom as {0}, row as {1} and column as {2}: pos (3, 5) at zoom 12
            // fills 12, 5, 3.
            return GetTileImageUsingHttp(string.Format(ConstVar.SHIPXY_SHIP_MAP_URL, zoom, pos.Y, pos.X));
        }
    }
}
