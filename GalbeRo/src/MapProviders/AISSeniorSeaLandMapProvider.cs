/*
 * Supplies tiles for one sea-map layer by filling a static URL template with the zoom and tile
 * coordinates, then passing the URL to the base class's HTTP download. The static constructor sets
 * the template and creates the single shared Instance.
 */
namespace GalbeRo.MapProviders
{
    using System;
    using System.Runtime.CompilerServices;

    public class AISSeniorSeaLandMapProvider : AISSeaMapProviderBase
    {
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        public static readonly AISSeniorSeaLandMapProvider Instance;
        /// <summary>
        /// This field is public and not readonly, so code can replace the template, and the next
        /// GetTileImage call uses whatever value it holds.
        /// </summary>
        public static string UrlFormat;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static AISSeniorSeaLandMapProvider()
        {
            UrlFormat = "http://tileserver.example:8080/mbtiles/overlay/{0}/{2}/{1}.png";
            Instance = new AISSeniorSeaLandMapProvider();
        }

        public override Guid Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return  this.id;}
        }

        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return  this.name;}
        }

        public override string CnName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return  this.cnName;}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The path reads zoom, then X, then Y, because {1} gets pos.Y and {2} gets pos.X. For
            // example, zoom 5, X 10, Y 20 gives .../5/10/20.png.
            string url = string.Format(UrlFormat, zoom, pos.Y, pos.X);
            return base.GetTileImageUsingHttp(url, "");
        }
    }
}
