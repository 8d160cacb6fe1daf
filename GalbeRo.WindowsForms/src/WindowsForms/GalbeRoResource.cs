using System.Collections.Generic;
using System.Drawing;

namespace GalbeRo.WindowsForms
{
    /// <summary>
    /// The built-in marker pictures. Their artwork is not in the project: each is a blank
    /// placeholder of the size the markers draw it at.
    /// </summary>
    public static class GalbeRoResource
    {
        public static readonly Bitmap iLobby = Blank();

        public static readonly Bitmap iCnpro = Blank();

        public static readonly Bitmap iVisai = Blank();

        public static readonly Bitmap iNort_photon = Blank();

        public static readonly Bitmap iRedcube = Blank();

        public static readonly Bitmap iEcotel = Blank();

        public static readonly Bitmap iGasstation = Blank();

        public static readonly Bitmap iGlobuscom = Blank();

        public static readonly Bitmap iEurotransstroi = Blank();

        public static readonly Bitmap iEuroazstroy = Blank();

        public static readonly Bitmap iAzrastroy = Blank();

        public static readonly Bitmap iVera = Blank();

        public static readonly Bitmap iPosition = Blank();

        /// <summary>
        /// The built-in pictures by name; lock it while reading.
        /// </summary>
        public static readonly Dictionary<string, Bitmap> img = new Dictionary<string, Bitmap>
        {
            { "lobby", iLobby },
            { "cnpro", iCnpro },
            { "visai", iVisai },
            { "nort_photon", iNort_photon },
            { "redcube", iRedcube },
            { "ecotel", iEcotel },
            { "gasstation", iGasstation },
            { "globuscom", iGlobuscom },
            { "eurotransstroi", iEurotransstroi },
            { "euroazstroy", iEuroazstroy },
            { "azrastroy", iAzrastroy },
            { "vera", iVera },
            { "position", iPosition },
        };

        /// <summary>
        /// A 64 x 64 transparent picture: GalbeRoMarkerCustom draws these 32 pixels up and left
        /// of the point, so the point is their centre.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(64, 64);
        }
    }
}
