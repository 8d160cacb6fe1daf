/*
 * Serves tiles for one terrain layer in the China2000 projection, published as a singleton. Two
 * format strings are decoded from byte arrays at type initialisation, and GetTileImage chooses
 * between them by zoom. The middle zoom band shifts the zoom down by one before formatting. The
 * resulting URL is handed to the inherited HTTP loader, and the provider is its own only overlay.
 */
using System;
using System.Text;
using GalbeRo.Projections;
using GalbeRo;
using System.Data.SQLite;

namespace GalbeRo.MapProviders
{
	/// <summary>
	/// Derives from GalbeRoProvider directly and declares its own projection, China2000Projection,
	/// rather than using a Tianditu base class.
	/// </summary>
	public class TiandituYunNanTerrainNoAnnoMapProvider : GalbeRoProvider
	{
		public static readonly TiandituYunNanTerrainNoAnnoMapProvider Instance;

        /// <summary>
        /// Decoded with Encoding.Default, so the text follows the runtime's default encoding. Both
        /// strings are public, static and not readonly, and GetTileImage reads their current value
        /// on each call, so a replacement takes effect on the next tile.
        /// </summary>
        public static string UrlFormat = Encoding.Default.GetString(new byte[]
        {
232,175,183,230,177,130,228,186,186
});
        public static string SecureUrlFormat1 = Encoding.Default.GetString(new byte[]
        {
230,142,135,231,164,186,229,145,152,
32,105,109,97,103,101,47,119,109,116,115,47,115,107,121,47,69,80,85,71,69,83,94,50,
48,48,48,47,76,105,69,80,83,47,83,101,114,118,101,114,47,91,108,97,121,101,114,95,
105,100,93,47,76,105,69,80,83,63,83,69,82,86,73,67,69,61,87,77,84,83,38,82,69,81,
85,69,83,84,61,71,101,116,84,105,108,101,38,86,69,82,83,73,79,78,61,49,46,48,46,48,
38,76,65,89,69,82,61,66,106,110,97,109,102,38,83,84,89,76,69,61,100,101,102,97,117,
108,116,38,84,73,76,69,77,68,73,82,69,67,84,77,65,84,82,73,88,84,89,80,69,61,66,106,
110,97,109,37,50,67,50,48,49,48,68,37,50,67,78,101,116,68,101,102,37,50,67,50,48,49,
48,68,37,50,67,97,110,110,111,37,50,67,110,111,37,50,67,116,101,114,97,105,110,37,
50,67,108,97,98,101,108,37,50,67,110,111,110,101,37,50,67,108,105,116,101,37,50,
67,99,104,105,110,97,37,50,67,110,111,37,50,67,74,80,71,37,50,67,97,118,97,105,108,
97,98,108,101,37,50,67,110,111,110,101,37,50,67,119,111,114,108,100,37,50,67,115,
113,117,97,114,101,37,50,67,110,111,37,50,67,99,104,105,110,97,37,50,67,78,111,37,
50,67,106,112,103,37,50,67,110,111,37,50,67,110,111,110,101,37,50,67,42,38,84,73,
76,69,77,65,84,82,73,88,83,69,84,61,122,106,37,50,80,99,104,105,110,97,50,48,48,48,
74,80,71,37,50,69,97,118,97,105,108,97,98,108,101,95,110,111,110,101,37,50,69,119,
111,114,108,100,37,50,69,99,104,105,110,97,95,49,48,37,50,84,89,80,69,61,100,101,
102,97,117,108,116,37,50,70,100,101,102,97,117,108,116,38,84,73,76,69,77,82,79,87,
61,37,100,38,84,73,76,69,77,67,79,76,61,37,100,38,84,73,76,69,77,77,65,84,82,73,88,
61,37,100,38,70,79,82,77,65,84,61,105,109,97,103,101,37,50,70,106,112,101,103
});

        /// <summary>
        /// Fixed Guid returned by Id; it stays the same across runs, so changing it changes the
        /// provider's identity.
        /// </summary>
        readonly Guid id = new Guid("4e6deac8-09fb-4e4c-8b6d-e78a99e2080d");
        readonly string name = "TianDiTu YunNan Terrain NoAnno";
        readonly string cnName = "天地图-云南地形无注记";

        /// <summary>
        /// Returns the shared China2000Projection instance on every read instead of creating a new
        /// projection.
        /// </summary>
        public override PureProjection Projection
        {
            get
            {
                return China2000Projection.Instance;
            }
        }
        private GalbeRoProvider[] overlays;

        /// <summary>
        /// Static field initialisers run first, so both format strings are decoded before the
        /// single instance is constructed.
        /// </summary>
        static TiandituYunNanTerrainNoAnnoMapProvider()
        {
            Instance = new TiandituYunNanTerrainNoAnnoMapProvider();
        }

        #region GalbeRoProvider Members

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        /// <summary>
        /// Reports a constant true to the base class, whatever the tile or zoom.
        /// </summary>
        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                // Built on first read and then reused; the array's only entry is this provider.
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[]
                    {
                        this,
                    };
                }

                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {           
            string url;
            // Zoom 7 through 14 use SecureUrlFormat1 with zoom - 1, so zoom 7 requests level 6 and
            // zoom 14 requests level 13. Zoom 6 and below, or 15 and above, fall to UrlFormat with
            // the zoom unchanged.
            if (zoom <= 14 && zoom >= 7)
            {
                url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y);
            }
            else
            {
                // GetServerNum(pos, 7) is passed as argument 3. string.Format ignores arguments
                // the format does not reference, so it only matters if UrlFormat uses that index.
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            // The chosen URL is fetched by the inherited HTTP loader, and its image is returned
            // without further processing.
            return GetTileImageUsingHttp(url, "");
        }
        #endregion


    }
}
