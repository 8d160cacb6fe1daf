/*
 * Provides ArcGIS world imagery tiles through one shared instance, since the constructor is
 * private. The provider is identified by a fixed Guid, and each tile is fetched over HTTP from an
 * address built for that tile.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// ArcGIS world imagery.
    /// </summary>
    public class ArcGISSatelliteMapProvider : ArcGISMapProviderBase
    {
        public static readonly ArcGISSatelliteMapProvider Instance = new ArcGISSatelliteMapProvider();

        readonly Guid id = new Guid("5C9B3D6E-1F7A-4C2B-9E84-3A6D0B7F2C15");

        ArcGISSatelliteMapProvider()
        {
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "ArcGIS-Satellite"; }
        }

        public override string CnName
        {
            get { return "卫星"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The address format receives zoom first, then row Y, then column X.
            return GetTileImageUsingHttp(string.Format(ConstVar.ARCGIS_SAT_URL, zoom, pos.Y, pos.X));
        }
    }
}
