/*
 * Declares the terrain earth-imagery provider as one shared instance holding a file path, an
 * extraction directory, and a Q2 file and content reader. The projection and the initialization
 * flags come from GoogleEarthMapProviderBase.
 */
using System;
using GalbeRo;
using GalbeRo.EG;

namespace GalbeRo.MapProviders
{
    public class GoogleEarthTerrainMapProvider : GoogleEarthMapProviderBase
    {
        string filePath;
        string extractDir;
        Q2FileReader fileReader;
        Q2ContentReader contentReader;

        /// <summary>
        /// Set by the static constructor. The instance constructor is private and empty, so
        /// filePath, extractDir and both readers begin at their defaults.
        /// </summary>
        public static readonly GoogleEarthTerrainMapProvider Instance;

        GalbeRoProvider[] overlays;
        readonly Guid id;
        readonly string name;
        readonly string cnName;

        GoogleEarthTerrainMapProvider()
        {
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return null; }
        }

        public override Guid Id
        {
            get { return default(Guid); }
        }

        public override string Name
        {
            get { return default(string); }
        }

        public override string CnName
        {
            get { return default(string); }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return default(PureImage);
        }

        static GoogleEarthTerrainMapProvider()
        {

            Instance = new GoogleEarthTerrainMapProvider();
        }

    }
}
