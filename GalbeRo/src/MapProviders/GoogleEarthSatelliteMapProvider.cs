/*
 * Declares the satellite earth-imagery provider as a single shared instance. Its state is a
 * zip-utility path, an internal tile URL, and a Q2 file and content reader pair. The projection
 * and the initialization flags come from GoogleEarthMapProviderBase.
 */
using System;
using GalbeRo;
using GalbeRo.EG;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// a.谷歌地球影像（偏移）
    /// </summary>
    public class GoogleEarthSatelliteMapProvider : GoogleEarthMapProviderBase
    {
        string zipUtilPath;

        /// <summary>
        /// Internal, so other types in the same assembly can read or set it.
        /// </summary>
        internal string TILE_I_URL;
        Q2FileReader fileReader_i;
        Q2ContentReader contentReader_i;

        /// <summary>
        /// Created in the static constructor at the end of the class. The private instance
        /// constructor sets nothing, so every field starts at its default.
        /// </summary>
        public static readonly GoogleEarthSatelliteMapProvider Instance;

        GalbeRoProvider[] overlays;
        readonly Guid id;
        readonly string name;
        readonly string cnName;

        GoogleEarthSatelliteMapProvider()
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

        static GoogleEarthSatelliteMapProvider()
        {

            Instance = new GoogleEarthSatelliteMapProvider();
        }

    }
}
