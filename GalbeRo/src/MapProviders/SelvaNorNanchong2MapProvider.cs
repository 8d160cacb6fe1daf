/*
 * Follows the same pattern as the other providers: one static Instance, a readonly GUID for Id,
 * one readonly string served by both Name and CnName, and tile and URL methods that return null
 * whatever arguments they get.
 */
using System;
using System.Collections.Concurrent;


namespace GalbeRo.MapProviders
{
    public class SelvaNorNanchong2MapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Assigned only in the static constructor, so every reader sees the same object.
        /// </summary>
        public static readonly SelvaNorNanchong2MapProvider Instance;

        static SelvaNorNanchong2MapProvider()
        {
            Instance = new SelvaNorNanchong2MapProvider();
        }

        private readonly Guid _id = new Guid("C47094F1-5148-4A2A-A722-8123FAF4F627");
        public override Guid Id
        {
            get { return _id; }
        }

        private readonly string _name = "dorvenix-电子沙盘(二维)";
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
