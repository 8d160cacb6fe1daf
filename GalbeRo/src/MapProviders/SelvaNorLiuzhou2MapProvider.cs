/*
 * Sets up one more SelvaNor3DMapProviderBase subclass as a ready-made singleton with a constant
 * GUID and a shared display name, so callers read Instance instead of constructing it.
 */
using System;
using System.Collections.Concurrent;


namespace GalbeRo.MapProviders
{
    public class SelvaNorLiuzhou2MapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorLiuzhou2MapProvider Instance;

        static SelvaNorLiuzhou2MapProvider()
        {
            Instance = new SelvaNorLiuzhou2MapProvider();
        }

        private readonly Guid _id = new Guid("AAE722C6-9EAE-42D4-8638-AFB81DF42659");
        public override Guid Id
        {
            get { return _id; }
        }

        private readonly string _name = "柳州-电子沙盘(二维)";
        public override string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// CnName returns the same field as Name, so a change to _name changes both.
        /// </summary>
        public override string CnName
        {
            get { return _name; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any position, zoom and format.
        /// </summary>
        private string GetUrlXy(GPoint pos, int zoom, string format)
        {
            return null;
        }
    }
}
