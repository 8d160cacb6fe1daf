/*
 * Singleton terrain-with-annotation tile provider: it builds requests the same way as the plain
 * terrain provider, filling UrlFormat with X, a corrected Y and the zoom, and it lists its own
 * singleton as its overlay.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SoSoTerrainMapWithAnnoProvider : SoSoMapProviderBase
    {

        public static string UrlFormat = Com.Upon83.Ucq6RrKK4g(@"kHQdewpeDai19i7+FiDrRWww9ehIgBEokLgMtsTj");
        public static readonly SoSoTerrainMapWithAnnoProvider Instance;

        private readonly Guid id = new Guid(Com.Upon83.K9MsTsCO8(@"ZTYyOGFkZGItMjU1ZS00NjBkLWFjMjAtNzg5ZmFhMzUxZjQ4R+SVH561EiPY7p3XfZDPPA=="));

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        private readonly string name = Com.Upon83.BjTzx15yL4qJr(@"/yxFkAOnaI30MvKLSgKiHZoKvnYpoQQf8XlyzjGlxpttwpd+SAgOLdJXhRDpHLcuBMesrIU+TJQiWU6ui8iFY9yN+TJ3SiaXzQPuaxFvxMdWK8aglGg95CkgY7A7wx84+wo18zqw+g6mag==");

        public override string Name
        {
            get
            {
                return name;
            }
        }

        private readonly string cnName = Com.Upon83.G5Vz4jhAXt2qQ(@"EoiCf8beOoK+SG7UU+1N+A==");
        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        /// <summary>
        /// Cached overlay list, filled on the first read of Overlays.
        /// </summary>
        private GalbeRoProvider[] overlays;

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // The only overlay entry is this class's own Instance, the same object the
                    // property is read from when reached through Instance.
                    overlays = new GalbeRoProvider[] { SoSoTerrainMapWithAnnoProvider.Instance };
                }
                return overlays;
            }
        }

        private SoSoTerrainMapWithAnnoProvider()
        {

        }
        /// <summary>
        /// Runs after the UrlFormat initializer, so the instance sees the format string already
        /// set.
        /// </summary>
        static SoSoTerrainMapWithAnnoProvider()
        {
            Instance = new SoSoTerrainMapWithAnnoProvider();
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // MaxYAtZoom(zoom) bounds the row given to CorrectYPos, and the result takes the place
            // of pos.Y as format argument 1.
            int yPos = CorrectYPos(pos, MaxYAtZoom(zoom));
            return GetTileImageUsingHttp(string.Format(UrlFormat, pos.X, yPos, zoom));
        }
    }
}
