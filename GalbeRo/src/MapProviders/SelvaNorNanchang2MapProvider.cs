/*
 * Provides a provider object with a hard-coded identity and label, built once in the static
 * constructor; GetTileImage hands back null instead of a picture, and the private URL helper also
 * returns null.
 */
using System;
using System.Collections.Concurrent;

namespace GalbeRo.MapProviders
{
    public class SelvaNorNanchang2MapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorNanchang2MapProvider Instance;

        static SelvaNorNanchang2MapProvider()
        {
            Instance = new SelvaNorNanchang2MapProvider();
        }

        /// <summary>
        /// Id reads this readonly field, so its value cannot change after construction.
        /// </summary>
        private readonly Guid _id = new Guid("27A177A3-D6C0-4336-8FC6-6FC49B401D43");
        public override Guid Id
        {
            get { return _id; }
        }

        private readonly string _name = "长安-电子沙盘(二维)";
        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _name; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        private string GetUrlXy(GPoint pos, int zoom, string format)
        {
            return null;
        }
    }
}
